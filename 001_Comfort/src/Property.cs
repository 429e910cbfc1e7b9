/*
 * Defines configuration list items, a property grid editor and a drawing tool. VacationProgram and
 * RoomResponse are numbered items that write themselves as CCL text and encode or decode
 * fixed-size records in the parent Configuration's Image. The record address comes from an IoMap
 * base, the item number and whether responses take one or two bytes. UcmZWave keeps its own
 * 4000-byte image, with a short header and counter blocks handled by UcmZWaveCounter.
 * GroupAddressEditor gives the grid a drop-down edit style, and ToolLine creates and stretches a
 * line on the drawing area with the mouse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml;
using System.Xml.Serialization;

namespace Comfort
{
    /// <summary>
    /// The record at GetAddress holds BCD hours, BCD minutes, BCD duration, two bytes of 255, then
    /// the ON and OFF response numbers. Each response number is one or two bytes, so the record is
    /// 7 or 9 bytes.
    /// </summary>
    [Serializable]
    public class VacationProgram : ConfigListItem
    {
        /// <summary>
        /// Hidden from the grid but still written to XML. GetAddress uses it as the record index.
        /// </summary>
        [Browsable(false)]
        [XmlAttribute]
        public override int Number { get { return number; } set { number = value; } }

		[SRCategory("VacationProgramProperties")]

		[SRDisplayName("Name")]
		[SRDescription("_VacationProgramName")]
		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[XmlAttribute]
        public override string Name { get { return name; } set { name = value; } }

		/// <summary>
		/// The grid keeps Hours between 0 and 23, and Encode stores it as one BCD byte. Duration
		/// below follows the same rule.
		/// </summary>
		[SRCategory("VacationProgramProperties")]

		[SRDisplayName("Hours")]
		[SRDescription("_VacationHours")]
		[VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), 0, 23)]
		[XmlAttribute]
        public int Hours { get { return hours; } set { hours = value; } }

		[SRCategory("VacationProgramProperties")]

		[SRDisplayName("Duration")]
		[SRDescription("_VacationProgramDuration")]
		[VisualHint.SmartPropertyGrid.SortedProperty(4)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), 0, 23)]
		[XmlAttribute]
        public int Duration { get { return duration; } set { duration = value; } }

		/// <summary>
		/// A null field is shown and returned as the sentinel "NullResponse", and assigning that
		/// sentinel sets the field back to null. The grid and ToCCL therefore see a name, while XML
		/// output and the Specified flag see null. OffResponseName works the same way.
		/// </summary>
		[SRCategory("VacationProgramProperties")]

		[SRListName("OnResponse")]
		[SRDisplayName("OnResponseName")]
		[SRDescription("_VacationProgramOnResponseName")]
		[VisualHint.SmartPropertyGrid.SortedProperty(5)]
		[VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
		[Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
		[XmlAttribute]
        public string OnResponseName { get { if (onResponseName == null) return "NullResponse"; else return onResponseName; } set { if (value == "NullResponse") onResponseName = null; else onResponseName = value; } }

		[SRCategory("VacationProgramProperties")]

		[SRListName("OffResponse")]
		[SRDisplayName("OffResponseName")]
		[SRDescription("_VacationProgramOffResponseName")]
		[VisualHint.SmartPropertyGrid.SortedProperty(6)]
		[VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
		[Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
		[XmlAttribute]
        public string OffResponseName { get { if (offResponseName == null) return "NullResponse"; else return offResponseName; } set { if (value == "NullResponse") offResponseName = null; else offResponseName = value; } }

        /// <summary>
        /// XmlSerializer writes the OnResponseName attribute only when this flag is true, so a
        /// missing response leaves no attribute. The empty setter throws away assigned values.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool OnResponseNameSpecified { get { return onResponseName != null; } set {} }

        [Browsable(false)]
        [XmlIgnore]
        public bool OffResponseNameSpecified { get { return offResponseName != null; } set {} }

        int hours = 0;
        int duration = 0;
        string onResponseName = null;
        string offResponseName = null;
        /// <summary>
        /// A single generator shared by every instance, used only for the minutes byte in Encode.
        /// </summary>
        static Random random = new Random();

        /// <summary>
        /// baseNumber 1 makes Number 1 address the first record in GetAddress. The other
        /// constructor sets the same base.
        /// </summary>
        public VacationProgram()
        {
            baseNumber = 1;
        }

        public VacationProgram(Configuration parent, string name)
            : base(parent, name)
        {
            baseNumber = 1;
        }

        public static string GetHeading()
        {
            return SR.GetString("VacationPrograms");
        }

        /// <summary>
        /// With name Away, Hours 8, Duration 2 and only an ON response R, the result is
        /// "VacationProgram=Away, Hours=8, Duration=2, OnResponse=R" followed by a newline.
        /// </summary>
        public override string ToCCL()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(string.Format("VacationProgram={0}, Hours={1}, Duration={2}", name, hours, duration));
            if (OnResponseName != "NullResponse") builder.Append(string.Format(", OnResponse={0}", onResponseName));
            if (OffResponseName != "NullResponse") builder.Append(string.Format(", OffResponse={0}", offResponseName));
            builder.AppendLine();

            return builder.ToString();
        }

        /// <summary>
        /// Hours 15 packs to (1 &lt;&lt; 4) + 5 = 0x15. This BCD form holds values up to 99 in one
        /// byte.
        /// </summary>
        public override void Encode()
        {
            int address = GetAddress();
            parent.Image[address] = (byte)(((hours / 10) << 4) + (hours % 10));
            // Random.Next excludes its upper bound, so minutes fall between 0 and 58 and are
            // chosen again on every Encode call.
            int minutes = random.Next(0, 59);
            parent.Image[address + 1] = (byte)(((minutes / 10) << 4) + (minutes % 10));
            parent.Image[address + 2] = (byte)(((duration / 10) << 4) + (duration % 10));
            parent.Image[address + 3] = 255; // Summer string
            parent.Image[address + 4] = 255; // Winter string
            // StoreResponseNumber returns the address just past the stored number, one or two
            // bytes on, so the OFF response lands directly after the ON response.
            address = parent.StoreResponseNumber(address + 5, GetListItemNumber(parent.Responses, OnResponseName));
            parent.StoreResponseNumber(address, GetListItemNumber(parent.Responses, OffResponseName));
        }

        /// <summary>
        /// Reads back hours, duration and both responses, skipping the minutes byte and the two
        /// fixed bytes. Responses start at address + 5, as in Encode.
        /// </summary>
        public override void Decode()
        {
            int address = GetAddress();
            // 0x15 unpacks to 1 * 10 + 5 = 15.
            hours = (parent.Image[address] >> 4) * 10 + (parent.Image[address] & 0x0f);
            duration = (parent.Image[address + 2] >> 4) * 10 + (parent.Image[address + 2] & 0x0f);
            int responseNumber;
            address = parent.GetResponseNumber(address + 5, out responseNumber);
            onResponseName = GetListItemName(parent.Responses, responseNumber);
            parent.GetResponseNumber(address, out responseNumber);
            offResponseName = GetListItemName(parent.Responses, responseNumber);
        }

        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            // Covers VacationCount records of 7 or 9 bytes each, starting at VacationAddr.
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("VacationAddr"), parent.IoMap.GetValue("VacationCount") * (5 + (parent.TwoByteResponses ? 4 : 2))));  // Hours, Minutes, Duration, Summer, Winter, ON response, OFF response (2 bytes each if 2 byte responses)
        }

        /// <summary>
        /// Encodes first so the dump shows the current property values. It then prints "(address) =
        /// " followed by the 7 or 9 record bytes in decimal, separated by commas.
        /// </summary>
        public override string GetIoData(string name)
        {
            StringBuilder builder = new StringBuilder();

            Encode();
            int address = GetAddress();
            builder.Append(string.Format("({0}) = ", address));
            int length;
            if (parent.TwoByteResponses) length = 9; else length = 7;
            for (int i = 0; i < length; ++i)
            {
                if (i > 0) builder.Append(",");
                builder.Append(string.Format("{0}", parent.Image[address++]));
            }

            return builder.ToString();
        }

        /// <summary>
        /// With two-byte responses and Number 3, the address is VacationAddr + (3 - 1) * 9, which
        /// is VacationAddr + 18.
        /// </summary>
        int GetAddress()
        {
            return parent.IoMap.GetValue("VacationAddr") + (number - baseNumber) * (5 + (parent.TwoByteResponses ? 4 : 2));
        }

        public static VacationProgram GetItem(VacationProgram[] itemList, int number)
        {
            return (VacationProgram)GetListItem(itemList, number);
        }
    }

    #region configfwnew.cs
    /// <summary>
    /// Of the header at the start of Image, bytes 0-6 are read back and only byte 5 is written. The
    /// counter blocks are handled by the static UcmZWaveCounter methods.
    /// </summary>
    [Serializable]
    public class UcmZWave : UCM
    {
        private string homeID;
		[SRSortedCategory("UcmZWaveProperties", 2)]
		[SRDisplayName("HomeID")]
		[SRDescription("_ZWaveHomeID")]
		[VisualHint.SmartPropertyGrid.SortedProperty(10)]
		[ReadOnly(true)]
		[XmlAttribute]
        public string HomeID
        {
            get { return homeID; }
            set { homeID = value; }
        }

        private int nodeID;
		[SRSortedCategory("UcmZWaveProperties", 2)]
		[SRDisplayName("NodeID")]
		[SRDescription("_ZWaveNodeID")]
		[VisualHint.SmartPropertyGrid.SortedProperty(11)]
		[ReadOnly(true)]
		[XmlAttribute]
        public int NodeID
        {
            get { return nodeID; }
            set { nodeID = value; }
        }

        private int pollTime;
		[SRSortedCategory("UcmZWaveProperties", 2)]
		[SRDisplayName("PollTime")]
		[SRDescription("_ZWavePollTime")]
		[VisualHint.SmartPropertyGrid.SortedProperty(12)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), 0, 255)]
		[XmlAttribute]
        public int PollTime
        {
            get { return pollTime; }
            set { pollTime = value; }
        }

        /// <summary>
        /// Runtime values: NonSerialized and XmlIgnore keep Status and InitialReadDone out of both
        /// binary and XML serialization.
        /// </summary>
        [NonSerialized]
        private int status;
		[Browsable(false)]
        [XmlIgnore]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        [NonSerialized]
        private bool initialReadDone = false;
        [Browsable(false)]
        [XmlIgnore]
        public bool InitialReadDone
        {
            get { return initialReadDone; }
            set { initialReadDone = value; }
        }

        /// <summary>
        /// One counter per device ID from 1 to 232. This array has no XmlIgnore, so as a public
        /// field it is written to XML, while Image is not.
        /// </summary>
        public UcmZWaveCounter[] UcmZWaveCounters = new UcmZWaveCounter[232];
        [XmlIgnore]
        public byte[] Image = new byte[4000];

        /// <summary>
        /// Recreates both arrays and fills every counter slot, numbering DeviceID from 1, so no
        /// element is null after construction.
        /// </summary>
        public UcmZWave()
        {
            Image = new byte[4000];
            UcmZWaveCounters = new UcmZWaveCounter[232];
            for (int i = 0; i < UcmZWaveCounters.Length; ++i)
            {
                UcmZWaveCounters[i] = new UcmZWaveCounter();
                UcmZWaveCounters[i].DeviceID = i + 1;
            }
        }

        public UcmZWave Clone()
        {
            // Util.Clone makes the copy, and the result is cast back to UcmZWave.
            UcmZWave clone = (UcmZWave)Util.Clone(this);
            return clone;
        }

        public List<IoMapRange> GetReadIoMapRange(List<Type> types)
        {
            List<IoMapRange> rangeList = new List<IoMapRange>();

            // Bytes 0-6 hold the home ID, node ID, poll time and status, in the same positions
            // Decode reads.
            rangeList.Add(new IoMapRange(0, 7));
            UcmZWaveCounter.GetReadIoMapRange(rangeList);

            return rangeList;
        }

        public List<IoMapRange> GetWriteIoMapRange(List<Type> types)
        {
            List<IoMapRange> rangeList = new List<IoMapRange>();

            // Only the poll time byte at offset 5 is writable in the header.
            rangeList.Add(new IoMapRange(5, 1));
            UcmZWaveCounter.GetWriteIoMapRange(rangeList);

            return rangeList;
        }

        /// <summary>
        /// Fills the whole image with 255 first, so any byte not set here or by
        /// UcmZWaveCounter.Encode reads as 255. The grid limits PollTime to 0 to 255, so the byte
        /// cast keeps its value.
        /// </summary>
        public override void Encode()
        {
            for (int i = 0; i < Image.Length; ++i)
            {
                Image[i] = 255;
            }

            Image[5] = (byte)pollTime;
            UcmZWaveCounter.Encode(this);
        }

        public override void Decode()
        {
            // Formats four bytes as two-digit uppercase hex joined by commas: 1, 171, 0 and 255
            // give "01,AB,00,FF".
            HomeID = string.Format("{0:X2},{1:X2},{2:X2},{3:X2}", Image[0], Image[1], Image[2], Image[3]);
            NodeID = Image[4];
            PollTime = Image[5];
            status = Image[6];
            UcmZWaveCounter.Decode(this);
        }
    }
    #endregion

    #region configswitchsupport.cs
    /// <summary>
    /// The record holds four response numbers, one for each Function1 to Function4 slot, and each
    /// number is one or two bytes wide.
    /// </summary>
    [Serializable]
    public class RoomResponse : ConfigListItem
    {
        /// <summary>
        /// Slots 0-3 back Function1ResponseName through Function4ResponseName, and a null slot
        /// means no response.
        /// </summary>
        string[] functionResponseName = new string[4];

        [XmlAttribute]
		[SRDisplayName("Number")]
		[SRListName("NumberShort")]
		[SRDescription("_RoomResponseNumber")]
		[ReadOnly(true)]
		[VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[SRCategory("RoomResponseProperties")]
        public override int Number { get { return number; } set { number = value; } }

		[SRDisplayName("Name")]
		[SRDescription("_RoomResponseName")]
		[SRCategory("RoomResponseProperties")]
		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorName))]
		[XmlAttribute]
        public override string Name { get { return name; } set { name = value; } }

		[SRListName("Function1")]
		[SRCategory("RoomResponseProperties")]
		[SRDisplayName("Function1ResponseName")]
		[SRDescription("_FunctionResponseName")]
		[VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
		[Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
		[XmlAttribute]
        public string Function1ResponseName { get { if (functionResponseName[0] == null) return "NullResponse"; else return functionResponseName[0]; } set { if (value == "NullResponse") functionResponseName[0] = null; else functionResponseName[0] = value; } }

		[SRCategory("RoomResponseProperties")]
		[SRListName("Function2")]
		[SRDisplayName("Function2ResponseName")]
		[SRDescription("_FunctionResponseName")]
		[VisualHint.SmartPropertyGrid.SortedProperty(4)]
		[VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
		[Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
		[XmlAttribute]
        public string Function2ResponseName { get { if (functionResponseName[1] == null) return "NullResponse"; else return functionResponseName[1]; } set { if (value == "NullResponse") functionResponseName[1] = null; else functionResponseName[1] = value; } }

		[SRCategory("RoomResponseProperties")]
		[SRListName("Function3")]
		[SRDisplayName("Function3ResponseName")]
		[SRDescription("_FunctionResponseName")]
		[VisualHint.SmartPropertyGrid.SortedProperty(5)]
		[VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
		[Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
		[XmlAttribute]
        public string Function3ResponseName { get { if (functionResponseName[2] == null) return "NullResponse"; else return functionResponseName[2]; } set { if (value == "NullResponse") functionResponseName[2] = null; else functionResponseName[2] = value; } }

		[SRCategory("RoomResponseProperties")]
		[SRListName("Function4")]
		[SRDisplayName("Function4ResponseName")]
		[SRDescription("_FunctionResponseName")]
		[VisualHint.SmartPropertyGrid.SortedProperty(6)]
		[VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
		[Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
		[XmlAttribute]
        public string Function4ResponseName { get { if (functionResponseName[3] == null) return "NullResponse"; else return functionResponseName[3]; } set { if (value == "NullResponse") functionResponseName[3] = null; else functionResponseName[3] = value; } }


        [Browsable(false)]
        [XmlIgnore]
        public bool Function1ResponseNameSpecified { get { return functionResponseName[0] != null; } set {} }

        [Browsable(false)]
        [XmlIgnore]
        public bool Function2ResponseNameSpecified { get { return functionResponseName[1] != null; } set {} }

        [Browsable(false)]
        [XmlIgnore]
        public bool Function3ResponseNameSpecified { get { return functionResponseName[2] != null; } set {} }

        [Browsable(false)]
        [XmlIgnore]
        public bool Function4ResponseNameSpecified { get { return functionResponseName[3] != null; } set {} }

        public RoomResponse()
        {
            baseNumber = 1;
            mayBeReferenced = true;
        }

        public RoomResponse(Configuration parent, string name)
            : base(parent, name)
        {
            baseNumber = 1;
            mayBeReferenced = true;
        }

        /// <summary>
        /// The property names say Function, but the CCL keys are Key1Response to Key4Response.
        /// Slots without a response are left out.
        /// </summary>
        public override string ToCCL()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(string.Format("RoomResponse={0}, Number={1}", name, number));
            if (Function1ResponseName != "NullResponse") builder.Append(string.Format(", Key1Response={0}", Function1ResponseName));
            if (Function2ResponseName != "NullResponse") builder.Append(string.Format(", Key2Response={0}", Function2ResponseName));
            if (Function3ResponseName != "NullResponse") builder.Append(string.Format(", Key3Response={0}", Function3ResponseName));
            if (Function4ResponseName != "NullResponse") builder.Append(string.Format(", Key4Response={0}", Function4ResponseName));
            builder.AppendLine();

            return builder.ToString();
        }

        /// <summary>
        /// Null slots are encoded as the NullResponse list item, so all four positions are written.
        /// The address therefore advances by the same stride GetAddress uses.
        /// </summary>
        public override void Encode()
        {
            int address = GetAddress();
            for (int i = 0; i < 4; ++i)
            {
                string responseName = functionResponseName[i];
                if (responseName == null) responseName = "NullResponse";
                address = parent.StoreResponseNumber(address, GetListItemNumber(parent.Responses, responseName));
            }
        }

        /// <summary>
        /// Reads the four response numbers in slot order, letting GetResponseNumber advance the
        /// address by one or two bytes each time.
        /// </summary>
        public override void Decode()
        {
            int address = GetAddress();
            int responseNumber;
            for (int i = 0; i < 4; ++i)
            {
                address = parent.GetResponseNumber(address, out responseNumber);
                functionResponseName[i] = GetListItemName(parent.Responses, responseNumber);
            }
        }

        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            // Covers twelve records at the stride GetAddress uses: 48 bytes with one-byte
            // responses, or 96 with two-byte responses.
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("roomirtab"), 4 * 12 * (parent.TwoByteResponses ? 2 : 1)));
        }

        /// <summary>
        /// Encodes first, then prints each slot as one decimal byte, or as two comma-separated
        /// bytes when responses are two bytes wide.
        /// </summary>
        public override string GetIoData(string name)
        {
            StringBuilder builder = new StringBuilder();

            Encode();
            int address = GetAddress();
            builder.Append(string.Format("({0}) = ", address));
            for (int i = 0; i < 4; ++i)
            {
                if (i > 0) builder.Append(",");
                builder.Append(string.Format("{0}", parent.Image[address++]));
                if (parent.TwoByteResponses) builder.Append(string.Format(",{0}", parent.Image[address++]));
            }

            return builder.ToString();
        }

        int GetAddress()
        {
            // With Number 2 and two-byte responses, the address is roomirtab + (2 - 1) * 8.
            return parent.IoMap.GetValue("roomirtab") + (number - baseNumber) * (4 * (parent.TwoByteResponses ? 2 : 1));
        }

        public static RoomResponse GetItem(RoomResponse[] itemList, int number)
        {
            return (RoomResponse)GetListItem(itemList, number);
        }

        public static string GetHeading()
        {
            return SR.GetString("RoomResponses");
        }
    }
    #endregion

    #region configmrv.cs
    /// <summary>
    /// EditValue returns the incoming value unchanged. GetEditStyle requests a drop-down whenever
    /// the context has an instance, and otherwise defers to the base class.
    /// </summary>
    class GroupAddressEditor : UITypeEditor
    {
        public GroupAddressEditor()
            : base()
        {
        }
        
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
            }

            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            return base.GetEditStyle(context);
        }
    }
    #endregion

    #region DrawTools.cs
    class ToolLine : ToolObject
    {
        public ToolLine(DrawArea drawArea)
            : base(drawArea)
        {
            // The Cursor(Type, string) constructor loads the embedded resource
            // "DrawTools.Line.cur" from this type's assembly.
            Cursor = new Cursor(GetType(), "DrawTools.Line.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Screen coordinates are divided by ScaleScreen with integer division, so X 251 at
            // scale 2 gives 125. The end point is one unit further on each axis, so the new line
            // starts with non-zero length.
            ToolObject.AddNewObject(drawArea, new DrawLine(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen, e.X / drawArea.ScaleScreen + 1, e.Y / drawArea.ScaleScreen + 1));
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button == MouseButtons.Left)
            {
                Point point = new Point(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen);
                // While the left button is held, drags handle 2 of the object at GraphicsList[0]
                // to the scaled pointer position, then repaints.
                drawArea.GraphicsList[0].MoveHandleTo(point, 2);
                drawArea.Refresh();
            }
        }
    }
    #endregion
}
