/*
 * Tests reach the dialogs' private controls by reflection through Field and set grid rows through
 * GridTests.Row. Any step that opens a modal dialog is preceded by OnDialog, which arms a timer
 * and returns a check. That check must be called once the modal call has returned, so a failure
 * inside the dialog fails the test. Edit plays a property grid's "..." button by calling the
 * property's UITypeEditor with a bare context, then writes the result back. Results are read from
 * ActionSource or ToSource, and in the wizard test they are also compiled, encoded and decoded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using Xunit;

namespace Comfort.Tests
{
	/// <summary>
	/// The response dialogs driven as a user drives them: buttons, menus, list selections and grid edits; a modal dialog is worked by a timer inside its ShowDialog.
	/// </summary>
	public class DialogTests
	{
		[Fact]
		public void WizardBuildsAResponseWithAnIfBlock()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			Response response = ModelTests.AddResponse(configuration, "Night", "Output Output01 On");
			FormResponseWizard form = new FormResponseWizard(response);
			form.Show();
			ChooseNewAction(form, "toolStripButtonAdd", typeof(ActionSetOutput));
			SetProperty(Field<ComfortPropertyGrid>(form, "propertyGridAction"), "OutputName", "Output03");
			// Armed before the If is chosen: choosing it opens FormConditions modally, so
			// ChooseNewAction returns only after the timer has worked and closed that dialog.
			Action check = OnDialog<FormConditions>(dialog =>
			{
				Field<Button>(dialog, "buttonAdd").PerformClick();
				ComfortPropertyGrid grid = Field<ComfortPropertyGrid>(dialog, "propertyGridCondition");
				// The kind is set first, then a name and a value of that kind; the result reads
				// "If Counter Counter02 = 3 Then".
				SetProperty(grid, "ArgumentString", "Counter");
				SetProperty(grid, "Name", "Counter02");
				SetProperty(grid, "ArgumentValue", 3);
			});
			ChooseNewAction(form, "toolStripButtonAdd", "ResponseIf");
			check();
			// Insert puts the new action inside the If block, ahead of End If, as the expected
			// source shows.
			ChooseNewAction(form, "toolStripButtonInsert", typeof(ActionSetOutput));
			Field<Button>(form, "buttonOK").PerformClick();
			string[] source = form.GetResponse().ActionSource;
			form.Close();

			Assert.Equal(new[] { "Output Output01 On", "Output Output03 Off", "If Counter Counter02 = 3 Then", "Output Output01 Off", "End If" }, source);
			List<string> errors = new List<string>();
			// The wizard's source must compile without errors and survive encode and decode
			// unchanged.
			Response.Compile(source, configuration, errors);
			Assert.Empty(errors);
			configuration.Encode();
			Configuration decoded = ModelTests.Decode(configuration);
			Assert.Equal(source, decoded.Responses[0].ActionSource);
		}

		[Fact]
		public void WizardUndoRestoresTheDeletedAction()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			Response response = ModelTests.AddResponse(configuration, "Night", "Output Output01 On", "Output Output02 Off");
			FormResponseWizard form = new FormResponseWizard(response);
			form.Show();
			PropertyListView list = Field<PropertyListView>(form, "propertyListViewActions");
			// The first action is deleted; Undo must put it back at index 0, ahead of the action
			// that moved up.
			list.Items[0].Selected = true;
			Field<ToolStripButton>(form, "toolStripButtonDelete").PerformClick();
			Assert.Equal("Output Output02 Off", list.Items[0].Text);
			Field<ToolStripButton>(form, "toolStripButtonUndo").PerformClick();
			Field<Button>(form, "buttonOK").PerformClick();
			Assert.Equal(new[] { "Output Output01 On", "Output Output02 Off" }, form.GetResponse().ActionSource);
			form.Close();
		}

		[Fact]
		public void EditedConditionsReachTheIf()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			Response response = ModelTests.AddResponse(configuration, "Night", "If Input Zone03 = 0 Then", "Output Output01 On", "End If");
			ResponseIf responseIf = (ResponseIf)response.Actions[0];
			Edit<FormConditions>(responseIf, "Conditions", dialog =>
			{
				ComfortPropertyGrid grid = Field<ComfortPropertyGrid>(dialog, "propertyGridCondition");
				// The first condition's zone is renamed; the added Flag condition starts at 0 and
				// is joined with And.
				SetProperty(grid, "Name", "Zone05");
				Field<Button>(dialog, "buttonAdd").PerformClick();
				SetProperty(grid, "ArgumentString", "Flag");
				SetProperty(grid, "Name", "Flag02");
			});
			Assert.Equal("If Input Zone05 = 0 And Flag Flag02 = 0 Then", Response.ToSource(response.Actions, configuration)[0]);
		}

		[Theory]
		[InlineData(false, "Lights")]
		[InlineData(true, "NullResponse")]
		public void ChooserGivesTheChosenResponse(bool touch, string chosen)
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			ModelTests.AddResponse(configuration, "Lights", "Output Output01 On");
			ModelTests.AddResponse(configuration, "Night", "Output Output02 On");
			ControlMenuSubItem subItem = configuration.ControlMenuGroups[0].ControlMenuItems[0].ControlMenuSubItems[0];
			subItem.ResponseName = "Night";
			if (touch)
			{
				// This target makes the ResponseName editor open FormResponseChooserTouch instead
				// of FormResponseChooser. There the row is picked by its second column, and its OK
				// button closes the dialog.
				configuration.ApplicationTarget = Configuration.ApplicationTargetType.WizComfort800x600;
				Edit<FormResponseChooserTouch>(subItem, "ResponseName", dialog =>
				{
					Field<GlacialComponents.Controls.GlacialList>(dialog, "glacialList1").Items.First(i => i.SubItems[1].Text == chosen).Selected = true;
					Field<Button>(dialog, "bitmapButtonOK").PerformClick();
				});
			}
			else
				Edit<FormResponseChooser>(subItem, "ResponseName", dialog => Field<ListBox>(dialog, "listBox").SelectedItem = chosen);
			Assert.Equal(chosen, subItem.ResponseName);
		}

		[Fact]
		public void SelectedCountersBecomeTheCopyDestinations()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			Response response = ModelTests.AddResponse(configuration, "Copy", "Copy Counter Counter01 To Counter02");
			ActionCopyCounters action = (ActionCopyCounters)response.Actions[0];
			Edit<FormSelectCounters>(action, "DestinationCounterNames", dialog =>
			{
				dialog.ListBox.ClearSelected();
				// Counter05 is selected before Counter03, yet the names come out as 03, 05, so
				// they follow list order, not click order.
				dialog.ListBox.SetSelected(dialog.ListBox.Items.IndexOf("Counter05"), true);
				dialog.ListBox.SetSelected(dialog.ListBox.Items.IndexOf("Counter03"), true);
			});
			Assert.Equal(new[] { "Counter03", "Counter05" }, action.DestinationCounterNames.Names);
			Assert.Equal("Copy Counter Counter01 To Counter03,Counter05", action.ToSource());
		}

		#region Helpers
		/// <summary>
		/// Reads a private instance field by name through reflection. An unknown name makes
		/// GetField return null and the call throw, and a wrong T fails the cast.
		/// </summary>
		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		// Opens the "new action" menu with a toolbar button and clicks the item that makes the given action (a type or the tag of If).
		static void ChooseNewAction(FormResponseWizard form, string button, object action)
		{
			Field<ToolStripButton>(form, button).PerformClick();
			ContextMenuStrip menu = Field<ContextMenuStrip>(form, "contextMenuStripNewAction");
			// Top-level items and their dropdown items are flattened, each parent ahead of its
			// children. An item matches when its Tag equals action (a string tag such as If's), or
			// when action is a Type and the Tag is an instance of exactly that type.
			ToolStripMenuItem item = menu.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>().Prepend(i))
				.First(i => Equals(i.Tag, action) || (i.Tag != null && i.Tag.GetType() == action as Type));
			menu.Close();
			item.PerformClick();
		}

		static void SetProperty(ComfortPropertyGrid grid, string name, object value)
		{
			// Sets the value through the grid row rather than on the object, as an edit in the
			// grid does.
			GridTests.Row(grid, name).Value.SetValue(value);
		}

		// Works the next dialog of type T once its ShowDialog runs, then presses OK (when the work has not closed it); a failure cancels it and is thrown after.
		static Action OnDialog<T>(Action<T> work) where T : Form
		{
			// A WinForms timer ticks on the UI thread, so it keeps firing inside the message loop
			// a modal ShowDialog runs.
			Exception error = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dialog == null)
					return;
				// Disposed before work runs, so a dialog is worked only once, even if work pumps
				// messages or opens further dialogs.
				timer.Dispose();
				try
				{
					work(dialog);
					// Skipped when work has already closed the dialog, such as by its own OK
					// button. A still-visible dialog with no AcceptButton throws here, and ends
					// cancelled and reported.
					if (dialog.Visible)
						dialog.AcceptButton.PerformClick();
				}
				catch (Exception e)
				{
					error = e;
					// Setting DialogResult on a modal form closes it, so ShowDialog returns and
					// the error can surface.
					dialog.DialogResult = DialogResult.Cancel;
				}
			};
			timer.Start();
			// Call this only after the modal call returns; it wraps any failure in an exception
			// whose message is T's name.
			return delegate
			{
				if (error != null)
					throw new InvalidOperationException(typeof(T).Name, error);
			};
		}

		// Opens a property's editor as a property grid's "..." button does, works its dialog and keeps the value.
		static void Edit<T>(object instance, string property, Action<T> work) where T : Form
		{
			// The context also serves as the IServiceProvider, and it returns null for every
			// service. The editors tested here still show their forms, which OnDialog then finds.
			EditorContext context = new EditorContext(instance, TypeDescriptor.GetProperties(instance)[property]);
			UITypeEditor editor = (UITypeEditor)context.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
			Action check = OnDialog(work);
			// EditValue blocks until the dialog closes and only returns the value, so it is
			// written back to the property afterwards.
			object value = editor.EditValue(context, context, context.PropertyDescriptor.GetValue(instance));
			check();
			context.PropertyDescriptor.SetValue(instance, value);
		}

		/// <summary>
		/// Minimal context whose OnComponentChanging always allows the change and whose container
		/// and services are null.
		/// </summary>
		class EditorContext : ITypeDescriptorContext
		{
			public EditorContext(object instance, PropertyDescriptor descriptor)
			{
				Instance = instance;
				PropertyDescriptor = descriptor;
			}

			public object Instance { get; }
			public PropertyDescriptor PropertyDescriptor { get; }
			public IContainer Container { get { return null; } }
			public object GetService(Type serviceType) { return null; }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() {}
		}
		#endregion
	}
}
