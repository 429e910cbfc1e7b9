/*
 * Lets a property grid show and edit a list of ResponseCondition objects. ConditionCollection
 * stores the conditions in the untyped list it inherits from CollectionBase. Through
 * ICustomTypeDescriptor it reports one property per stored condition, and each of those properties
 * is a ConditionCollectionPropertyDescriptor bound to the collection and an index. The descriptor
 * reads the item at that index and offers no way to change it. ConditionCollectionConverter
 * supplies the one-line summary text for a collection by joining the conditions' own ToString
 * output.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;

namespace Comfort
{
	/// <summary>
	/// Only the conversion to string is handled here; every other conversion, and a value that is
	/// not a ConditionCollection, goes to the expandable base converter.
	/// </summary>
	internal class ConditionCollectionConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if ((destType == typeof(string)) && (value is ConditionCollection))
			{
				// converts entire condition collection to a single string
                StringBuilder str = new StringBuilder();
                ConditionCollection col = (ConditionCollection)value;
                foreach (ResponseCondition condition in col)
                {
                    // The separator is written before every condition except the first, so each
                    // join word comes from the later of the two conditions. For example, with two
                    // conditions whose texts are "Hours > 5" and "Flag X = 0" and whose second
                    // ListCombination is "AND", the result is "Hours > 5 AND Flag X = 0". An empty
                    // collection gives an empty string.
                    if (str.Length > 0)
                        str.Append(" " + condition.ListCombination + " ");
                    str.Append(condition.ToString());
                }
                return str.ToString();
			}
			else
			{
				return base.ConvertTo(context, culture, value, destType);
			}
		}
	}

    /// <summary>
    /// Typed wrappers over the inherited List keep callers dealing in ResponseCondition. The
    /// indexer casts each item back, so the list must hold only ResponseCondition objects.
    /// </summary>
    [Serializable]
    public class ConditionCollection : CollectionBase, ICustomTypeDescriptor
    {
        public void Add(ResponseCondition condition)
        {
            List.Add(condition);
        }
        public void AddRange(ResponseCondition[] list)
        {
            foreach (ResponseCondition condition in list)
            {
                List.Add(condition);
            }
        }
        public void Remove(ResponseCondition condition)
        {
            List.Remove(condition);
        }
        public ResponseCondition this[int index]
        {
            get
            {
                return (ResponseCondition)(List[index]);
            }
        }

        /// <summary>
        /// Copies the item references into a new array in list order. The conditions themselves are
        /// shared with the collection, not cloned.
        /// </summary>
        public ResponseCondition[] ToArray()
        {
            ResponseCondition[] array = new ResponseCondition[List.Count];
            for (int i = 0; i < List.Count; i++)
            {
                array[i] = this[i];
            }
            return array;
        }

		#region ICustomTypeDescriptor interface definitions
		// Most of the functions required by the ICustomTypeDescriptor are
		// merely passed on the default TypeDescriptor for this type,
		// which will do something appropriate
		public String GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public String GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}
		#endregion

		/// <summary>
		/// Every descriptor reads from the collection itself, so the collection is returned as the
		/// owner of each property.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return GetProperties();
		}

		/// <summary>
		/// The attribute filter is ignored and each item produces one descriptor, numbered from 0.
		/// Three conditions give properties named "#0", "#1" and "#2".
		/// </summary>
		public PropertyDescriptorCollection GetProperties()
		{
			// Create a collection object to hold property descriptors
			PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

			// Iterate the list of conditions
			for (int i = 0; i < this.List.Count; i++)
			{
				// Create a property descriptor for the condition item and add to the property descriptor collection
				ConditionCollectionPropertyDescriptor pd = new ConditionCollectionPropertyDescriptor(this, i);
				pds.Add(pd);
			}

			// return the property descriptor collection
			return pds;
		}
	}

	/// <summary>
	/// Presents one collection item as a read-only grid property. It holds the collection and an
	/// index rather than the item, so it reads whatever sits at that index when asked.
	/// </summary>
	public class ConditionCollectionPropertyDescriptor : PropertyDescriptor
	{
		private ConditionCollection collection = null;
		private int index = -1;

		/// <summary>
		/// The base name "#" plus the index must match what Name returns, for example "#2" for
		/// index 2.
		/// </summary>
		public ConditionCollectionPropertyDescriptor(ConditionCollection coll, int idx) :
			base("#"+idx.ToString(), null)
		{
			this.collection = coll;
			this.index = idx;
		}

		public override AttributeCollection Attributes
		{
			get
			{
				return new AttributeCollection(null);
			}
		}

		public override bool CanResetValue(object component)
		{
			return true;
		}

		public override Type ComponentType
		{
			get
			{
				return this.collection.GetType();
			}
		}

		public override string DisplayName
		{
			get
			{
				return "{" + index + "}";
			}
		}

		public override string Description
		{
			get
			{
				return "Condition";
			}
		}

		/// <summary>
		/// The component argument is ignored; the value always comes from the stored collection at
		/// the stored index.
		/// </summary>
		public override object GetValue(object component)
		{
			return this.collection[index];
		}

		/// <summary>
		/// Because the property is read-only, SetValue and ResetValue have nothing to do, and both
		/// are left empty.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public override string Name
		{
			get
			{
				return "#" + index.ToString();
			}
		}

		public override Type PropertyType
		{
			get
			{
				// The runtime type of the current item is reported, so the grid can pick an editor
				// for that item's actual class.
				return this.collection[index].GetType();
			}
		}

		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		public override void SetValue(object component, object value)
		{
		}
	}
}
