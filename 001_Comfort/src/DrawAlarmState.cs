/*
 * Shows a panel whose text and image change with one of four alarm states, and writes it to and
 * reads it from a KT03 byte image. The texts and images arrays each hold four entries, read by the
 * integer value of alarmState; Draw picks the text (only if TextStatusIndication is on) and the
 * image from that index. UpdateStatus sets alarmState from the configuration, but only in
 * simulation. Encode writes a 27-byte header and then one bitmap per state, setting alarmState
 * before each one. It leaves alarmState at Alarm. Decode reads the header and the four bitmap
 * offsets back into a new object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// The draw state image update object base.
    /// </summary>
    [Serializable]
    [XmlType("SecurityState")]
    public class DrawAlarmState : DrawPanel
    {
        /// <summary>
        /// One text per state, in the order idle, trouble, alert, alarm, as the properties below
        /// map them. Draw reads this array with (int)alarmState, so the Idle value of AlarmState
        /// must be 0, Trouble 1, Alert 2 and Alarm 3 for the right text to show.
        /// </summary>
        private TextElement[] texts = new TextElement[4];
        /// <summary>
        /// Whether the alarm state is also indicated by text.
        /// </summary>
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SRDisplayName("TextStatusIndication")]
        [SRDescriptionAttribute("_TextStatusIndication")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [SortedPropertyAttribute(21)]
        [XmlAttribute]
        public bool TextStatusIndication
        {
            get { return textStatusIndication; }
            set { textStatusIndication = value; }
        }
        /// <summary>
        /// Defaults to false, so no state text is drawn until it is turned on. The
        /// DynamicPropertyFilter attributes on the text properties use this value to show or hide
        /// them in the grid.
        /// </summary>
        private bool textStatusIndication;
        /// <summary>
        /// The text when no alarm is present.
        /// </summary>
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SRDisplayName("IdleText")]
        [SRDescriptionAttribute("_IdleText")]
        [ShowChildPropertiesAttribute(true)]
        [DynamicPropertyFilter("TextStatusIndication", "True")]
        [SortedPropertyAttribute(22)]
        public TextElement IdleText
        {
            get { return texts[0]; }
            set { texts[0] = value; }
        }
        /// <summary>
        /// The text when trouble is present.
        /// </summary>
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SRDisplayName("TroubleText")]
        [SRDescriptionAttribute("_TroubleText")]
        [ShowChildPropertiesAttribute(true)]
        [DynamicPropertyFilter("TextStatusIndication", "True")]
        [SortedPropertyAttribute(23)]
        public TextElement TroubleText
        {
            get { return texts[1]; }
            set { texts[1] = value; }
        }
        /// <summary>
        /// The text when alert is present.
        /// </summary>
        [ShowChildPropertiesAttribute(true)]
        [SortedPropertyAttribute(24)]
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SRDisplayName("AlertText")]
        [SRDescriptionAttribute("_AlertText")]
        [DynamicPropertyFilter("TextStatusIndication", "True")]
        public TextElement AlertText
        {
            get { return texts[2]; }
            set { texts[2] = value; }
        }
        /// <summary>
        /// The text when alarm is present.
        /// </summary>
        [SortedPropertyAttribute(25)]
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SRDisplayName("AlarmText")]
        [SRDescriptionAttribute("_AlarmText")]
        [ShowChildPropertiesAttribute(true)]
        [DynamicPropertyFilter("TextStatusIndication", "True")]
        public TextElement AlarmText
        {
            get { return texts[3]; }
            set { texts[3] = value; }
        }
        /// <summary>
        /// Draw copies this alignment into the chosen TextElement each time it draws, so it
        /// overrides any alignment set on the element itself.
        /// </summary>
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// The text alignment within the image panel.
        /// </summary>
        [SRDescriptionAttribute("_TextAlignment")]
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SRDisplayName("TextAlignment")]
        [XmlAttribute]
        [Editor(typeof(ContentAlignmentEditor), typeof(UITypeEditor))]
        [DynamicPropertyFilter("TextStatusIndication", "True")]
        [SortedPropertyAttribute(29)]
        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }
        /// <summary>
        /// One image per state, in the same idle, trouble, alert, alarm order as texts, and also
        /// read with (int)alarmState.
        /// </summary>
        private ImageObject[] images = new ImageObject[4];
        /// <summary>
        /// The image when no alarm it present.
        /// </summary>
        [SortedPropertyAttribute(30)]
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SRDisplayName("IdleImage")]
        [SRDescriptionAttribute("_IdleImage")]
        [Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
        public ImageObject IdleImage
        {
            get { return images[0]; }
            set { images[0] = value; }
        }
        /// <summary>
        /// The image when trouble it present.
        /// </summary>
        [Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
        [SortedPropertyAttribute(31)]
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SRDisplayName("TroubleImage")]
        [SRDescriptionAttribute("_TroubleImage")]
        public ImageObject TroubleImage
        {
            get { return images[1]; }
            set { images[1] = value; }
        }
        /// <summary>
        /// The image when alert it present.
        /// </summary>
        [SRDisplayName("AlertImage")]
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SortedPropertyAttribute(32)]
        [SRDescriptionAttribute("_AlertImage")]
        [Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
        public ImageObject AlertImage
        {
            get { return images[2]; }
            set { images[2] = value; }
        }
        /// <summary>
        /// The image when alarm it present.
        /// </summary>
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [SortedPropertyAttribute(33)]
        [SRDisplayName("AlarmImage")]
        [SRDescriptionAttribute("_AlarmImage")]
        [Editor(typeof(ImageSelectionEditor), typeof(UITypeEditor))]
        public ImageObject AlarmImage
        {
            get { return images[3]; }
            set { images[3] = value; }
        }
        private ContentAlignment imageAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// The image alignment within the image panel.
        /// </summary>
        [SRSortedCategoryAttribute("VisualProperties", 1)]
        [XmlAttribute]
        [SRDescriptionAttribute("_ImageAlignment")]
        [SortedPropertyAttribute(35)]
        [SRDisplayName("ImageAlignment")]
        [Editor(typeof(ContentAlignmentEditor), typeof(UITypeEditor))]
        public ContentAlignment ImageAlign
        {
            get { return imageAlign; }
            set { imageAlign = value; }
        }
        /// <summary>
        /// Encode does not store the enum value as it is. None becomes 0xFF, and any other action
        /// is stored one lower. Decode adds the one back.
        /// </summary>
        private KT03.SystemActionType systemAction;
        /// <summary>
        /// The system action performed when the button is pressed.
        /// </summary>
        [SRDisplayName("SystemActionType")]
        [XmlAttribute]
        [SRSortedCategoryAttribute("ActionProperties", 2)]
        [SRDescriptionAttribute("_SystemActionType")]
        [SRPropertyValueDisplayedAs("None", "BacklightOff", "BacklightOn", "IRReceiverOff", "IRReceiverOn", "SpeakerOff", "SpeakerOn", "ScreenOff", "ScreenOn", "AlarmHistory")]
        [SortedPropertyAttribute(5)]
        public KT03.SystemActionType SystemAction
        {
            get { return systemAction; }
            set { systemAction = value; }
        }
        /// <summary>
        /// The string "None", or an empty value, means no jump. OnClick and Encode look at it.
        /// Encode turns the name into a page number through GetPageJumpNumber.
        /// </summary>
        private string pageJump = "None";
        /// <summary>
        /// The new page to move to when the button is pressed.
        /// </summary>
        [SRDescriptionAttribute("_JumpToPage")]
        [XmlAttribute]
        [SRDisplayName("JumpToPage")]
        [SRSortedCategoryAttribute("PageJumpProperties", 4)]
        [PropertyFeel("list")]
        [SortedPropertyAttribute(1)]
        public string PageJump
        {
            get { return pageJump; }
            set { pageJump = value; }
        }
        /// <summary>
        /// Not saved by either serializer. It is runtime state only: UpdateStatus, Encode and the
        /// property setter all overwrite it.
        /// </summary>
        [NonSerialized()]
        private AlarmType.AlarmState alarmState;
        /// <summary>
        /// The alarm state.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public AlarmType.AlarmState AlarmState
        {
            get { return alarmState; }
            set { alarmState = value; }
        }
        /// <summary>
        /// Both constructors fill every text and image slot. Draw and Clone use the elements
        /// without null checks, so each slot must hold an object.
        /// </summary>
        public DrawAlarmState() :
            base()
        {
            for (int i = 0; i < this.texts.Length; i++) {
                this.texts[i] = new TextElement();
            }
            for (int i = 0; i < this.images.Length; i++) {
                this.images[i] = new ImageObject();
            }
        }
        public DrawAlarmState(int x, int y, int width, int height) :
            base(x, y, width, height)
        {
            for (int i = 0; i < this.texts.Length; i++) {
                this.texts[i] = new TextElement();
            }
            for (int i = 0; i < this.images.Length; i++) {
                this.images[i] = new ImageObject();
            }
        }
        /// <summary>
        /// Generate a string for this object
        /// </summary>
        /// <returns>A string description of the object</returns>
        public override string ToString()
        {
            return String.Format("{0} {1}", SR.GetString("AlarmState"), rectangle);
        }

        /// <summary>
        /// Make a copy of the object.
        /// </summary>
        /// <returns>The new copy of object.</returns>
        public override DrawObject Clone()
        {
            // Copies the fields of this class one by one. The border is cloned, and then its
            // Parent is set to the copy so it does not point back at this object. The remaining
            // DrawObject fields are filled through FillDrawObjectFields, which is given this
            // object's Parent.
            DrawAlarmState newObject = new DrawAlarmState();
            newObject.rectangle = this.rectangle;
            newObject.border = this.border.Clone();
            newObject.textStatusIndication = this.textStatusIndication;
            newObject.textAlign = this.textAlign;
            newObject.imageAlign = this.imageAlign;
            newObject.systemAction = this.systemAction;
            newObject.pageJump = this.pageJump;
            newObject.alarmState = this.alarmState;
            // The texts are copied, as they are edited in place; the images are shared, as the
            // image editor replaces an ImageObject rather than changing it.
            newObject.texts = new TextElement[4];
            newObject.texts[0] = this.texts[0].Clone();
            newObject.texts[1] = this.texts[1].Clone();
            newObject.texts[2] = this.texts[2].Clone();
            newObject.texts[3] = this.texts[3].Clone();
            newObject.images = new ImageObject[4];
            newObject.images[0] = this.images[0];
            newObject.images[1] = this.images[1];
            newObject.images[2] = this.images[2];
            newObject.images[3] = this.images[3];
            newObject.border.Parent = newObject;
            FillDrawObjectFields(newObject, Parent);
            return newObject;
        }
        /// <summary>
        /// Draw the image object.
        /// </summary>
        public override void Draw(Graphics g)
        {
            // The base panel is painted first, then the text, then the image. Where they overlap,
            // the image covers the text.
            base.Draw(g);
            if (textStatusIndication) {
                TextElement text = texts[(int)alarmState];
                // The text element has no position of its own here. It is given the panel's
                // rectangle and alignment before every draw.
                text.Rectangle = rectangle;
                text.TextAlign = textAlign;
                text.Draw(g);
            }
            ImageObject imageObject = images[(int)alarmState];
            // With no image set for the current state, drawing stops after the text.
            Image img = imageObject.Image;
            if (img == null)
                return;
            // Scales by Percent with integer arithmetic. For example, a 200x100 image at 50
            // percent becomes 100x50. Math.Max keeps each side at least 1 pixel, so a 50-pixel
            // side at 1 percent, which would be 0, becomes 1.
            if (imageObject.Resizeable)
                img = new Bitmap(img, Math.Max(1, img.Width * imageObject.Percent / 100), Math.Max(1, img.Height * imageObject.Percent / 100));
            Point point = DrawArea.GetAlignment(g, imageAlign, rectangle, img, 6);	// Mode 6 will not stretch and not skew
            g.DrawImage(img, point);
            // Only the scaled bitmap made above is disposed. The original Image belongs to the
            // ImageObject and is used again on the next draw.
            if (img != imageObject.Image)
                img.Dispose();
        }
        /// <summary>
        /// Event when left mouse button is clicked.
        /// </summary>
        public override void OnClick()
        {
            // The panel is redrawn and a beep sounds on every click. A page jump follows only when
            // a page is named and the parent has a SwitchPage handler.
            Parent.Invalidate();
			System.Console.Beep();
            if (!string.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null)
                Parent.SwitchPage.Invoke(pageJump);
        }
        public override void UpdateStatus()
        {
            // Outside simulation, alarmState keeps whatever value it last had, for example Alarm
            // after an Encode.
            if (Parent.Simulation)
                alarmState = Parent.Configuration.AlarmState;
        }
        /// <summary>
        /// Layout written at address: byte 0 is the kind, and bytes 1 to 8 are left, top, right and
        /// bottom as little-endian 16-bit values after EncodeCoordinates. Byte 9 is the line style.
        /// Bytes 12 and 13 are the jump page and byte 14 the system action. Bytes 19 to 26 hold
        /// four 16-bit offsets, counted from address, to the idle, trouble, alert and alarm
        /// bitmaps. The bitmaps follow from address + 27. On return, address points just past the
        /// last bitmap byte.
        /// </summary>
        public override void Encode(KT03 kt03, ref int address)
        {
            kt03.Image[address] = (byte)KT03.TextKind.Security;
            Rectangle r = EncodeCoordinates(kt03, rectangle);
            // Each coordinate is split into a low byte and a high byte. Only values below 65536
            // survive the round trip through Decode.
            kt03.Image[address + 1] = (byte)(r.X & 0xFF);
            kt03.Image[address + 2] = (byte)(r.X >> 8);
            kt03.Image[address + 3] = (byte)(r.Y & 0xFF);
            kt03.Image[address + 4] = (byte)(r.Y >> 8);
            kt03.Image[address + 5] = (byte)(r.Right & 0xFF);
            kt03.Image[address + 6] = (byte)(r.Right >> 8);
            kt03.Image[address + 7] = (byte)(r.Bottom & 0xFF);
            kt03.Image[address + 8] = (byte)(r.Bottom >> 8);
            kt03.Image[address + 9] = 0x00;         //Software.Line.Normal
            kt03.Image[address + 10] = 0xFF;
            kt03.Image[address + 11] = 0xFF;
            ushort jumpPageNumber = kt03.GetPageJumpNumber(pageJump);
            kt03.Image[address + 12] = (byte)(jumpPageNumber & 0xFF);
            kt03.Image[address + 13] = (byte)(jumpPageNumber >> 8);
            // For example, an action whose enum value is 3 is stored as 2, and None is stored as
            // 0xFF. Decode reads 0xFF as 255 + 1 = 256, and only applies values that are defined
            // in the enum.
            if (systemAction == KT03.SystemActionType.None)
                kt03.Image[address + 14] = 0xFF;
            else
                kt03.Image[address + 14] = (byte)(systemAction - 1);
            kt03.Image[address + 15] = 0xFF;
            kt03.Image[address + 16] = 0xFF;
            kt03.Image[address + 17] = 0xFF;
            kt03.Image[address + 18] = 0xFF;
            // The first bitmap starts right after the offset table, so the idle offset written
            // here is always 27.
            int currAddress = address + 27;
            int imageAddresses = currAddress - address;
            kt03.Image[address + 19] = (byte)(imageAddresses & 0xff);
            kt03.Image[address + 20] = (byte)(imageAddresses >> 8);
            // Each bitmap comes from a BitmapToBytes call that is passed this object, after
            // alarmState is set to the state that block stands for. Draw chooses its text and
            // image by that same field. The four calls must stay in this order to match the four
            // offset slots.
            alarmState = AlarmType.AlarmState.Idle;
            byte[] objBytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
            foreach (byte objByte in objBytes)
                kt03.Image[currAddress++] = objByte;
            // Each offset is the number of bytes written so far. For example, if the idle bitmap
            // takes 100 bytes, the trouble offset is 27 + 100 = 127.
            imageAddresses = currAddress - address;
            kt03.Image[address + 21] = (byte)(imageAddresses & 0xff);
            kt03.Image[address + 22] = (byte)(imageAddresses >> 8);
            alarmState = AlarmType.AlarmState.Trouble;
            objBytes = kt03.BitmapToBytes(this, rectangle);
            foreach (byte objByte in objBytes)
                kt03.Image[currAddress++] = objByte;
            imageAddresses = currAddress - address;
            kt03.Image[address + 23] = (byte)(imageAddresses & 0xff);
            kt03.Image[address + 24] = (byte)(imageAddresses >> 8);
            alarmState = AlarmType.AlarmState.Alert;
            objBytes = kt03.BitmapToBytes(this, rectangle);
            foreach (byte objByte in objBytes)
                kt03.Image[currAddress++] = objByte;
            imageAddresses = currAddress - address;
            kt03.Image[address + 25] = (byte)(imageAddresses & 0xff);
            kt03.Image[address + 26] = (byte)(imageAddresses >> 8);
            alarmState = AlarmType.AlarmState.Alarm;
            objBytes = kt03.BitmapToBytes(this, rectangle);
            foreach (byte objByte in objBytes)
                kt03.Image[currAddress++] = objByte;
            // Moves the caller's address past this object so the next object is written after it.
            address = currAddress;
        }

        /// <summary>
        /// Reads the layout that Encode writes. Text indication, the texts, both alignments and the
        /// line-style bytes are not read back, so they keep the constructor defaults.
        /// </summary>
        public static DrawAlarmState Decode(KT03 kt03, int address)
        {
            DrawAlarmState alarmState = new DrawAlarmState();
            // Little-endian: low byte first, then the high byte shifted left by 8. For example,
            // bytes 0x2C and 0x01 give 300.
            int xLeft = kt03.Image[address + 1] + (kt03.Image[address + 2] << 8);
            int yTop = kt03.Image[address + 3] + (kt03.Image[address + 4] << 8);
            int xRight = kt03.Image[address + 5] + (kt03.Image[address + 6] << 8);
            int yBottom = kt03.Image[address + 7] + (kt03.Image[address + 8] << 8);
            // The stored right and bottom edges are turned back into a width and a height by
            // subtraction.
            alarmState.Rectangle = DecodeCoordinates(kt03, new Rectangle(xLeft, yTop, xRight - xLeft, yBottom - yTop));
            int pageJumpNumber = kt03.Image[address + 12] + (kt03.Image[address + 13] << 8);
            // A page number of 0xFFFF means no jump, and PageJump stays "None".
            if (pageJumpNumber != 0xFFFF) {
                string pageName = null;
                // Special page numbers are turned into their localized names with a leading '*'.
                // Other numbers become "Page" plus the number plus one, so a stored 0 gives
                // "Page1".
                for (int i = 0; i < KT03.SpecialPages.Length; ++i) {
                    if (pageJumpNumber == KT03.SpecialPageNumbers[i]) {
                        pageName = '*' + SR.GetString(KT03.SpecialPages[i]);
                        break;
                    }
                }
                if (pageName == null)
                    pageName = String.Format("Page{0}", pageJumpNumber + 1);
                alarmState.PageJump = pageName;
            }
            // Only a byte that is a defined enum value is applied; 0xFF and unknown values leave
            // the action at its default. One is added back to the stored byte.
            if (Enum.IsDefined(typeof(KT03.SystemActionType), kt03.Image[address + 14] + 1))
                alarmState.systemAction = (KT03.SystemActionType)(kt03.Image[address + 14] + 1);
            // Each bitmap is found by adding its stored offset to the object's start address. This
            // is the reverse of the offsets computed in Encode.
            int noOfAddresses = kt03.Image[address + 19] + (kt03.Image[address + 20] << 8);
            int idleOffset = address + noOfAddresses;
            alarmState.IdleImage.Image = KT03.BytesToBitmap(kt03, alarmState, idleOffset);
            noOfAddresses = kt03.Image[address + 21] + (kt03.Image[address + 22] << 8);
            int troubleOffset = address + noOfAddresses;
            alarmState.TroubleImage.Image = KT03.BytesToBitmap(kt03, alarmState, troubleOffset);
            noOfAddresses = kt03.Image[address + 23] + (kt03.Image[address + 24] << 8);
            int alertOffset = address + noOfAddresses;
            alarmState.AlertImage.Image = KT03.BytesToBitmap(kt03, alarmState, alertOffset);
            noOfAddresses = kt03.Image[address + 25] + (kt03.Image[address + 26] << 8);
            int alarmOffset = address + noOfAddresses;
            alarmState.AlarmImage.Image = KT03.BytesToBitmap(kt03, alarmState, alarmOffset);
            return alarmState;
        }
    }
}
