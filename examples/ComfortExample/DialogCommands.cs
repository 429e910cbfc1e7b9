/*
 * Opens the library's response dialogs and property editors on a .cclx from the command line, and
 * saves what they return. Each command loads the file, finds its target (a response, its first If
 * or CopyCounters action, or a control-menu sub-item) and opens a dialog or editor on it. It saves
 * only when something changed. Response edits go through SaveResponse, which rebuilds the source
 * from the edited actions, compiles and encodes it, then saves. Edit drives a property's
 * UITypeEditor without a property grid, through the minimal EditorContext.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Comfort;

namespace ComfortExample
{
	/// <summary>
	/// The library's response dialogs, opened on a .cclx as a configuration editor opens them; what they return is saved.
	/// </summary>
	partial class Program
	{
		[Command("wizard", "<file.cclx> <response>")]
		static void Wizard(string[] args)
		{
			Configuration configuration = Load(args[0]);
			// The wizard starts from the named response, and its result is saved only on OK.
			FormResponseWizard form = new FormResponseWizard(FindResponse(configuration, args[1]));
			if (form.ShowDialog() != DialogResult.OK)
				return;
			SaveResponse(configuration, form.GetResponse(), args[0]);
		}

		[Command("conditions", "<file.cclx> <response>")]
		static void Conditions(string[] args)
		{
			Configuration configuration = Load(args[0]);
			Response response = FindResponse(configuration, args[1]);
			// Only the first If among the response's actions is edited.
			ResponseIf responseIf = response.Actions.OfType<ResponseIf>().FirstOrDefault();
			if (responseIf == null)
				throw new Exception(response.Name + " has no If");
			if (Edit(responseIf, "Conditions"))
				SaveResponse(configuration, response, args[0]);
		}

		[Command("choose-response", "<file.cclx> <group> <item> <sub-item> [touch]")]
		static void ChooseResponse(string[] args)
		{
			Configuration configuration = Load(args[0]);
			// Three zero-based indexes select group, item and sub-item; "0 1 2" means group 0, its
			// item 1, that item's sub-item 2.
			ControlMenuSubItem subItem = configuration.ControlMenuGroups[int.Parse(args[1])].ControlMenuItems[int.Parse(args[2])].ControlMenuSubItems[int.Parse(args[3])];
			Configuration.ApplicationTargetType target = configuration.ApplicationTarget;
			// The target is switched only while the editor runs and restored before saving, so the
			// file keeps its own target.
			configuration.ApplicationTarget = args.Length > 4 && args[4] == "touch" ? Configuration.ApplicationTargetType.WizComfort800x600 : Configuration.ApplicationTargetType.Comfigurator;
			bool changed = Edit(subItem, "ResponseName");
			configuration.ApplicationTarget = target;
			if (!changed)
				return;
			Save(configuration, args[0]);
			Console.WriteLine("Sub-item {0}.{1}.{2}: {3}", args[1], args[2], args[3], subItem.ResponseName);
		}

		[Command("copy-counters", "<file.cclx> <response>")]
		static void CopyCounters(string[] args)
		{
			Configuration configuration = Load(args[0]);
			Response response = FindResponse(configuration, args[1]);
			// Only the first CopyCounters action of the response is edited.
			ActionCopyCounters action = response.Actions.OfType<ActionCopyCounters>().FirstOrDefault();
			if (action == null)
				throw new Exception(response.Name + " has no CopyCounters action");
			if (Edit(action, "DestinationCounterNames"))
				SaveResponse(configuration, response, args[0]);
		}

		static Response FindResponse(Configuration configuration, string name)
		{
			// The first response whose name matches exactly is used.
			Response response = configuration.Responses.Find(r => r.Name == name);
			if (response == null)
				throw new Exception("No response " + name);
			return response;
		}

		static void SaveResponse(Configuration configuration, Response response, string filename)
		{
			// Regenerating the source from Actions and compiling it keeps ActionSource and Actions
			// in step before encoding.
			Compile(configuration, response, Response.ToSource(response.Actions, configuration));
			Response.EncodeResponses(configuration);
			Save(configuration, filename);
			Console.WriteLine("{0}: {1}", response.Name, string.Join(" / ", response.ActionSource));
		}

		/// <summary>
		/// Opens a property's editor (its "..." button in a property grid) and keeps the value it returns.
		/// </summary>
		static bool Edit(object instance, string property)
		{
			// The context serves as both the descriptor context and the service provider passed to
			// EditValue.
			EditorContext context = new EditorContext();
			context.Instance = instance;
			context.PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property];
			UITypeEditor editor = (UITypeEditor)context.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
			object value = context.PropertyDescriptor.GetValue(instance);
			object edited = editor.EditValue(context, context, value);
			// The comparison is by reference, so an editor that returns the same instance counts
			// as no change.
			if (edited == value)
				return false;
			context.PropertyDescriptor.SetValue(instance, edited);
			return true;
		}

		/// <summary>
		/// Provides only the instance and its property; every service lookup gets null and there is
		/// no container.
		/// </summary>
		class EditorContext : ITypeDescriptorContext
		{
			public object Instance { get; set; }
			public PropertyDescriptor PropertyDescriptor { get; set; }
			public IContainer Container { get { return null; } }

			public object GetService(Type serviceType)
			{
				return null;
			}

			/// <summary>
			/// Returning true lets the editor go ahead with the change.
			/// </summary>
			public bool OnComponentChanging()
			{
				return true;
			}

			public void OnComponentChanged()
			{
			}
		}
	}
}
