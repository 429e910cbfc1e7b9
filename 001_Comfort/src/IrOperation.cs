/*
 * Keeps a named sequence of code bytes and converts it to and from a comma-separated hex string.
 * The byte array is the stored form, and the Codes text is rebuilt or parsed on every access.
 */
using System;
using System.Text;

namespace Comfort
{
    [Serializable()]
    public class IrOperation
    {
        private string name;

        public string Name
        {
            get { return name; }
            // Only this setter trims; the two-argument constructor stores the name exactly as
            // given.
            set { name = value.Trim(); }
        }

        internal byte[] codes = new byte[0];

        public string Codes
        {
            get
            {
                StringBuilder irOut = new StringBuilder();
                foreach (byte c in codes)
                {
                    if (irOut.Length > 0)
                        irOut.Append(',');
                    // Each byte becomes two uppercase hex digits, so {10, 255} gives "0A,FF".
                    irOut.Append(String.Format("{0:X2}", c));
                }
                return irOut.ToString();
            }
            set
            {
                if (value.Trim().Length == 0)
                {
                    codes = new byte[0];
                }
                else
                {
                    string[] parts = value.Split(new char[] { ',' });
                    codes = new byte[parts.Length];
                    for (int i = 0; i < parts.Length; i++)
                    {
                        codes[i] = 0;
                        // A part that does not parse as hex leaves 0, so "1F, zz" gives {0x1F,
                        // 0x00}. The array length always equals the number of comma-separated
                        // parts.
                        byte.TryParse(parts[i].Trim(), System.Globalization.NumberStyles.HexNumber, null, out codes[i]);
                    }
                }
            }
        }

        public IrOperation()
        {
        }

        public IrOperation(string name, byte[] codes)
        {
            this.name = name;
            this.codes = codes;
        }
    }
}
