// Stand-in for the VisualHint Smart PropertyGrid.Net control library: the attributes and looks this project applies.
using System;

namespace VisualHint.SmartPropertyGrid
{
	public class SortedPropertyAttribute : Attribute
	{
		public SortedPropertyAttribute(int sortedIndex)
		{
			SortedIndex = sortedIndex;
		}

		public int SortedIndex { get; }
	}

	public class PropertyFeelAttribute : Attribute
	{
		public PropertyFeelAttribute(string feel)
		{
			Feel = feel;
		}

		public string Feel { get; }
	}

	public class PropertyLookAttribute : Attribute
	{
		public PropertyLookAttribute(Type lookType, params object[] lookArguments)
		{
			LookType = lookType;
			LookArguments = lookArguments;
		}

		public Type LookType { get; }
		public object[] LookArguments { get; }
	}

	public class PropertyValidatorAttribute : Attribute
	{
		public PropertyValidatorAttribute(Type validatorType, params object[] validatorArguments)
		{
			ValidatorType = validatorType;
			ValidatorArguments = validatorArguments;
		}

		public Type ValidatorType { get; }
		public object[] ValidatorArguments { get; }
	}

	public class PropertyValueDisplayedAsAttribute : Attribute
	{
		public PropertyValueDisplayedAsAttribute(params string[] displayedValues)
		{
			DisplayedValues = displayedValues;
		}

		public string[] DisplayedValues { get; }
	}

	public class TrackBarSettingsAttribute : Attribute
	{
		/// <summary>
		/// The tick frequency is dropped in this stub, whereas the library applies it to the track
		/// bar.
		/// </summary>
		public TrackBarSettingsAttribute(int smallChange, int largeChange, int tickFrequency)
		{
			SmallChange = smallChange;
			LargeChange = largeChange;
		}

		public int SmallChange { get; }
		public int LargeChange { get; }
	}

	public class ButtonSettingsAttribute : Attribute
	{
		/// <summary>
		/// The fullWidth argument is not kept in this stub, unlike the library.
		/// </summary>
		public ButtonSettingsAttribute(string text, bool fullWidth)
		{
			Text = text;
		}

		public string Text { get; }
	}

	public class ShowChildPropertiesAttribute : Attribute
	{
		public ShowChildPropertiesAttribute(bool show)
		{
			Show = show;
		}

		public bool Show { get; }
	}

	public class PropertyIdAttribute : Attribute
	{
		/// <summary>
		/// The id is discarded in this stub, so the attribute carries no value.
		/// </summary>
		public PropertyIdAttribute(int id)
		{
		}
	}

	public class PropertyHeightMultiplierAttribute : Attribute
	{
		public PropertyHeightMultiplierAttribute(int multiplier)
		{
			Multiplier = multiplier;
		}

		public int Multiplier { get; }
	}

	public class UITypeEditorTextBoxVisibilityAttribute : Attribute
	{
		public UITypeEditorTextBoxVisibilityAttribute(bool visible)
		{
			Visible = visible;
		}

		public bool Visible { get; }
	}

	public class PropertyCheckboxLook
	{
	}

	public class PropertyRadioButtonLook
	{
	}

	public class PropertyDateTimeLook
	{
	}

	public class PropertyFullWidthButtonLook
	{
	}

	public class PropertyMultilineEditLook
	{
	}

	public class PropertyPasswordLook
	{
	}
}
