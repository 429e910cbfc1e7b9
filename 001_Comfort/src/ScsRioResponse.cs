/*
 * Represents one response-table entry pairing an on response and an off response by name, stored
 * at a fixed slot in the configuration's byte image. Encode looks up each name's number in
 * parent.Responses and stores the two numbers starting at GetAddress. Decode reads them back in
 * the same order and turns them into names. A slot is two bytes, or four when
 * parent.TwoByteResponses is set. ToCCL writes a script line only for entries that have been
 * renamed. The two status strings live only in memory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;

namespace Comfort
{
    [Serializable]
    public class ScsRioResponse : ConfigListItem
    {
        [NonSerialized]
        private string inputStatus = "Unknown";
        [NonSerialized]
        private string outputStatus = "Unknown";

        private string onResponseName;
        private string offResponseName;

        /// <summary>
        /// Numbering starts at baseNumber 129, which GetAddress subtracts, so entry 129 occupies
        /// the table's first slot.
        /// </summary>
        public ScsRioResponse() : base() { baseNumber = 129; mayBeReferenced = true; }

        public ScsRioResponse(Configuration parent, string name) : base(parent, name) { baseNumber = 129; mayBeReferenced = true; }

        [SRCategory("ScsRioResponseProperties")]
        [SRDisplayName("Number")]
        [SRListName("NumberShort")]
        [SRDescription("_ScsRioResponseNumber")]
        [SortedProperty(1)]
        [XmlAttribute]
        [ReadOnly(true)]
        public override int Number
        {
            get { return number; }
            set
            {
                number = value;
            }
        }

        [SRCategory("ScsRioResponseProperties")]
        [SRDisplayName("Name")]
        [SRDescription("_ScsRioResponseName")]
        [PropertyValidator(typeof(PropertyValidatorName))]
        [SortedProperty(2)]
        [XmlAttribute]
        public override string Name
        {
            get { return name; }
            set
            {
                name = value;
            }
        }

        [SRCategory("ScsRioResponseProperties")]
        [SRDisplayName("OnResponseName")]
        [SRListName("OnResponse")]
        [SRDescription("_ScsRioOnResponseName")]
        [SortedProperty(3)]
        [XmlAttribute]
        [Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
        [UITypeEditorTextBoxVisibility(false)]
        public string OnResponseName
        {
            get
            {
                // A null field means no response. The grid and XML see the literal name
                // "NullResponse" instead, and setting that name stores null again.
                if (onResponseName == null) return "NullResponse";
                else return onResponseName;
            }
            set
            {
                if (value == "NullResponse") onResponseName = null;
                else onResponseName = value;
            }
        }

        /// <summary>
        /// Follows the XmlSerializer XxxSpecified convention: the OnResponseName attribute is
        /// written only when a response is set. The empty setter ignores what deserialization
        /// assigns.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool OnResponseNameSpecified
        {
            get
            {
                return (onResponseName != null);
            }
            set
            { }
        }

        [SRCategory("ScsRioResponseProperties")]
        [SRDisplayName("OffResponseName")]
        [SRListName("OffResponse")]
        [SRDescription("_ScsRioOffResponseName")]
        [SortedProperty(4)]
        [XmlAttribute]
        [Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
        [UITypeEditorTextBoxVisibility(false)]
        public string OffResponseName
        {
            get
            {
                if (offResponseName == null) return "NullResponse";
                else return offResponseName;
            }
            set
            {
                if (value == "NullResponse") offResponseName = null;
                else offResponseName = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool OffResponseNameSpecified
        {
            get
            {
                return (offResponseName != null);
            }
            set
            { }
        }

        [XmlIgnore, Browsable(false)]
        public string InputStatus
        {
            get
            {
                return inputStatus;
            }
            set
            {
                inputStatus = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public string OutputStatus
        {
            get
            {
                return outputStatus;
            }
            set
            {
                outputStatus = value;
            }
        }

        public override string ToCCL()
        {
            StringBuilder lines = new StringBuilder();
            string itemName = string.Format("ScsRioResp{0:d3}", number);
            // An entry still carrying its default name, such as "ScsRioResp129" for number 129,
            // produces no line, whatever responses it has.
            if (name != itemName)
            {
                lines.Append(string.Format("SwitchResponse={0}, Number={1}", name, number));
                // Halves set to NullResponse are left out, so an entry with only an off response
                // yields the name, number and OffResponse alone.
                if (OnResponseName != "NullResponse") lines.Append(string.Format(", OnResponse={0}", onResponseName));
                if (OffResponseName != "NullResponse") lines.Append(string.Format(", OffResponse={0}", offResponseName));
                lines.AppendLine();
            }
            return lines.ToString();
        }

        public override void Encode()
        {
            int ioAddr = GetAddress();
            // StoreResponseNumber returns an address that becomes the start of the second store,
            // so the off response follows the on response whether each takes one byte or two.
            ioAddr = parent.StoreResponseNumber(ioAddr, ConfigListItem.GetListItemNumber(parent.Responses, OnResponseName));
            parent.StoreResponseNumber(ioAddr, ConfigListItem.GetListItemNumber(parent.Responses, OffResponseName));
        }

        public override void Decode()
        {
            int responseNumber;
            int ioAddr = GetAddress();
            ioAddr = parent.GetResponseNumber(ioAddr, out responseNumber);
            onResponseName = ConfigListItem.GetListItemName(parent.Responses, responseNumber);
            parent.GetResponseNumber(ioAddr, out responseNumber);
            offResponseName = ConfigListItem.GetListItemName(parent.Responses, responseNumber);
        }

        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            // Reserves maxswitchmod × 8 × 2 × width bytes from switchtab. With maxswitchmod 4 and
            // one-byte responses, that is 64 bytes.
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("switchtab"), parent.IoMap.GetValue("maxswitchmod") * 8 * 2 * ((parent.TwoByteResponses) ? 2 : 1)));
        }

        public override string GetIoData(string name)
        {
            StringBuilder data = new StringBuilder();

            // Encode runs first so the printed bytes reflect the current properties. This also
            // overwrites the entry's slot in the image.
            Encode();

            int ioAddr = GetAddress();
            data.Append(string.Format("({0}) = ", ioAddr));
            data.Append(string.Format("{0}", parent.Image[ioAddr++]));      // On
            if (parent.TwoByteResponses) data.Append(string.Format(",{0}", parent.Image[ioAddr++]));
            data.Append(string.Format(",{0}", parent.Image[ioAddr++]));     // Off
            if (parent.TwoByteResponses) data.Append(string.Format(",{0}", parent.Image[ioAddr++]));

            return data.ToString();
        }

        private int GetAddress()
        {
            // The slot offset is (number − 129) × 2 × width. For example, number 131 with two-byte
            // responses gives switchtab + 2 × 4 = switchtab + 8.
            return parent.IoMap.GetValue("switchtab") + (number - baseNumber) * (2 * ((parent.TwoByteResponses) ? 2 : 1));
        }

        public static ScsRioResponse GetItem(ScsRioResponse[] itemList, int number)
        {
            return (ScsRioResponse)ConfigListItem.GetListItem(itemList, number);
        }

        public static string GetHeading()
        {
            return SR.GetString("SCSRIOResponses");
        }
    }
}
