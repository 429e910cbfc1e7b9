/*
 * A property grid that can also turn the selected object's browsable properties into a two-column
 * name and value DataView. GetDataView orders the rows by each property's SortedProperty index.
 * Where an SRPropertyValueDisplayedAs attribute is present, enum and bool values are replaced by
 * the matching displayed text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// The property grid of the configuration items.
	/// </summary>
	public class ComfortPropertyGrid : VisualHint.SmartPropertyGrid.PropertyGrid
	{
		public ComfortPropertyGrid() {}

		public ComfortPropertyGrid(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// A table of the shown properties of the selected object (name and value), in their sorted order.
		/// </summary>
		public DataView GetDataView()
		{
			DataTable table = new DataTable();
			table.Columns.Add(SR.GetString("Name"));
			table.Columns.Add(SR.GetString("Value"));
			if (SelectedObject != null)
			{
				SortedDictionary<int, PropertyDescriptor> sorted = new SortedDictionary<int, PropertyDescriptor>();
				// Properties without an index, or whose index is already taken, get keys from
				// 100000 upward in descriptor order. They therefore follow the indexed ones as
				// long as indices stay below that.
				int unsorted = 100000;
				foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(SelectedObject))
				{
					if (!property.IsBrowsable)
						continue;
					SortedPropertyAttribute sortedProperty = (SortedPropertyAttribute)property.Attributes[typeof(SortedPropertyAttribute)];
					sorted[sortedProperty != null && !sorted.ContainsKey(sortedProperty.SortedIndex) ? sortedProperty.SortedIndex : unsorted++] = property;
				}
				foreach (PropertyDescriptor property in sorted.Values)
				{
					object value = property.GetValue(SelectedObject);
					SRPropertyValueDisplayedAsAttribute displayedAs = (SRPropertyValueDisplayedAsAttribute)property.Attributes[typeof(SRPropertyValueDisplayedAsAttribute)];
					string text = value == null ? "" : property.Converter.ConvertToString(value);
					if (displayedAs != null && (value is Enum || value is bool))
					{
						// True maps to entry 0 and false to entry 1, and an enum maps by its
						// numeric value. With displayed values {On, Off}, false shows Off. An
						// index outside the array keeps the converter text.
						int index = value is bool ? ((bool)value ? 0 : 1) : Convert.ToInt32(value);
						if (index >= 0 && index < displayedAs.DisplayedValues.Length)
							text = displayedAs.DisplayedValues[index];
					}
					table.Rows.Add(property.DisplayName, text);
				}
			}
			return table.DefaultView;
		}
	}
}
