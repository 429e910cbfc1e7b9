using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Class for received IR codes for keypads
    /// </summary>
    [Serializable]
    public class IrRx : ConfigListItem
    {
        /// <summary>
        /// Null means no response. The property shows and accepts this as "NullResponse".
        /// </summary>
        private string responseName;

        /// <summary>
        /// Received IR code
        /// </summary>
        [SRDisplayName("Number"),
        SRCategory("IrReceivedCodeProperties"),
        SRListName("NumberShort"),
        SRDescription("_IrRxNumber"),
        ReadOnly(true), SortedProperty(1), XmlAttribute]
        public override int Number
        {
            get { return number; }
            set { number = value; }
        }        
        
        /// <summary>
        /// From base classes
        /// </summary>
        [Browsable(false), XmlAttribute]
        public override string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Associated response
        /// </summary>
        [SRListName("Response"),
        SRDisplayName("ResponseName"),
        SRCategory("IrReceivedCodeProperties"),
        SRDescription("_IrRxResponseName"),
        SortedProperty(3),
        Editor(typeof(ResponseNameEditor), typeof(UITypeEditor)),
        UITypeEditorTextBoxVisibility(false), 
        XmlAttribute]
        public string ResponseName
        {
            get { if (responseName == null) return "NullResponse"; else return responseName; }
            // Setting "NullResponse" clears the response, so that exact text can never be a stored
            // response name.
            set { if (value == "NullResponse") responseName = null; else responseName = value; }
        }

        /// <summary>
        /// Needed to handle this optional XmlAttribute
        /// </summary>
        [Browsable(false), XmlIgnore]
        public bool ResponseNameSpecified
        {
            // XmlSerializer writes the ResponseName attribute only when this is true. The setter
            // ignores its value because reading the attribute back needs no flag.
            get { return responseName != null; }
            set { }
        }


        /// <summary>
        /// For compatibility with RC01 keypad - corresponding scene
        /// </summary>
        [SRDisplayName("RC01Scene"),
        SRCategory("IrReceivedCodeProperties"),
        SRDescription("_RC01Scene"),
        SortedProperty(4)]
        public string RC01Scenes 
        {
            get
            {
                string scene = null;
                // RC01 scenes: 0x60–0x63 give A–D, 0x70–0x73 give 1–4, 0x7C–0x7F give 5–8 and
                // 0x78–0x7B give 9–12. For example, 0x7D shows "Scene 6"; any other code shows "".
                if ((number >= 0x60) && (number <= 0x63))
                    scene = new string((char)('A' + number - 0x60), 1);
                else if ((number >= 0x70) && (number <= 0x73))
                    scene = (number - 0x70 + 1).ToString();
                else if ((number >= 0x7C) && (number <= 0x7F))
                    scene = (number - 0x7C + 5).ToString();
                else if ((number >= 0x78) && (number <= 0x7B))
                    scene = (number - 0x78 + 9).ToString();

                if (scene != null)
                    return SR.GetString("Scene") + " " + scene;
                else return "";
            }
        }

        /// <summary>
        /// Don't do anything - empty constructor required for serialization
        /// </summary>
        public IrRx()
        {
        }

        /// <summary>
        /// New received code
        /// </summary>
        /// <param name="parent">Configuration</param>
        /// <param name="name">Name</param>
        public IrRx(Configuration parent, string name)
            : base(parent, name)
        {
        }

        /// <summary>
        /// Encode in CCL format
        /// </summary>
        /// <returns>Text to write in CCL format</returns>
        public override string ToCCL()
        {
            StringBuilder sb = new StringBuilder();
            // A code with no response writes no CCL line at all.
            if (ResponseName != "NullResponse")
                sb.AppendLine(String.Format("ReceivedIRCode={0}, Response={1}", number, responseName));
            return sb.ToString();
        }

        /// <summary>
        /// Encode to the parent Configuration
        /// </summary>
        public override void Encode()
        {
            int response = GetListItemNumber(parent.Responses, ResponseName);
            // List number 0 is written to the image as 0xFF.
            if (response == 0)
                response = 0xFF;
            parent.StoreResponseNumber(GetAddress(), response);
        }

        /// <summary>
        /// Decode from the parent Configuration
        /// </summary>
        public override void Decode()
        {
            int responseNumber;
            parent.GetResponseNumber(GetAddress(), out responseNumber);
            responseName = GetListItemName(parent.Responses, responseNumber);
        }

        /// <summary>
        /// Populate the range list with the I/O map entries for the item
        /// </summary>
        /// <param name="rangeList"></param>
        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            // Reserves the whole table: numirrxcodes entries of BytesPerResponse bytes each,
            // starting at irrcvtab.
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("irrcvtab"), parent.IoMap.GetValue("numirrxcodes") * parent.BytesPerResponse));
        }

        /// <summary>
        /// Return the image data for the item
        /// </summary>
        /// <param name="name">Always ""</param>
        /// <returns>A hex string with the data to download</returns>
        public override string GetIoData(string name)
        {
            StringBuilder sb = new StringBuilder();
            // Encoding first puts the current response into the image before it is read back
            // below.
            Encode();
            int addr = GetAddress();
            sb.Append(String.Format("({0}) = ", addr));
            // Produces "(1006) = 7", or "(1006) = 7,0" when responses take two bytes.
            sb.Append(String.Format("{0}", parent.Image[addr++]));
            if (parent.TwoByteResponses)
                sb.Append(String.Format(",{0}", parent.Image[addr++]));
            return sb.ToString();
        }

        /// <summary>
        /// Calculate the IO map address for the configuration entry
        /// </summary>
        /// <returns>Address to store the response number</returns>
        private int GetAddress()
        {
            // One slot per code, counted from baseNumber. With irrcvtab 1000, number 3 past
            // baseNumber and two-byte responses, the address is 1000 + 3*2 = 1006.
            return parent.IoMap.GetValue("irrcvtab") + (number - baseNumber) * (parent.TwoByteResponses ? 2 : 1);
        }

        /// <summary>
        /// Generate the heading for the group
        /// </summary>
        /// <returns>Heading for the group</returns>
        public static string GetHeading()
        {
            return SR.GetString("IRReceiveCodes");
        }

        /// <summary>
        /// From base class, look in the itemList for the specific item
        /// </summary>
        /// <param name="number">Number to find and return</param>
        /// <returns>The ConfigListItem corresponding to number in the list</returns>
        public static IrRx GetItem(IrRx[] itemList, int number)
        {
            return (IrRx)GetListItem(itemList, number);
        }
    }
}
