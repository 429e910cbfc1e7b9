/*
 * Attribute classes that property grids and report lists read by reflection. The SR-prefixed ones
 * keep a key and pass it to SR.GetString. Display name, description and category are looked up
 * when read, while displayed values and list name are looked up once in the constructor. The list
 * attributes only hold a column title, a listable flag, a condition property name or a format.
 * FilterablePropertyBase.GetProperties passes the current value of the named property to
 * DynamicPropertyFilterAttribute.IsShown and drops the property when it returns false.
 */
using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	#region Localised attributes (texts through SR.GetString)
	[AttributeUsage(AttributeTargets.All)]
	public class SRDisplayNameAttribute : DisplayNameAttribute
	{
		public SRDisplayNameAttribute(string name) : base(name) {}

		public override string DisplayName
		{
			// DisplayNameValue holds the key given to the constructor, so the lookup runs again on
			// every read of DisplayName.
			get { return SR.GetString(DisplayNameValue); }
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public class SRDescriptionAttribute : DescriptionAttribute
	{
		public SRDescriptionAttribute(string description) : base(description) {}

		public override string Description
		{
			get { return SR.GetString(DescriptionValue); }
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public class SRCategoryAttribute : CategoryAttribute
	{
		public SRCategoryAttribute(string category) : base(category) {}

		/// <summary>
		/// CategoryAttribute calls this with the key given to the constructor to get the text it
		/// shows.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}

	/// <summary>
	/// A category that is shown in the order of its index rather than by name.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class SRSortedCategoryAttribute : SRCategoryAttribute
	{
		public SRSortedCategoryAttribute(string category, int index) : base(category)
		{
			SortIndex = index;
		}

		public int SortIndex { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class SRPropertyValueDisplayedAsAttribute : PropertyValueDisplayedAsAttribute
	{
		/// <summary>
		/// Each key is looked up once, at construction, and the array keeps their order.
		/// ComfortPropertyGrid.GetDataView picks from it by enum value, or by 0 for true and 1 for
		/// false.
		/// </summary>
		public SRPropertyValueDisplayedAsAttribute(params string[] displayedValues)
			: base(Array.ConvertAll(displayedValues, SR.GetString)) {}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class SRListNameAttribute : ListNameAttribute
	{
		/// <summary>
		/// The lookup happens here, so ListName holds the looked-up text rather than the key.
		/// </summary>
		public SRListNameAttribute(string listName) : base(SR.GetString(listName)) {}
	}
	#endregion

	#region Attributes of the lists in reports
	/// <summary>
	/// The column title of a property in a list.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ListNameAttribute : Attribute
	{
		public ListNameAttribute(string listName)
		{
			ListName = listName;
		}

		public string ListName { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ListableAttribute : Attribute
	{
		public ListableAttribute(bool listable)
		{
			Listable = listable;
		}

		public bool Listable { get; private set; }
	}

	/// <summary>
	/// The property is listed only when the bool property ConditionalName is true.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ListableIfAttribute : Attribute
	{
		public ListableIfAttribute(string conditionalName)
		{
			ConditionalName = conditionalName;
		}

		public string ConditionalName { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ListFormatAttribute : Attribute
	{
		public ListFormatAttribute(string format)
		{
			Format = format;
		}

		public string Format { get; private set; }
	}
	#endregion

	/// <summary>
	/// Shows a property only while the property PropertyName has one of the comma separated values of ShowOn.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class DynamicPropertyFilterAttribute : Attribute
	{
		public DynamicPropertyFilterAttribute(string propertyName, string showOn)
		{
			PropertyName = propertyName;
			ShowOn = showOn;
		}

		public string PropertyName { get; private set; }
		public string ShowOn { get; private set; }

		public bool IsShown(object value)
		{
			// The comparison uses value.ToString(), so an enum matches by its member name and a
			// bool by True or False, case sensitive.
			string text = value == null ? "" : value.ToString();
			// Entries are trimmed but the value text is not. With ShowOn "Flag, Timer" a value of
			// Timer matches the second entry once its leading space is removed.
			foreach (string s in ShowOn.Split(','))
			{
				if (s.Trim() == text)
					return true;
			}
			return false;
		}
	}
}
