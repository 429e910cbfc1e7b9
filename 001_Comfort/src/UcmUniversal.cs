/*
 * Holds the settings of a UcmUniversal unit: serial baud rate, parity and message data type,
 * edited in a property grid and saved as XML attributes. It also holds two lists of mapping
 * entries, UcmUniversalToComfort and UcmComfortToUniversal. Image is a 4000-byte working buffer
 * that is kept out of XML. Encode fills the buffer with 0xff and then lets the static Encode of
 * each mapping type write its entries into it. Decode hands the same buffer to their Decode
 * methods in the same order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    [Serializable()]
    public class UcmUniversal : UCM
    {
        /// <summary>
        /// The numbers are codes starting at 4, and each step doubles the rate. The displayed
        /// labels follow member order.
        /// </summary>
        public enum BaudRate
        {
            B2400 = 4, B4800 = 5, B9600 = 6, B19200 = 7, B38400 = 8, B76800 = 9
        }
        public enum Parity
        {
            None = 0, Odd = 1, Even = 2
        }
        public enum DataType
        {
            Hex = 0, AsciiHex = 1
        }
        BaudRate baudRate = BaudRate.B2400;
        [XmlAttribute]
        [SRDisplayName("BaudRate")]
        [SRDescription("_UniversalBaudRate")]
        [SRSortedCategory("UcmUniversalProperties", 2)]
        [SRPropertyValueDisplayedAs("2400", "4800", "9600", "19200", "38400", "76800")]
        [SortedProperty(1)]
        public BaudRate Rs232BaudRate
        {
            get
            {
                return baudRate;
            }
            set
            {
                baudRate = value;
            }
        }
        Parity parity = Parity.None;
        [XmlAttribute]
        [SRDisplayName("Parity")]
        [SRDescription("_UniversalParity")]
        [SRSortedCategory("UcmUniversalProperties", 2)]
        [SortedProperty(2)]
        public Parity Rs232Parity
        {
            get
            {
                return parity;
            }
            set
            {
                parity = value;
            }
        }
        DataType dataType = DataType.Hex;
        [XmlAttribute]
        [SRDisplayName("DataType")]
        [SRSortedCategory("UcmUniversalProperties", 2)]
        [SRDescription("_UniversalDataType")]
        [SortedProperty(3)]
        public DataType MessageDataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
            }
        }
        /// <summary>
        /// The constructor replaces this list with a fresh one.
        /// </summary>
        private List<UcmUniversalToComfort> ucmUniversalToComfortList = new List<UcmUniversalToComfort>();
        [Browsable(false)]
        public List<UcmUniversalToComfort> UcmUniversalToComfortList
        {
            get
            {
                return ucmUniversalToComfortList;
            }
            set
            {
                ucmUniversalToComfortList = value;
            }
        }
        private List<UcmComfortToUniversal> ucmComfortToUniversalList;
        [Browsable(false)]
        public List<UcmComfortToUniversal> UcmComfortToUniversalList
        {
            get { return ucmComfortToUniversalList; }
            set { ucmComfortToUniversalList = value; }
        }
        /// <summary>
        /// Excluded from XML, so a deserialized instance holds only the zeroed buffer from the
        /// constructor until Encode fills it.
        /// </summary>
        [XmlIgnore]
        public byte[] Image = new byte[4000];
        /// <summary>
        /// Recreates the buffer and both lists, so each instance starts with a zeroed image and
        /// empty mappings.
        /// </summary>
        public UcmUniversal()
        {
            Image = new byte[4000];
            UcmUniversalToComfortList = new List<UcmUniversalToComfort>();
            UcmComfortToUniversalList = new List<UcmComfortToUniversal>();
        }

        /// <summary>
        /// Returns the copy produced by Util.Clone, cast back to UcmUniversal.
        /// </summary>
        public UcmUniversal Clone()
        {
            UcmUniversal ucm = (UcmUniversal)Util.Clone(this);
            return ucm;
        }
        public List<IoMapRange> GetIoMapRange(List<System.Type> types)
        {
            List<IoMapRange> rangeList = new List<IoMapRange>();
            return rangeList;
        }
        public override void Encode()
        {
            //map each possible byte of the aperture to 0xff.
            for (int i = 0; i < Image.Length; i++)
            {
                Image[i] = 0xff;
            }
            // Both mapping types write over the 0xff fill, so any byte they do not set stays 0xff.
            UcmUniversalToComfort.Encode(this);
            UcmComfortToUniversal.Encode(this);
        }

        public void Decode(List<System.Type> types)
        {
            // Reads both mapping lists back from the current Image, in the same order Encode
            // writes them.
            UcmUniversalToComfort.Decode(this);
            UcmComfortToUniversal.Decode(this);
        }
    }
}
