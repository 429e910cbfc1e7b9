/*
 * Custom type descriptor behaviour for page objects and conditions shown in a property grid.
 * GetProperties reads each property's DynamicPropertyFilter and finds the named property in the
 * same unfiltered set. It drops the filtered property when IsShown rejects that property's current
 * value. Every other ICustomTypeDescriptor member forwards to TypeDescriptor with the custom
 * descriptor skipped, and property owners are this object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Comfort
{
	/// <summary>
	/// Base of the objects shown in a property grid: its type descriptor leaves out each property
	/// whose DynamicPropertyFilter condition on another property is not met.
	/// </summary>
	[Serializable]
	public abstract class FilterablePropertyBase : ICustomTypeDescriptor
	{
		#region ICustomTypeDescriptor
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The true argument makes TypeDescriptor ignore this ICustomTypeDescriptor, so the
			// call does not recurse back into GetProperties.
			PropertyDescriptorCollection all = TypeDescriptor.GetProperties(this, attributes, true);
			List<PropertyDescriptor> shown = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor property in all)
			{
				DynamicPropertyFilterAttribute filter = (DynamicPropertyFilterAttribute)property.Attributes[typeof(DynamicPropertyFilterAttribute)];
				if (filter != null)
				{
					// The condition is looked up among all properties, not only the shown ones, so
					// it may itself be hidden. If no property has that name, the filtered property
					// is kept.
					PropertyDescriptor condition = all[filter.PropertyName];
					if (condition != null && !filter.IsShown(condition.GetValue(this)))
						continue;
				}
				shown.Add(property);
			}
			// The result is built as a read-only collection.
			return new PropertyDescriptorCollection(shown.ToArray(), true);
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
		#endregion
	}
}
