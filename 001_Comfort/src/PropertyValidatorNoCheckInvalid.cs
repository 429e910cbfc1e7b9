using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Check that at least one check (byte value) has been set
    /// </summary>
    public class PropertyValidatorNoCheckInvalid : PropertyValidatorBase
    {
        /// <summary>
        /// Make sure at least one checkbox is set
        /// </summary>
        public override bool Check(object value, bool modify)
        {
            Message = "";
            if (value == null)
                return true;    // property editor deals with this

            // The boxed value must be an int; zero means no checkbox is set, and any nonzero value
            // passes.
            if( (int)value == 0 )
                Message = SR.GetString("NeedAtLeastOneCheck");
            
            return Message.Length == 0;
        }
    }
}
