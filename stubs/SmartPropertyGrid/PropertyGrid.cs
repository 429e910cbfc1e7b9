// Stand-in for the VisualHint Smart PropertyGrid.Net control library: the grid control with its properties, events and settings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
	public class PropertyGrid : UserControl, ISupportInitialize
	{
		public enum NavigationKeyModes { ArrowKeys, Inside, Release, IgnoreWhenParentedOutsideActiveForm }
		public enum ReadOnlyVisuals { Color, ForeColor, ReadOnlyFeel, SemiTransparent }
		public enum ToolTipModes { All, AllVisible, Comments, ToolTipsOnValuesAndLabels }
		public enum TabKeyNavigationModes { BetweenProperties }
		[Flags]
		public enum PropertyStateFlags { Value = 1, SortingMode = 2, ViewMode = 4 }

		public delegate void PropertyCreatedEventHandler(object sender, PropertyCreatedEventArgs e);
		public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
		public delegate void DisplayedValuesNeededEventHandler(object sender, DisplayedValuesNeededEventArgs e);
		public delegate void SelectedObjectChangedEventHandler(object sender, SelectedObjectChangedEventArgs e);
		public delegate void HyperLinkPropertyClickedEventHandler(object sender, PropertyHyperLinkClickedEventArgs e);
		public delegate void InPlaceCtrlCreatedEventHandler(object sender, InPlaceCtrlCreatedEventArgs e);

		public event PropertyCreatedEventHandler PropertyCreated;
		public event PropertyChangedEventHandler PropertyChanged;
		public event DisplayedValuesNeededEventHandler DisplayedValuesNeeded;
		public event SelectedObjectChangedEventHandler SelectedObjectChanged;
		public event HyperLinkPropertyClickedEventHandler HyperLinkPropertyClicked;
		public event InPlaceCtrlCreatedEventHandler InPlaceCtrlCreated;

		private object selectedObject;
		private List<Property> properties = new List<Property>();
		private Property selectedProperty;

		public int AutoCompletionTimerDuration { get; set; }
		public Color CommentsBackColor { get; set; }
		public int CommentsHeight { get; set; }
		public bool CommentsVisibility { get; set; }
		public double LabelColumnWidthRatio { get; set; }
		public NavigationKeyModes NavigationKeyMode { get; set; }
		public Color PropertyLabelBackColor { get; set; }
		public Color PropertyValueBackColor { get; set; }
		public Color ReadOnlyForeColor { get; set; }
		public ReadOnlyVisuals ReadOnlyVisual { get; set; }
		public TabKeyNavigationModes TabKeyNavigationMode { get; set; }
		public ToolTipModes ToolTipMode { get; set; }

		public object SelectedObject
		{
			get { return selectedObject; }
			set
			{
				selectedObject = value;
				RefreshProperties();
				SelectedObjectChanged?.Invoke(this, new SelectedObjectChangedEventArgs());
			}
		}

		public PropertyEnumerator FirstProperty
		{
			get { return new PropertyEnumerator(properties, properties.FirstOrDefault()); }
		}

		public PropertyEnumerator FirstDisplayedProperty
		{
			get { return new PropertyEnumerator(properties, properties.FirstOrDefault(p => p.visible)); }
		}

		public PropertyEnumerator SelectedPropertyEnumerator
		{
			get { return new PropertyEnumerator(properties, selectedProperty); }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void RefreshProperties()
		{
			properties.Clear();
			selectedProperty = null;
			if (selectedObject != null)
			{
				foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(selectedObject).Cast<PropertyDescriptor>()
					.Where(d => d.IsBrowsable).OrderBy(d => ((SortedPropertyAttribute)d.Attributes[typeof(SortedPropertyAttribute)])?.SortedIndex ?? int.MaxValue))
					properties.Add(new Property(this, descriptor, selectedObject));
			}
			foreach (Property property in properties.ToArray())
				PropertyCreated?.Invoke(this, new PropertyCreatedEventArgs(new PropertyEnumerator(properties, property)));
			Invalidate();
		}

		public PropertyEnumerator AppendHyperLinkProperty(PropertyEnumerator after, int id, string text, string comment)
		{
			Property property = new Property(this, id, text, comment);
			properties.Insert(after.Property == null ? properties.Count : properties.IndexOf(after.Property) + 1, property);
			return new PropertyEnumerator(properties, property);
		}

		public void SelectProperty(PropertyEnumerator propertyEnum)
		{
			selectedProperty = propertyEnum.Property;
			Invalidate();
		}

		public void SelectAndFocusProperty(PropertyEnumerator propertyEnum, bool focus)
		{
			SelectProperty(propertyEnum);
			if (focus)
				Focus();
		}

		public void ShowProperty(PropertyEnumerator propertyEnum, bool show)
		{
			if (propertyEnum.Property != null)
				propertyEnum.Property.visible = show;
			Invalidate();
		}

		public object SavePropertiesStates(PropertyStateFlags flags)
		{
			return selectedProperty?.Name;
		}

		public void RestorePropertiesStates(object states)
		{
			selectedProperty = properties.FirstOrDefault(p => p.Name == (string)states);
		}

		internal void OnPropertyChanged(Property property)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(new PropertyEnumerator(properties, property)));
		}
	}

	public class PropertyEnumerator
	{
		private List<Property> properties;

		public PropertyEnumerator(List<Property> properties, Property property)
		{
			this.properties = properties;
			Property = property;
		}

		public Property Property { get; }

		public PropertyEnumerator MoveNext()
		{
			if (Property == null)
				return this;
			int index = properties.IndexOf(Property) + 1;
			return new PropertyEnumerator(properties, index < properties.Count ? properties[index] : null);
		}

		public override bool Equals(object obj)
		{
			return obj is PropertyEnumerator && ((PropertyEnumerator)obj).Property == Property;
		}

		public override int GetHashCode()
		{
			return Property == null ? 0 : Property.GetHashCode();
		}

		public static bool operator ==(PropertyEnumerator a, PropertyEnumerator b)
		{
			return Equals(a, b);
		}

		public static bool operator !=(PropertyEnumerator a, PropertyEnumerator b)
		{
			return !Equals(a, b);
		}
	}

	public class Property
	{
		internal bool visible = true;
		internal int id;

		internal Property(PropertyGrid grid, PropertyDescriptor descriptor, object target)
		{
			Name = descriptor.Name;
			DisplayName = descriptor.DisplayName;
			Comment = descriptor.Description;
			Value = new PropertyValue(grid, this, descriptor, target);
		}

		internal Property(PropertyGrid grid, int id, string text, string comment)
		{
			this.id = id;
			Name = DisplayName = text;
			Comment = comment;
			Value = new PropertyValue(grid, this, null, null);
		}

		public string Name { get; }
		public string DisplayName { get; }
		public string Comment { get; set; }
		public PropertyValue Value { get; }
	}

	public class PropertyValue
	{
		private PropertyGrid grid;
		private Property property;
		private PropertyDescriptor descriptor;
		private object target;

		internal PropertyValue(PropertyGrid grid, Property property, PropertyDescriptor descriptor, object target)
		{
			this.grid = grid;
			this.property = property;
			this.descriptor = descriptor;
			this.target = target;
			ReadOnly = descriptor == null || descriptor.IsReadOnly;
		}

		public bool ReadOnly { get; set; }
		public PropertyValidatorBase Validator { get; set; }
		public object PreviousValue { get; private set; }

		public object GetValue()
		{
			return descriptor?.GetValue(target);
		}

		public void SetValue(object value)
		{
			if (descriptor == null)
				return;
			if (value is string && descriptor.PropertyType != typeof(string))
				value = descriptor.Converter.ConvertFromString((string)value);
			if (Validator != null && !Validator.Check(value, true))
				return;
			PreviousValue = GetValue();
			descriptor.SetValue(target, value);
			grid.OnPropertyChanged(property);
		}
	}

	public class PropertyEnumEventArgs : EventArgs
	{
		public PropertyEnumEventArgs(PropertyEnumerator propertyEnum)
		{
			PropertyEnum = propertyEnum;
		}

		public PropertyEnumerator PropertyEnum { get; }
	}

	public class PropertyCreatedEventArgs : PropertyEnumEventArgs
	{
		public PropertyCreatedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum)
		{
		}
	}

	public class PropertyChangedEventArgs : PropertyEnumEventArgs
	{
		public PropertyChangedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum)
		{
		}
	}

	public class PropertyHyperLinkClickedEventArgs : PropertyEnumEventArgs
	{
		public PropertyHyperLinkClickedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum)
		{
		}
	}

	public class DisplayedValuesNeededEventArgs : PropertyEnumEventArgs
	{
		public DisplayedValuesNeededEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum)
		{
		}

		public object[] DisplayedValues { get; set; }
	}

	public class SelectedObjectChangedEventArgs : EventArgs
	{
	}

	public class InPlaceCtrlCreatedEventArgs : EventArgs
	{
		public InPlaceCtrlCreatedEventArgs(Control inPlaceCtrl)
		{
			InPlaceCtrl = inPlaceCtrl;
		}

		public Control InPlaceCtrl { get; }
	}
}
