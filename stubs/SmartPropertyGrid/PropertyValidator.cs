// Stand-in for the VisualHint Smart PropertyGrid.Net control library: the value validators.
using System;

namespace VisualHint.SmartPropertyGrid
{
	public abstract class PropertyValidatorBase
	{
		public static string Message { get; set; } = "";

		public abstract bool Check(object value, bool modify);
	}

	public class PropertyValidatorMinMax : PropertyValidatorBase
	{
		internal object minimum;
		internal object maximum;

		public PropertyValidatorMinMax(object minimum, object maximum)
		{
			this.minimum = minimum;
			this.maximum = maximum;
		}

		public override bool Check(object value, bool modify)
		{
			Message = "";
			try
			{
				Type type = minimum.GetType();
				object converted = Convert.ChangeType(value, type);
				if (((IComparable)minimum).CompareTo(converted) <= 0 && ((IComparable)Convert.ChangeType(maximum, type)).CompareTo(converted) >= 0)
					return true;
			}
			catch (Exception)
			{
			}
			Message = string.Format("The value must be between {0} and {1}.", minimum, maximum);
			return false;
		}
	}
}
