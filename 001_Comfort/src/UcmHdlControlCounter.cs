/*
 * Binds a channel to a counter from the configuration's Counters list by number, with 255 meaning
 * no counter. The static Encode and Decode walk the UcmHdl's UcmHdlControlCounters array in index
 * order and map entry i to byte baseAddress + i of the UcmHdl's Image. The array position
 * therefore decides the address, not the Channel property. Decode also attaches the UcmHdl's
 * Parent configuration to each entry, which CounterName needs in order to translate between
 * counter numbers and names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    [Serializable()]
    public class UcmHdlControlCounter : FilterablePropertyBase
    {
        const int baseAddress = 0x10;
        int channel;
        /// <summary>
        /// Not serialized, so after loading it stays unset until Decode or the Configuration setter
        /// assigns it.
        /// </summary>
        [NonSerialized]
        protected Configuration configuration;
        /// <summary>
        /// 255 is the no-counter marker that CounterName tests for. An unbound entry encodes as
        /// 255.
        /// </summary>
        int counterNumber = 255;

        [XmlAttribute]
        [SRDisplayName("Channel")]
        [SRDescription("_Channel_HDL")]
        [ReadOnly(true)]
        [SRCategory("ControlByHdl")]
        [SortedProperty(1)]
        public int Channel
        {
            get
            {
                return channel;
            }
            set
            {
                channel = value;
            }
        }
        [XmlAttribute]
        [SRDisplayName("CounterNumber1")]
        [SRDescription("_ComfortCounter_HDL")]
        [ReadOnly(true)]
        [SRCategory("ControlByHdl")]
        [SortedProperty(2)]
        public int CounterNumber
        {
            get
            {
                return counterNumber;
            }
            set
            {
                counterNumber = value;
            }
        }
        [XmlIgnore]
        [SRDisplayName("CounterName")]
        [SRDescription("_ComfortCounter_HDL")]
        [PropertyFeel("list")]
        [SortedProperty(3)]
        [SRCategory("ControlByHdl")]
        public string CounterName
        {
            get
            {
                // Returns an empty string for the 255 marker. Otherwise it looks the name up in
                // configuration.Counters, so configuration must already be set.
                if (counterNumber == 255) return "";
                return ConfigListItem.GetListItemName(configuration.Counters, counterNumber);
            }
            set
            {
                // A null or empty selection clears the binding to 255. Otherwise the name is
                // looked up, and the byte cast keeps the stored number within 0 to 255.
                if (string.IsNullOrEmpty(value))
                    counterNumber = 255;
                else
                    counterNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value);
            }
        }
        [XmlIgnore]
        [Browsable(false)]
        public Configuration Configuration
        {
            get
            {
                return configuration;
            }
            set
            {
                configuration = value;
            }
        }
        public static void Encode(UcmHdl ucmHdl)
        {
            int addr = baseAddress;
            for (int i = 0; i < ucmHdl.UcmHdlControlCounters.Length; i++)
            {
                ucmHdl.Image[addr++] = (byte)ucmHdl.UcmHdlControlCounters[i].counterNumber;
            }
        }

        public static void Decode(UcmHdl ucmHdl)
        {
            int addr = baseAddress;
            for (int i = 0; i < ucmHdl.UcmHdlControlCounters.Length; i++)
            {
                // Each entry gets its configuration here, which lets CounterName work on decoded
                // entries.
                ucmHdl.UcmHdlControlCounters[i].configuration = ucmHdl.Parent;
                ucmHdl.UcmHdlControlCounters[i].counterNumber = ucmHdl.Image[addr++];
            }
        }

        public static void GetIoMapRange(List<IoMapRange> rangeList)
        {
            // Reserves 256 bytes from baseAddress, whatever the array length. Encode writes one
            // byte per array entry.
            rangeList.Add(new IoMapRange(baseAddress, 256)); //  Counter Bindings
        }
        public UcmHdlControlCounter()
        {
        }
    }
}
