using System;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// Dialog to select several counters from a list.
	/// </summary>
	public class FormSelectCounters : Form
	{
		private ListBox listBox;

		public FormSelectCounters()
		{
			listBox = new ListBox();
			listBox.Dock = DockStyle.Fill;
			listBox.SelectionMode = SelectionMode.MultiExtended;
			FormSelectEnOceanModule.AddDialogButtons(this, listBox, "Counters");
		}

		public ListBox ListBox
		{
			get { return listBox; }
		}
	}
}
