/*
 * Builds a rectangular screen element that is edited in a property grid, stored as XML attributes,
 * painted in the designer and turned into a byte record inside a KT03 image. Encode writes a
 * fixed-size header at the caller's address. The header holds coordinates, text size, page jump,
 * system action and status. Encode then appends the bitmap bytes from kt03.BitmapToBytes and moves
 * the address past them. Decode reads the coordinates, page jump and status back into a new
 * instance. Clicks at design time or run time switch pages through Parent.SwitchPage when a page
 * other than "None" is set.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Comfort
{
    [Serializable]
    [XmlType("Messages")]
    public class DrawMessages : DrawRectangle
    {
        /// <summary>
        /// Text scale factor. The grid validator keeps it between 1 and 4. Draw multiplies the
        /// 16-pixel base font by it, and Encode stores it minus one.
        /// </summary>
        int textSize = 1;
		[SRCategory("VisualProperties")]

		[SRDisplayName("TextSize")]
		[SRDescription("_ClockSize")]
		[VisualHint.SmartPropertyGrid.SortedProperty(12)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), 1, 4)]
		[XmlAttribute]
        public int TextSize { get { return textSize; } set { textSize = value; } }

        /// <summary>
        /// Encode stores this in byte 14 as the enum value minus one, or as 255 when it is None.
        /// </summary>
        KT03.SystemActionType systemAction;
		[SRSortedCategory("ActionProperties", 2)]

		[SRDisplayName("SystemActionType")]
		[SRDescription("_SystemActionType")]
		[VisualHint.SmartPropertyGrid.SortedProperty(5)]
		[SRPropertyValueDisplayedAs(new string[] { "None", "BacklightOff", "BacklightOn", "IRReceiverOff", "IRReceiverOn", "SpeakerOff", "SpeakerOn", "ScreenOff", "ScreenOn", "AlarmHistory" })]
		[XmlAttribute]
        public KT03.SystemActionType SystemAction { get { return systemAction; } set { systemAction = value; } }

        /// <summary>
        /// The numeric value is written unchanged as byte 15 of the record, so ExternalMessage goes
        /// out as 8 and Decode casts the byte straight back.
        /// </summary>
        public enum MessagesStatus
        {
            None = 0,
			ExternalMessage = 8,
        };
		[SRSortedCategory("StatusProperties", 3)]

		[SRDisplayName("StatusType")]
		[SRDescription("_StatusType")]
		[VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[SRPropertyValueDisplayedAs(new string[] { "None", "ExternalMessage" })]
		[XmlAttribute]
        public MessagesStatus StatusType { get { return statusType; } set { statusType = value; } }

        MessagesStatus statusType;
        /// <summary>
        /// Used only with StatusType ExternalMessage. The grid filter ties it to that status and
        /// limits it to 1 to 16, and Encode writes it to byte 16 only in that case.
        /// </summary>
        int externalMessageNumber = 1;
		[SRSortedCategory("StatusProperties", 3)]

		[SRDisplayName("ExternalMessageNumber")]
		[SRDescription("_ExternalMessageNumber")]
		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[DynamicPropertyFilter("StatusType", "ExternalMessage")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), 1, 16)]
		[XmlAttribute]
        public int ExternalMessageNumber { get { return externalMessageNumber; } set { externalMessageNumber = value; } }

        /// <summary>
        /// Target page name. Empty and the literal "None" both mean no jump in OnClick and
        /// OnControlClick. Encode turns it into a number with kt03.GetPageJumpNumber.
        /// </summary>
        string pageJump = "None";
		[SRSortedCategory("PageJumpProperties", 4)]

		[SRDisplayName("JumpToPage")]
		[SRDescription("_JumpToPage")]
		[VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[XmlAttribute]
        public string PageJump { get { return pageJump; } set { pageJump = value; } }


        public DrawMessages()
            : base()
        {
        }

        public DrawMessages(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        }

        public override string ToString()
        {
			return string.Format("{0} {1}", SR.GetString("Messages"), rectangle);
        }
        
        /// <summary>
        /// Copies each field of this class onto a fresh instance. Rectangle is a struct, so the
        /// copy gets its own value. The copy and Parent are then passed to FillDrawObjectFields.
        /// </summary>
        public override DrawObject Clone()
        {
            DrawMessages drawObject = new DrawMessages();
            drawObject.rectangle = rectangle;
            drawObject.textSize = textSize;

            drawObject.systemAction = systemAction;
            drawObject.pageJump = pageJump;
            drawObject.statusType = statusType;
            drawObject.externalMessageNumber = externalMessageNumber;

            FillDrawObjectFields(drawObject, Parent);
            return drawObject;
        }

        /// <summary>
        /// Paints centred bold Arial text inside the rectangle. With TextSize 3 the font is 16 * 3
        /// = 48 pixels. The caption is assigned only when Parent.Simulation is true, and otherwise
        /// Text is left unassigned.
        /// </summary>
        public override void Draw(Graphics g)
        {
            DrawText drawText = new DrawText();
            drawText.Rectangle = rectangle;
            drawText.TextAlign = ContentAlignment.MiddleCenter;
            drawText.TextFont = new Font("Arial", 16f * textSize, FontStyle.Bold, GraphicsUnit.Pixel);
			if (Parent.Simulation) drawText.Text = "Messages";

            drawText.Draw(g);
        }

        /// <summary>
        /// Repaints and beeps on every click, then jumps only when a real page name is set and a
        /// SwitchPage handler is attached.
        /// </summary>
        public override void OnClick()
        {
            Parent.Invalidate();
            Console.Beep();
			if (!string.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null) Parent.SwitchPage(pageJump);
        }

		/// <summary>
		/// Uses the same jump rule as OnClick, without the repaint and beep.
		/// </summary>
		public override void OnControlClick()
		{
			if (!string.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null) Parent.SwitchPage(pageJump);
		}

        /// <summary>
        /// Byte 0 is the constant 7. Bytes 1-8 hold the encoded left, top, right and bottom as
        /// little-endian 16-bit values, so X 300 is written as 0x2C and then 0x01.
        /// </summary>
        public override void Encode(KT03 kt03, ref int address)
        {
            kt03.Image[address] = 7;

            Rectangle r = DrawObject.EncodeCoordinates(kt03, rectangle);
            kt03.Image[address + 1] = (byte)(r.X & 0xff);
            kt03.Image[address + 2] = (byte)(r.X >> 8);
            kt03.Image[address + 3] = (byte)(r.Y & 0xff);
            kt03.Image[address + 4] = (byte)(r.Y >> 8);
            kt03.Image[address + 5] = (byte)(r.Right & 0xff);
            kt03.Image[address + 6] = (byte)(r.Right >> 8);
            kt03.Image[address + 7] = (byte)(r.Bottom & 0xff);
            kt03.Image[address + 8] = (byte)(r.Bottom >> 8);

            // TextSize 1 to 4 becomes 0 to 3.
            kt03.Image[address + 9] = (byte)(textSize - 1);
            kt03.Image[address + 10] = 255;
            kt03.Image[address + 11] = 255;
            // The page number goes into bytes 12-13, low byte first.
            ushort pageJumpNumber = kt03.GetPageJumpNumber(pageJump);
            kt03.Image[address + 12] = (byte)(pageJumpNumber & 0xff);
            kt03.Image[address + 13] = (byte)(pageJumpNumber >> 8);

            // system action
            if (systemAction == KT03.SystemActionType.None) kt03.Image[address + 14] = 255;
            else kt03.Image[address + 14] = (byte)(systemAction - 1);

            // status type
            kt03.Image[address + 15] = (byte)statusType;

            // With ExternalMessage and number 5 this byte is 5. With None it is 255.
            if (statusType == MessagesStatus.None) kt03.Image[address + 16] = 255;
            else if (statusType == MessagesStatus.ExternalMessage) kt03.Image[address + 16] = (byte)externalMessageNumber;

            // Bytes 17-18 are fixed constants, and the bitmap data starts at byte 19.
            kt03.Image[address + 17] = 19;
            kt03.Image[address + 18] = 0;

            int o = address + 19;
            // Bitmap of this object for the area from ConstrainCoordinates. Its length decides
            // where the next record begins, so the ref parameter ends one past the last byte
            // written.
            byte[] bytes = kt03.BitmapToBytes(this, DrawObject.ConstrainCoordinates(kt03, rectangle));
            foreach (byte b in bytes)
            {
                kt03.Image[o++] = b;
            }

            address = o;
        }

        /// <summary>
        /// Reads from address + 1 onward, and byte 0 is not read, so the caller must already know
        /// the record type. Text size and system action are not taken from the record, and the
        /// instance keeps its defaults for them.
        /// </summary>
        public static DrawMessages Decode(KT03 kt03, int address)
        {
            DrawMessages drawMessages = new DrawMessages();
            int x = kt03.Image[address + 1] + (kt03.Image[address + 2] << 8);
            int y = kt03.Image[address + 3] + (kt03.Image[address + 4] << 8);
            int right = kt03.Image[address + 5] + (kt03.Image[address + 6] << 8);
            int bottom = kt03.Image[address + 7] + (kt03.Image[address + 8] << 8);
            // Right and Bottom are exclusive, as Encode writes them: x 10 and right 20 give width
            // 10.
            drawMessages.Rectangle = DrawObject.DecodeCoordinates(kt03, new Rectangle(x, y, right - x, bottom - y));

            // 0xFFFF means no jump and leaves PageJump at "None". Otherwise a special page number
            // maps to its localized name prefixed with "*", and any other number n becomes
            // "Page{n+1}", so 0 decodes to "Page1".
            int pageJumpNumber = kt03.Image[address + 12] + (kt03.Image[address + 13] << 8);
            if (pageJumpNumber != 0xffff)
            {
                string pageJump = null;
                for (int p = 0; p < KT03.SpecialPages.Length; p++)
                {
                    if (pageJumpNumber == KT03.SpecialPageNumbers[p])
                    {
                        pageJump = "*" + SR.GetString(KT03.SpecialPages[p]);
                        break;
                    }
                }
                if (pageJump == null) pageJump = string.Format("Page{0}", pageJumpNumber + 1);
                drawMessages.PageJump = pageJump;
            }

            // The byte is cast straight to MessagesStatus. The external message number is read
            // only when the status is ExternalMessage, and otherwise the field keeps its default
            // of 1.
            drawMessages.statusType = (MessagesStatus)kt03.Image[address + 15];
            if (drawMessages.statusType == MessagesStatus.ExternalMessage) drawMessages.externalMessageNumber = kt03.Image[address + 16];

            return drawMessages;
        }
    }
}
