using System;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Validates a comma-separated list of byte (hexadecimal) values
    /// </summary>
    public class PropertyValidatorHexByteList : PropertyValidatorBase
    {
        /// <summary>
        /// Check a comma-separated list of values in hex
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
            // Empty entries are dropped, so text holding only commas yields no values and fails
            // the check below.
            string[] byteList = text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if(byteList.Length == 0)
            {
                Message = SR.GetString("NeedAtLeastOneValue");
            }
            else
            {
                foreach (string s in byteList)
                {
                    byte b;
                    // Digits are read as hex with no "0x" prefix: "FF" gives 255, while "100" is
                    // out of byte range and fails.
                    if (!byte.TryParse(s.Trim(), System.Globalization.NumberStyles.HexNumber, null, out b))
                    {
                        Message = SR.GetString("InvalidHexByteList");
                        break;
                    }
                }
            }

            return Message.Length == 0;
        }

    }
}
