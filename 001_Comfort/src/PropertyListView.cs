using System;
using System.Collections;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// A list view with one row per object of ObjectList; each row's Tag is its object.
	/// </summary>
	public class PropertyListView : ListView
	{
		private IList objectList;

		public PropertyListView()
		{
			View = View.Details;
			Columns.Add(SR.GetString("Action"), 220);
			Columns.Add(SR.GetString("Description"), 200);
		}

		public IList ObjectList
		{
			get { return objectList; }
			set
			{
				objectList = value;
				UpdateList();
			}
		}

		/// <summary>
		/// Builds the rows again from ObjectList, keeping the selected row.
		/// </summary>
		public void UpdateList()
		{
			int selected = SelectedIndices.Count > 0 ? SelectedIndices[0] : -1;
			BeginUpdate();
			Items.Clear();
			if (objectList != null)
			{
				for (int i = 0; i < objectList.Count; i++)
				{
					ListViewItem item = new ListViewItem(new string[2]);
					Items.Add(item);
					UpdateRow(i);
				}
			}
			EndUpdate();
			if (selected >= 0 && selected < Items.Count)
				Items[selected].Selected = true;
		}

		/// <summary>
		/// Shows the current state of the object of one row.
		/// </summary>
		public void UpdateRow(int index)
		{
			object o = objectList[index];
			ListViewItem item = Items[index];
			item.Tag = o;
			ResponseAction action = o as ResponseAction;
			if (action != null)
			{
				item.SubItems[0].Text = new string(' ', 4 * action.Indent) + action.ToSource();
				item.SubItems[1].Text = action.Description;
			}
			else
				item.SubItems[0].Text = o.ToString();
		}
	}
}
