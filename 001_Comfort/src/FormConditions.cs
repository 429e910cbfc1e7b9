/*
 * A dialog that edits a list of ResponseCondition objects, with a list box next to a
 * ComfortPropertyGrid. The Conditions setter keeps clones and hands each the constructor's
 * Configuration. Every change, whether add, delete or a property edit, rebuilds the list box
 * through UpdateList. UpdateList also reselects an index, which puts that condition into the grid,
 * and enables Delete only while something is selected. The grid's DisplayedValuesNeeded handler
 * fills the dropdowns from the dialog's Configuration, chosen by the selected condition's argument
 * type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Dialog to edit the conditions of an If: add, delete and edit each in the property grid. It edits copies, so Cancel changes nothing.
	/// </summary>
	public class FormConditions : Form
	{
		private Configuration configuration;
		private List<ResponseCondition> conditions = new List<ResponseCondition>();
		private ListBox listBoxConditions;
		private ComfortPropertyGrid propertyGridCondition;
		private Button buttonAdd;
		private Button buttonDelete;

		public FormConditions(Configuration configuration)
		{
			this.configuration = configuration;
			listBoxConditions = new ListBox();
			listBoxConditions.Dock = DockStyle.Fill;
			listBoxConditions.IntegralHeight = false;
			listBoxConditions.SelectedIndexChanged += listBoxConditions_SelectedIndexChanged;
			propertyGridCondition = new ComfortPropertyGrid();
			propertyGridCondition.Dock = DockStyle.Fill;
			propertyGridCondition.CommentsVisibility = true;
			propertyGridCondition.PropertyChanged += propertyGridCondition_PropertyChanged;
			propertyGridCondition.DisplayedValuesNeeded += propertyGridCondition_DisplayedValuesNeeded;
			buttonAdd = new Button();
			buttonAdd.Text = SR.GetString("Add");
			buttonAdd.Dock = DockStyle.Left;
			buttonAdd.Click += buttonAdd_Click;
			buttonDelete = new Button();
			buttonDelete.Text = SR.GetString("Delete");
			buttonDelete.Dock = DockStyle.Left;
			buttonDelete.Click += buttonDelete_Click;
			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 28;
			buttons.Controls.Add(buttonDelete);
			buttons.Controls.Add(buttonAdd);
			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add(listBoxConditions);
			split.Panel1.Controls.Add(buttons);
			split.Panel2.Controls.Add(propertyGridCondition);
			FormSelectEnOceanModule.AddDialogButtons(this, split, "Conditions");
			ClientSize = new Size(640, 400);
			split.SplitterDistance = 300;
			// The list is empty here, so -1 leaves nothing selected and Delete disabled.
			UpdateList(-1);
		}

		public List<ResponseCondition> Conditions
		{
			get { return conditions; }
			set
			{
				// Each condition is cloned, then given this dialog's configuration before any of
				// them is shown in the grid.
				conditions = value.Select(c => (ResponseCondition)Util.Clone(c)).ToList();
				foreach (ResponseCondition condition in conditions)
					condition.Configuration = configuration;
				// The first condition is selected when there is one, so the grid opens on it.
				UpdateList(conditions.Count > 0 ? 0 : -1);
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			ResponseCondition condition = new ResponseCondition();
			condition.Configuration = configuration;
			conditions.Add(condition);
			UpdateList(conditions.Count - 1);
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			int index = listBoxConditions.SelectedIndex;
			if (index < 0)
				return;
			conditions.RemoveAt(index);
			// Selects the item that moved into the deleted slot, or the new last item when the
			// last one was deleted. Deleting the only condition gives Math.Min(0, -1) = -1, so
			// nothing stays selected.
			UpdateList(Math.Min(index, conditions.Count - 1));
		}

		private void listBoxConditions_SelectedIndexChanged(object sender, EventArgs e)
		{
			propertyGridCondition.SelectedObject = listBoxConditions.SelectedItem;
			buttonDelete.Enabled = listBoxConditions.SelectedIndex >= 0;
		}

		private void propertyGridCondition_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Rebuilding refreshes the list box texts, which come from each condition's ToString,
			// after an edit, and reselects the same index.
			UpdateList(listBoxConditions.SelectedIndex);
		}

		// The choices of the list properties: the argument types, then the names and values that suit the argument.
		private void propertyGridCondition_DisplayedValuesNeeded(object sender, DisplayedValuesNeededEventArgs e)
		{
			ResponseCondition condition = (ResponseCondition)propertyGridCondition.SelectedObject;
			// The handler branches on the name of the property whose dropdown is being filled.
			string name = e.PropertyEnum.Property.Name;
			ConfigListItem[] items = null;
			if (name == "ArgumentString")
				e.DisplayedValues = ResponseCondition.GetArgumentTypes();
			else if (name == "Name")
			{
				switch (condition.Argument)
				{
					case ResponseCondition.ArgumentType.AnalogInput: items = configuration.Zones; break;
					// Input offers the zones followed by ScsRioResponses, joined into one array.
					case ResponseCondition.ArgumentType.Input: items = configuration.Zones.Concat<ConfigListItem>(configuration.ScsRioResponses).ToArray(); break;
					case ResponseCondition.ArgumentType.Counter: items = configuration.Counters; break;
					case ResponseCondition.ArgumentType.Flag: items = configuration.Flags; break;
					case ResponseCondition.ArgumentType.Output: items = configuration.Outputs; break;
					case ResponseCondition.ArgumentType.SensorRegister: items = configuration.SensorResponses; break;
					case ResponseCondition.ArgumentType.Timer: items = configuration.Timers; break;
					// Messages sets the choices directly and leaves items null, so the name-list
					// step below does not overwrite them.
					case ResponseCondition.ArgumentType.Messages: e.DisplayedValues = new object[] { "1", "2", "3", "4", "5", "6", "7", "8" }; break;
				}
			}
			else if (name == "ArgumentValueString")
			{
				switch (condition.Argument)
				{
					case ResponseCondition.ArgumentType.AlarmType: items = configuration.AlarmTypes; break;
					case ResponseCondition.ArgumentType.SirenType: items = configuration.SirenTypes; break;
					case ResponseCondition.ArgumentType.LastAlarmZone:
					// Both last-zone arguments choose from the zones.
					case ResponseCondition.ArgumentType.LastInputZone: items = configuration.Zones; break;
					case ResponseCondition.ArgumentType.AlarmState: e.DisplayedValues = Enum.GetNames(typeof(AlarmType.AlarmState)); break;
					case ResponseCondition.ArgumentType.SecurityMode: e.DisplayedValues = Enum.GetNames(typeof(ResponseAction.ActionSecurityMode)); break;
					case ResponseCondition.ArgumentType.UserNo: e.DisplayedValues = ResponseCondition.UserNumbers; break;
				}
			}
			// Argument types with no case, and other property names, leave DisplayedValues as it
			// was.
			if (items != null)
				e.DisplayedValues = ConfigListItem.GetNameList(items, false, false);
		}

		private void UpdateList(int selectedIndex)
		{
			listBoxConditions.Items.Clear();
			listBoxConditions.Items.AddRange(conditions.ToArray());
			// Clear has already dropped the old selection, so setting the index selects afresh and
			// the change handler puts the item into the grid.
			listBoxConditions.SelectedIndex = selectedIndex;
			buttonDelete.Enabled = selectedIndex >= 0;
		}
	}
}
