using System;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Check that maximum text length is not exceeded
    /// </summary>
    public class PropertyValidatorTextLength : PropertyValidatorBase
    {
        int maximumLength;

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="maximumLength">maximum number of characters allowed</param>
        public PropertyValidatorTextLength( int maximumLength )
        {
            this.maximumLength = maximumLength;
        }

        /// <summary>
        /// Check if the value's length is OK
        /// </summary>
        /// <param name="value">Fixed value</param>
        public override bool Check(object value, bool modify)
        {
            Message = "";
            if (value == null)
                return true;    // property editor deals with this

            string text = value as string;
            // Text exactly at the maximum is allowed; only strictly longer text fails. A maximum
            // of 16 accepts 16 characters and rejects 17.
            if( text.Length > maximumLength )
            {
                Message = String.Format(SR.GetString("ExceedsMaximumLength"), maximumLength);
            }

            return Message.Length == 0;
        }
    }
}
