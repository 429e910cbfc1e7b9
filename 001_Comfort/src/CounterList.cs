/*
 * Wraps a list of counter names for the property grid, with a converter that shows the list as one
 * comma-separated line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Comfort
{
	[Serializable]
	public class CounterList
	{
		public List<string> Names = new List<string>();

		public CounterList() { }
		public CounterList(string[] names)
		{
			Names = new List<string>(names);
		}
	}

	/// <summary>
	/// Only the string form of a CounterList is customised; other conversions fall through to the
	/// expandable base converter.
	/// </summary>
	class CounterListConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(string) && value is CounterList)
			{
				StringBuilder s = new StringBuilder();
				CounterList counters = (CounterList)value;

				foreach (string name in counters.Names)
				{
					// Separates names with a comma and a space, e.g. A and B show as "A, B".
					if (s.Length > 0) s.Append(", ");
					s.Append(name);
				}

				return s.ToString();
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}

}
