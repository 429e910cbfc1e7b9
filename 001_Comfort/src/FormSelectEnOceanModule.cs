using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// Dialog to pick one EnOcean module from the modules found, listed by their ID.
	/// </summary>
	public class FormSelectEnOceanModule : Form
	{
		private ListBox listBox;
		private Dictionary<string, EnOceanModule> modules;

		public FormSelectEnOceanModule(Dictionary<string, EnOceanModule> modules)
		{
			this.modules = modules;
			listBox = new ListBox();
			listBox.Dock = DockStyle.Fill;
			foreach (string id in modules.Keys)
				listBox.Items.Add(id);
			if (listBox.Items.Count > 0)
				listBox.SelectedIndex = 0;
			AddDialogButtons(this, listBox, "SelectEnOceanModule");
		}

		/// <summary>
		/// The selected module, or null when none is selected.
		/// </summary>
		public EnOceanModule GetModule()
		{
			if (listBox.SelectedItem == null)
				return null;
			return modules[(string)listBox.SelectedItem];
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
