using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// Dialog to pick one EnOcean module from the modules found, listed with their ID, index and type.
	/// </summary>
	public class FormSelectEnOceanModule : Form
	{
		private PropertyListView listView;

		public FormSelectEnOceanModule(Dictionary<string, EnOceanModule> modules)
		{
			listView = new PropertyListView();
			listView.Dock = DockStyle.Fill;
			listView.FullRowSelect = true;
			listView.MultiSelect = false;
			listView.HideSelection = false;
			listView.ObjectList = new List<EnOceanModule>(modules.Values);
			if (listView.Items.Count > 0)
				listView.Items[0].Selected = true;
			AddDialogButtons(this, listView, "SelectEnOceanModule");
			ClientSize = new Size(480, 300);
		}

		/// <summary>
		/// The selected module, or null when none is selected.
		/// </summary>
		public EnOceanModule GetModule()
		{
			return listView.SelectedItems.Count > 0 ? (EnOceanModule)listView.SelectedItems[0].Tag : null;
		}

		/// <summary>
		/// Lays out a dialog: the given control above an OK and a Cancel button.
		/// </summary>
		internal static void AddDialogButtons(Form form, Control content, string title)
		{
			Button buttonOK = new Button();
			buttonOK.Text = SR.GetString("OK");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Dock = DockStyle.Right;
			Button buttonCancel = new Button();
			buttonCancel.Text = SR.GetString("Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Dock = DockStyle.Right;
			Panel panel = new Panel();
			panel.Dock = DockStyle.Bottom;
			panel.Height = 32;
			panel.Padding = new Padding(4);
			panel.Controls.Add(buttonOK);
			panel.Controls.Add(buttonCancel);
			form.Controls.Add(content);
			form.Controls.Add(panel);
			form.AcceptButton = buttonOK;
			form.CancelButton = buttonCancel;
			form.Text = SR.GetString(title);
			form.ClientSize = new Size(360, 400);
			form.StartPosition = FormStartPosition.CenterParent;
			form.MinimizeBox = false;
			form.MaximizeBox = false;
			form.ShowInTaskbar = false;
		}
	}
}
