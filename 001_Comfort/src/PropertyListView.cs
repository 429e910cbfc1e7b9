using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// A list view with one row per object of ObjectList and one column per listable property of the list's item type; each row's Tag is its object.
	/// </summary>
	public class PropertyListView : ListView
	{
		private IList objectList;
		private Type itemType;
		private List<PropertyDescriptor> columns = new List<PropertyDescriptor>();

		public PropertyListView()
		{
			View = View.Details;
		}

		public IList ObjectList
		{
			get { return objectList; }
			set
			{
				objectList = value;
				Type type = value == null ? null : value.GetType().IsArray ? value.GetType().GetElementType() : value.GetType().GetGenericArguments()[0];
				if (type != itemType)
				{
					itemType = type;
					SetColumns();
				}
				UpdateList();
			}
		}

		// The columns: properties marked Listable, then the other browsable ones not marked unlistable, in their sorted order.
		private void SetColumns()
		{
			Columns.Clear();
			columns.Clear();
			if (itemType == null)
				return;
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(itemType))
			{
				ListableAttribute listable = (ListableAttribute)property.Attributes[typeof(ListableAttribute)];
				if (listable != null ? listable.Listable : property.IsBrowsable)
					columns.Add(property);
			}
			columns = columns.OrderBy(p => ((SortedPropertyAttribute)p.Attributes[typeof(SortedPropertyAttribute)])?.SortedIndex
				?? (p.Attributes[typeof(ListableAttribute)] != null ? int.MaxValue - 1 : int.MaxValue)).ToList();
			foreach (PropertyDescriptor property in columns)
				Columns.Add(property.DisplayName, Columns.Count == 0 ? 230 : 110);
		}

		/// <summary>
		/// Builds the rows again from ObjectList, keeping the selected row.
		/// </summary>
		public void UpdateList()
		{
			int selected = SelectedIndices.Count > 0 ? SelectedIndices[0] : -1;
			BeginUpdate();
			Items.Clear();
			for (int i = 0; objectList != null && i < objectList.Count; i++)
			{
				Items.Add(new ListViewItem(new string[columns.Count]));
				UpdateRow(i);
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
			for (int i = 0; i < columns.Count; i++)
			{
				object value = columns[i].GetValue(o);
				item.SubItems[i].Text = value == null ? "" : columns[i].Converter.ConvertToString(value);
			}
		}
	}
}
