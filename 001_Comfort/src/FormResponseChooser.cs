using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// Dialog to choose one or, with multiSelect, several responses by name; NullResponse comes first.
	/// </summary>
	public class FormResponseChooser : Form
	{
		private ListBox listBox;

		public FormResponseChooser(Configuration configuration, string name, bool multiSelect)
		{
			listBox = new ListBox();
			listBox.Dock = DockStyle.Fill;
			listBox.SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
			listBox.Items.AddRange(ConfigListItem.GetNameList(configuration.Responses.ToArray(), true, false));
			int index = listBox.Items.IndexOf(name);
			if (index >= 0)
				listBox.SetSelected(index, true);
			FormSelectEnOceanModule.AddDialogButtons(this, listBox, "SelectResponse");
		}

		/// <summary>
		/// The names of the selected responses, in list order.
		/// </summary>
		public string[] GetNames()
		{
			List<string> names = new List<string>();
			foreach (object item in listBox.SelectedItems)
				names.Add((string)item);
			return names.ToArray();
		}
	}
}
