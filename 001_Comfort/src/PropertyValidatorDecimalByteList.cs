using System;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Validates a comma-separated list of byte (decimal) values
    /// </summary>
    public class PropertyValidatorDecimalByteList : PropertyValidatorBase
    {
        /// <summary>
        /// Applies only when the default constructor is used; the other constructor overwrites it.
        /// </summary>
        private int minimumNumber = 1;

        /// <summary>
        /// Default constructor with minimum of 1 value
        /// </summary>
        public PropertyValidatorDecimalByteList()
        {
        }

        /// <summary>
        /// Constructor with specified minimum number of values
        /// </summary>
        /// <param name="minimumNumber">Minimum number of values</param>
        public PropertyValidatorDecimalByteList(int minimumNumber)
        {
            this.minimumNumber = minimumNumber;
        }

        /// <summary>
        /// Check a comma-separated list of values in decimal
        /// </summary>
        /// <param name="value">Fixed value</param>
        /// <param name="modify">N/A</param>
        /// <returns>True if successful</returns>
        public override bool Check(object value, bool modify)
        {
            Message = "";
            if (value == null)
                return true;    // property editor deals with this

            string text = value as string;
            // Empty entries are dropped before counting, so "1,,2" counts as two values and a
            // trailing comma is accepted.
            string[] byteList = text.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
            if( byteList.Length < minimumNumber )
            {
                // The second format argument is "s" only when more than one value is required, so
                // the message reads in the singular for a minimum of 1.
                Message = String.Format(SR.GetString("NeedAtLeastValues"), minimumNumber, (minimumNumber>1 ? "s" : ""));
            }
            else
            {
                foreach( string s in byteList )
                {
                    byte b;
                    // Each entry is trimmed, so spaces after commas are accepted; anything outside
                    // 0 to 255 fails to parse as a byte.
                    if (!byte.TryParse(s.Trim(), out b))
                    {
                        Message = SR.GetString("InvalidDecimalByteList");
                        break;
                    }
                }
            }

            return Message.Length == 0;
        }
    }
}
