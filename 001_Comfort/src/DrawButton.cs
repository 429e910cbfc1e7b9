/*
 * Models a rectangular screen button that draws a border, a text element and an optional image,
 * and sends a key or response command when clicked. Property-grid and XML attributes expose its
 * visual, action, status and page-jump settings. The non-serialized active flag links the pieces:
 * UpdateStatus sets it from the simulated configuration, Draw uses it to choose between the active
 * and inactive text and image, and Encode sets it twice to capture both looks. Encode writes a
 * 23-byte header followed by two bitmaps into the KT03 image and advances the caller's address,
 * and Decode reads the same layout back into a new button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace Comfort
{
    /// <summary>
    /// A button drawn inside a rectangle and bound to an action, a status source and a page jump;
    /// its property order and categories are driven by the SortedProperty and SRSortedCategory
    /// attributes.
    /// </summary>
    [Serializable, XmlType("Button")]
    public class DrawButton : DrawRectangle
    {
        #region Private Fields
        // Non-Serializable properties
        private ButtonBorder border = new ButtonBorder();
        /// <summary>
        /// When TextStatusIndication is off, the ActiveText setter stores the same object here, so
        /// both fields can point at one TextElement.
        /// </summary>
        private TextElement activeText = new TextElement();
        private TextElement inactiveText = new TextElement();
        private ContentAlignment textAlign = System.Drawing.ContentAlignment.MiddleCenter;
        private ImageObject activeImage = new ImageObject();
        private ImageObject inactiveImage = new ImageObject();
        private ContentAlignment imageAlign = System.Drawing.ContentAlignment.MiddleCenter;
        /// <summary>
        /// The value "None" (and an empty string) means no page jump; OnClick and OnControlClick
        /// check for both before calling SwitchPage.
        /// </summary>
        private string pageJump = "None";

        // Serializable properties
        private bool textStatusIndication;
        private ButtonActionType comfortAction;
        private string responseName; // Nullable to prevent it from being serialized unless it has a value
        private KT03.KeypadKey key;
        private KT03.SystemActionType systemAction;
        private ButtonStatus statusType;
        private string statusName;
        /// <summary>
        /// This is runtime state only. UpdateStatus, Encode and Clone write it, and Draw reads it
        /// to pick which text and image to show.
        /// </summary>
        [NonSerialized]
        private bool active = false;
        #endregion

        #region Public Fields

        #region Non-Serializable
        [SRDisplayName("Border"), SRSortedCategory("VisualProperties", 1), VisualHint.SmartPropertyGrid.ShowChildProperties(true), SRDescription("_Border"),
        VisualHint.SmartPropertyGrid.SortedProperty(20)]
        public ButtonBorder Border
        {
            get { return border; }
            set { border = value; }
        }

        // TextElements are not marked "Browsable = false" due to the need to show child properties.

        [SRSortedCategory("VisualProperties", 1), SRDisplayName("ActiveText"), SRDescription("_ActiveButtonText"), VisualHint.SmartPropertyGrid.ShowChildProperties(true),VisualHint.SmartPropertyGrid.SortedProperty(22)]
        public TextElement ActiveText
        {
            get { return activeText; }
            // If status indication is off, the inactive text shares the new object, so Draw shows
            // the same text in both states. If it is on, the inactive text is left as it was.
            set { activeText = value; if (!textStatusIndication) inactiveText = value; }
        }

        [VisualHint.SmartPropertyGrid.ShowChildProperties(true), SRDisplayName("InactiveText"), SRDescription("_InactiveButtonText"),
        SRSortedCategory("VisualProperties", 1),
        DynamicPropertyFilter("TextStatusIndication", "True"), VisualHint.SmartPropertyGrid.SortedProperty(23)]
        public TextElement InactiveText
        {
            get { return inactiveText; }
            set { inactiveText = value; }
        }

        [SRSortedCategory("VisualProperties", 1), SRDescription("_TextAlignment"), SRDisplayName("TextAlignment"),
        VisualHint.SmartPropertyGrid.SortedProperty(24), XmlAttribute, Editor(typeof(System.Drawing.Design.ContentAlignmentEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }

        [SRSortedCategory("VisualProperties", 1), SRDescription("_ActiveImage"), SRDisplayName("ActiveImage"),
        Editor(typeof(ImageSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), VisualHint.SmartPropertyGrid.SortedProperty(25)]
        public ImageObject ActiveImage
        {
            get { return activeImage; }
            set { activeImage = value; }
        }

        [SRSortedCategory("VisualProperties", 1), SRDescription("_InactiveImage"), SRDisplayName("InactiveImage"),
        Editor(typeof(ImageSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), VisualHint.SmartPropertyGrid.SortedProperty(26)]
        public ImageObject InactiveImage
        {
            get { return inactiveImage; }
            set { inactiveImage = value; }
        }

        [SRSortedCategory("VisualProperties", 1), SRDescription("_ImageAlignment"), SRDisplayName("ImageAlignment"),
        VisualHint.SmartPropertyGrid.SortedProperty(29), XmlAttribute, Editor(typeof(System.Drawing.Design.ContentAlignmentEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ContentAlignment ImageAlign
        {
            get { return imageAlign; }
            set { imageAlign = value; }
        }
        #endregion

        #region Serializable
        [SRSortedCategory("VisualProperties", 1), VisualHint.SmartPropertyGrid.SortedProperty(21), SRDisplayName("TextStatusIndication"), SRDescription("_TextStatusIndication"), SRPropertyValueDisplayedAs("Yes", "No"), XmlAttribute]
        public bool TextStatusIndication
        {
            get { return textStatusIndication; }
            set { textStatusIndication = value; }
        }

        [SRDescription("_ComfortActionType"), SRDisplayName("ComfortActionType"), SRPropertyValueDisplayedAs("None", "Response", "Key"), SRSortedCategory("ActionProperties", 2), VisualHint.SmartPropertyGrid.SortedProperty(1), XmlAttribute]
        public ButtonActionType ComfortAction
        {
            get { return comfortAction; }
            set { comfortAction = value; }
        }

        [DynamicPropertyFilter("ComfortAction", "Response"), SRDisplayName("ResponseName"), SRDescription("_ButtonResponse"), SRSortedCategory("ActionProperties", 2), VisualHint.SmartPropertyGrid.SortedProperty(2), XmlAttribute, Editor(typeof(ResponseNameEditor), typeof(System.Drawing.Design.UITypeEditor)), VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
        public string ResponseName
        {
            // A null response is shown to the grid as the sentinel "NullResponse". The setter maps
            // that sentinel back to null, so choosing it clears the field.
            get { return responseName ?? "NullResponse"; }
            // Storing null instead of the sentinel lets ResponseNameSpecified return false, which
            // keeps the attribute out of the XML.
            set { responseName = (value == "NullResponse") ? null : value; }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(3), XmlAttribute, SRDisplayName("KeypadKey"), SRDescription("_KeypadKey"), SRSortedCategory("ActionProperties", 2), DynamicPropertyFilter("ComfortAction", "Key")]
        public KT03.KeypadKey Key
        {
            get { return key; }
            set { key = value; }
        }

        [SRDescription("_SystemActionType"), SRDisplayName("SystemActionType"), SRPropertyValueDisplayedAs("None", "BacklightOff", "BacklightOn", "IRReceiverOff", "IRReceiverOn", "SpeakerOff", "SpeakerOn", "ScreenOff", "ScreenOn", "AlarmHistory"),
        SRSortedCategory("ActionProperties", 2), VisualHint.SmartPropertyGrid.SortedProperty(5), XmlAttribute]
        public KT03.SystemActionType SystemAction
        {
            get { return systemAction; }
            set { systemAction = value; }
        }

        [SRSortedCategory("StatusProperties", 3), VisualHint.SmartPropertyGrid.SortedProperty(1), SRDisplayName("StatusType"), SRDescription("_StatusType"), SRPropertyValueDisplayedAs("None", "InputZone", "Output", "Counter", "Flag", "X10", "SensorRegister", "TroubleCondition"), XmlAttribute]
        public ButtonStatus StatusType
        {
            get { return statusType; }
            set { statusType = value; }
        }

        [SRDisplayName("StatusName"), SRSortedCategory("StatusProperties", 3), SRDescription("_StatusName"), VisualHint.SmartPropertyGrid.PropertyFeel("list"), VisualHint.SmartPropertyGrid.SortedProperty(2), XmlAttribute,
        DynamicPropertyFilter("StatusType", "InputZone,Output,Counter,Flag,X10,SensorRegister,TroubleCondition")]
        public string StatusName
        {
            get { return statusName; }
            set { statusName = value; }
        }

        [SRSortedCategory("PageJumpProperties", 4), SRDisplayName("JumpToPage"), SRDescription("_JumpToPage"), VisualHint.SmartPropertyGrid.PropertyFeel("list"), VisualHint.SmartPropertyGrid.SortedProperty(1), XmlAttribute]
        public string PageJump
        {
            get { return pageJump; }
            set { pageJump = value; }
        }
        #endregion

        /// <summary>
        /// XmlSerializer checks a matching boolean property named with the Specified suffix, so
        /// ResponseName is written only when responseName is non-null.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public bool ResponseNameSpecified { get { return responseName != null; } }

        [Browsable(false), XmlIgnore]
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// XmlSerializer needs a parameterless constructor, and Clone and Decode also use this one.
        /// It skips Initialize and border setup, so the caller must fill the fields, including
        /// border.Parent.
        /// </summary>
        public DrawButton() { }
        /// <summary>
        /// The rounded border gets this button as its parent, and both text elements are given the
        /// button's rectangle and the default middle-centre alignment. Draw sets the rectangle and
        /// alignment again before every paint.
        /// </summary>
        public DrawButton(int x, int y, int width, int height) : base(x, y, width, height)
        {
            Initialize();
            border.Shape = ButtonBorder.BorderShape.RoundedRectangle;
            border.Parent = this;
            activeText.Rectangle = rectangle;
            inactiveText.Rectangle = rectangle;
            activeText.TextAlign = textAlign;
            inactiveText.TextAlign = textAlign;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Appends the active text only when it is non-empty. For example, a button with the text
        /// "Go" yields the localized "Button" string, the rectangle, and Text = "Go".
        /// </summary>
        public override string ToString()
        {
            string text = "";
            if (activeText.Text.Length > 0) text = String.Format(" Text = \"{0}\"", activeText.Text);
            string pageJump = "";
            return String.Format("{0} {1}{2}{3}", SR.GetString("Button"), rectangle, text, pageJump);
        }

        /// <summary>
        /// Text elements and the border are cloned, while value fields and strings are copied as
        /// they are. The active flag is copied too, so a clone starts in the same displayed state
        /// as the original.
        /// </summary>
        public override DrawObject Clone()
        {
            DrawButton newButton = new DrawButton();

            newButton.rectangle = rectangle;
            newButton.border = border.Clone();
            newButton.textStatusIndication = textStatusIndication;
            newButton.activeText = activeText.Clone();
            newButton.inactiveText = inactiveText.Clone();
            newButton.textAlign = textAlign;
            newButton.activeImage = activeImage; // This doesn't need to be deep-cloned
            newButton.inactiveImage = inactiveImage; // This doesn't need to be deep-cloned
            newButton.imageAlign = imageAlign;

            newButton.comfortAction = comfortAction;
            newButton.responseName = responseName; // This is a string, which is a reference type, but it's immutable so this is ok
            newButton.key = key;
            newButton.statusType = statusType;
            newButton.statusName = statusName;
            newButton.pageJump = pageJump;
            newButton.systemAction = systemAction;

            newButton.Parent = Parent;
            newButton.active = active;

            // The cloned border must point at the new button rather than the original, otherwise
            // it would draw relative to the source object.
            newButton.border.Parent = newButton;
            FillDrawObjectFields(newButton, Parent);
            return newButton;
        }

        /// <summary>
        /// Paints in three layers: the border (unless its shape is None), then the text, then the
        /// image on top.
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (border.Shape != ButtonBorder.BorderShape.None) border.Draw(g);

            // The active text is used when the button is active or status indication is off, and
            // the inactive text is used only when indication is on and the button is inactive.
            TextElement textElement = (active || !textStatusIndication) ? activeText : inactiveText;
            textElement.Rectangle = rectangle;
            textElement.TextAlign = textAlign;
            textElement.Draw(g);

            // Image selection follows statusType rather than TextStatusIndication. A button with
            // no status source always shows its active image.
            ImageObject imageElement = (statusType == ButtonStatus.None || active) ? activeImage : inactiveImage;
            Image image = imageElement.Image;
            if (image == null) return;

            // Scales by Percent using integer maths, with a floor of one pixel. For example, a
            // 200x100 image at 50 becomes 100x50, and a 40-pixel side at 1 percent gives 0, which
            // is raised to 1.
            if (imageElement.Resizeable) image = new Bitmap(image, Math.Max(1, image.Width * imageElement.Percent / 100), Math.Max(1, image.Height * imageElement.Percent / 100));
            Point point = DrawArea.GetAlignment(g, imageAlign, rectangle, image, 6);
            g.DrawImage(image, point);
            // Only a resized copy is disposed; the stored image object is left untouched.
            if (image != imageElement.Image) image.Dispose();
        }

        /// <summary>
        /// Repaints the parent and beeps first. Then it runs the page jump, and after that sends at
        /// most one command through RequestUcm, expecting the reply "OK". Each step is skipped when
        /// its callback is null.
        /// </summary>
        public override void OnClick()
        {
            Parent.Invalidate();
            Console.Beep();

            // If there is a page jump attached to this button, switch to that page
            if (!String.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null) Parent.SwitchPage(pageJump);

            // If a response or a user key is attached to this button, process the command
            string message;
            if (comfortAction == ButtonActionType.Key)
            {
                if (Parent.RequestUcm != null)
                {
                    // The key value is sent as two hex digits, so a key whose numeric value is 10
                    // produces "KD0A".
                    message = string.Format("KD{0:X2}", (byte)key);
                    Parent.RequestUcm(message, "OK");
                }
            }
            else if (comfortAction == ButtonActionType.Response)
            {
                // Looks up the response by name in the parent's configuration. A null result skips
                // the command.
                Response response = (Response)ConfigListItem.GetListItem(Parent.Configuration.Responses, responseName);
                if (response != null && Parent.RequestUcm != null)
                {
                    // The response number goes out low byte first, and the high byte is added only
                    // above 255. For example, 300 gives low byte 0x2C and high byte 0x01, so the
                    // message is "R!2C01", while 20 gives just "R!14".
                    message = string.Format("R!{0:X2}", response.Number % 256);
                    if (response.Number > 255) message += string.Format("{0:X2}", response.Number / 256);
                    Parent.RequestUcm(message, "OK");
                }
            }
        }

        /// <summary>
        /// A control-click only performs the page jump. It does not repaint, beep or send a
        /// command.
        /// </summary>
        public override void OnControlClick()
        {
            // If there is a page jump attached to this button, switch to that page
            if (!String.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null) Parent.SwitchPage(pageJump);
        }

        /// <summary>
        /// Refreshes the active flag from the parent configuration, but only in simulation mode. If
        /// the named item is not found, active keeps its previous value.
        /// </summary>
        public override void UpdateStatus()
        {
            // Outside simulation the method returns at once, so active stays as last set (for
            // example by Encode or Clone).
            if (Parent.Simulation == false) return;
            Configuration configuration = Parent.Configuration;
            int number;

            if (statusType == ButtonStatus.InputZone)
            {
                Zone zone = (Zone)ConfigListItem.GetListItem(configuration.Zones, statusName);
                // Zones, outputs and X10 receivers count as active only when their status text is
                // exactly "On".
                if (zone != null) active = (zone.Status == "On");
            }
            else if (statusType == ButtonStatus.Output)
            {
                Output output = (Output)ConfigListItem.GetListItem(configuration.Outputs, statusName);
                if (output != null) active = (output.Status == "On");
            }
            else if (statusType == ButtonStatus.Counter)
            {
                Counter counter = (Counter)ConfigListItem.GetListItem(configuration.Counters, statusName);
                // Counters, flags and sensor registers hold numeric text. Unparsable text or a
                // value of zero or less counts as inactive.
                if (counter != null) active = (Int32.TryParse(counter.Status, out number) && number > 0);
            }
            else if (statusType == ButtonStatus.Flag)
            {
                // A flag's status is its value as text, so only a positive number counts as active.
                Flag flag = (Flag)ConfigListItem.GetListItem(configuration.Flags, statusName);
                if (flag != null) active = (Int32.TryParse(flag.Status, out number) && number > 0);
            }
            else if (statusType == ButtonStatus.SensorRegister)
            {
                SensorResponse sensorResponse = (SensorResponse)ConfigListItem.GetListItem(configuration.SensorResponses, statusName);
                if (sensorResponse != null) active = (Int32.TryParse(sensorResponse.Status, out number) && number > 0);
            }
            else if (statusType == ButtonStatus.X10)
            {
                X10Rx x10rx = (X10Rx)ConfigListItem.GetListItem(configuration.X10Rxs, statusName);
                if (x10rx != null) active = (x10rx.Status == "On");
            }
            else if (statusType == ButtonStatus.TroubleCondition)
            {
                // The status name is stored with spaces and the enum names have none, so the
                // spaces are stripped before parsing. Enum.Parse throws if the name matches no
                // member; no name yet stands for None.
                KT03.TroubleCondition tc = (KT03.TroubleCondition)Enum.Parse(typeof(KT03.TroubleCondition), (statusName ?? "None").Replace(" ", ""));
                // Two trouble conditions read boolean flags; the rest count as active when their
                // list is non-empty. Any other parsed condition, None included, forces active to
                // false.
                if (tc == KT03.TroubleCondition.ACFail) active = configuration.ACFailure;
                else if (tc == KT03.TroubleCondition.LowBattery) active = configuration.LowBattery.Count > 0;
                else if (tc == KT03.TroubleCondition.ZoneTrouble) active = configuration.ZoneTrouble.Count > 0;
                else if (tc == KT03.TroubleCondition.RS485) active = configuration.RS485Trouble.Count > 0;
                else if (tc == KT03.TroubleCondition.Tamper) active = configuration.Tamper.Count > 0;
                else if (tc == KT03.TroubleCondition.PhoneTrouble) active = configuration.PhoneTrouble;
                else if (tc == KT03.TroubleCondition.GSM) active = configuration.GSMTrouble.Count > 0;
                else active = false;
            }
        }
        #endregion

        #region Encoding
        #region Encode
        /// <summary>
        /// The record layout is: byte 0 holds the value 3, bytes 1 to 8 hold four 16-bit
        /// little-endian coordinates, bytes 10 to 18 hold the action, page, system action and
        /// status, bytes 19 to 22 hold two image offsets, and bitmaps follow from byte 23. On
        /// return, address points just past the last bitmap byte.
        /// </summary>
        public override void Encode(KT03 kt03, ref int address)
        {
            kt03.Image[address] = 3;
            // Each coordinate is stored as a low byte then a high byte. For example, an X of 300
            // is written as 0x2C followed by 0x01.
            Rectangle r = EncodeCoordinates(kt03, rectangle);
            kt03.Image[address + 1] = (byte)(r.X & 0xFF);
            kt03.Image[address + 2] = (byte)(r.X >> 8);
            kt03.Image[address + 3] = (byte)(r.Y & 0xFF);
            kt03.Image[address + 4] = (byte)(r.Y >> 8);
            kt03.Image[address + 5] = (byte)(r.Right & 0xFF);
            kt03.Image[address + 6] = (byte)(r.Right >> 8);
            kt03.Image[address + 7] = (byte)(r.Bottom & 0xFF);
            kt03.Image[address + 8] = (byte)(r.Bottom >> 8);
            kt03.Image[address + 9] = 0; // Not used, but present to make button layout the same as Input Zone

            // The high nibble holds the action type minus one. For None, -1 shifted left by four
            // wraps to 0xF0 when cast to a byte, and the else branch then ORs in 0xF to give 0xFF,
            // which Decode treats as no action.
            byte actionTypeResponseNumber = (byte)(((int)comfortAction - 1) << 4);
            byte actionUserKey = 0xFF;
            int responseNumber;
            // For a response, its number is split into 12 bits: the top four bits go in the low
            // nibble of byte 11 and the low eight bits in byte 10. For example, 300 gives byte 11
            // = 0x01 and byte 10 = 0x2C.
            if (comfortAction == ButtonActionType.Response)
            {
                responseNumber = ConfigListItem.GetListItemNumber(kt03.Parent.Responses, responseName);
                actionTypeResponseNumber |= (byte)(responseNumber / 0x100);
                actionUserKey = (byte)(responseNumber % 0x100);
            }
            else if (comfortAction == ButtonActionType.Key)
            {
                // A key action sets the high nibble to 1, from Key minus one, and stores the key
                // code in byte 10.
                actionUserKey = (byte)key;
            }
            else
            {
                actionTypeResponseNumber |= 0xF;
            }
            kt03.Image[address + 10] = actionUserKey;
            kt03.Image[address + 11] = actionTypeResponseNumber;
            // The page-jump number is written as 16 bits, low byte first. Decode treats 0xFFFF as
            // no jump.
            ushort pageJumpNumber = kt03.GetPageJumpNumber(pageJump);
            kt03.Image[address + 12] = (byte)(pageJumpNumber & 0xFF);
            kt03.Image[address + 13] = (byte)(pageJumpNumber >> 8);
            // SystemActionType values are stored minus one, with 0xFF meaning None. Decode adds
            // the one back.
            if (systemAction == KT03.SystemActionType.None) kt03.Image[address + 14] = 0xFF;
            else kt03.Image[address + 14] = (byte)(systemAction - 1);
            // The enum value itself is stored here, which is why ButtonStatus has explicit
            // numbers. Byte 16 then holds the item number, or 0xFF when there is no status source.
            kt03.Image[address + 15] = (byte)statusType;
            if (statusType == ButtonStatus.None) kt03.Image[address + 16] = 0xFF;
            else if (statusType == ButtonStatus.InputZone) kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Zones, statusName);
            else if (statusType == ButtonStatus.Output) kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Outputs, statusName);
            else if (statusType == ButtonStatus.Counter) kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Counters, statusName);
            else if (statusType == ButtonStatus.Flag) kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Flags, statusName);
            else if (statusType == ButtonStatus.X10) kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.X10Txs, statusName); // Note, this should be an X10Tx list, not an X10Rx list
            else if (statusType == ButtonStatus.SensorRegister) kt03.Image[address + 16] = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.SensorResponses, statusName);
            else if (statusType == ButtonStatus.TroubleCondition) kt03.Image[address + 16] = (byte)(KT03.TroubleCondition)Enum.Parse(typeof(KT03.TroubleCondition), (statusName ?? "None").Replace(" ", "")); // For some reason, the GS2.0 displays the text of the trouble with the spaces removed
            kt03.Image[address + 17] = 0xFF; // Not used here, but present for consistency with Input Zone object
            kt03.Image[address + 18] = 0xFF; // Not used here, but present for consistency with Input Zone object
            // The bitmaps start after the 23-byte header. Byte 19 records this start as an offset
            // from the record's address, so the first offset is always 23.
            int imageAddress = address + 21 + 2; // Leave space for offset values
            int offset = imageAddress - address;
            kt03.Image[address + 19] = (byte)(offset & 0xFF);
            kt03.Image[address + 20] = (byte)(offset >> 8);

            // Allow space, record an offset, and add the inactive image
            active = false;
            // The first image written is the inactive one, and its offset is stored at +19. Decode
            // reads +19 into inactiveImage and +21 into activeImage.
            byte[] inactiveButtonImage = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
            // The inactive bitmap is captured with active set to false and copied byte by byte.
            // The running imageAddress then gives the active bitmap's offset, stored in bytes 21
            // and 22.
            foreach (byte imageByte in inactiveButtonImage) kt03.Image[imageAddress++] = imageByte;
            offset = imageAddress - address;
            kt03.Image[address + 21] = (byte)(offset & 0xFF);
            kt03.Image[address + 22] = (byte)(offset >> 8);

            // Show the button in its active state, and add the active image
            active = true;
            // The active bitmap is captured with active set to true and placed straight after the
            // inactive one. The button is left with active true after encoding.
            byte[] activeButtonImage = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
            foreach (byte imageByte in activeButtonImage) kt03.Image[imageAddress++] = imageByte;

            // Account for the fact that we are now going to store the next object after the active image, which is now the last image stored
            address = imageAddress;
        }
        #endregion

        #region Decode
        /// <summary>
        /// Rebuilds a button from a record written by Encode at the given address. The object is
        /// created with the parameterless constructor, so border.Parent and Initialize are not set
        /// here.
        /// </summary>
        public static DrawButton Decode(KT03 kt03, int address)
        {
            DrawButton button = new DrawButton();

            int left = kt03.Image[address + 1] + (kt03.Image[address + 2] << 8);
            int top = kt03.Image[address + 3] + (kt03.Image[address + 4] << 8);
            int right = kt03.Image[address + 5] + (kt03.Image[address + 6] << 8);
            int bottom = kt03.Image[address + 7] + (kt03.Image[address + 8] << 8);
            // The stored right and bottom edges are turned back into a width and height. For
            // example, left 10 and right 110 give a width of 100.
            button.Rectangle = DecodeCoordinates(kt03, new Rectangle(left, top, (right - left), (bottom - top)));

            byte actionUserKey = kt03.Image[address + 10];
            byte actionTypeResponseNumber = kt03.Image[address + 11];
            int responseNumber;
            // 0xFF marks no action, and comfortAction then keeps its default of None. Otherwise
            // the high nibble plus one gives the action, so 0x10 decodes to Key.
            if (actionTypeResponseNumber != 0xFF)
            {
                button.comfortAction = (ButtonActionType)((actionTypeResponseNumber >> 4) + 1);
                if (button.comfortAction == ButtonActionType.Response)
                {
                    // This reverses Encode's split. Byte 10 = 0x2C and a low nibble of 1 give 44 +
                    // 256 = 300.
                    responseNumber = actionUserKey + ((actionTypeResponseNumber & 0xF) << 8);
                    button.responseName = ConfigListItem.GetListItemName(kt03.Parent.Responses, responseNumber);
                }
                else if (button.comfortAction == ButtonActionType.Key)
                {
                    button.key = (KT03.KeypadKey)actionUserKey;
                }
            }
            int pageJumpNumber = kt03.Image[address + 12] + (kt03.Image[address + 13] << 8);
            // When the value is not 0xFFFF, the special page numbers are checked first and named
            // with a leading asterisk. Any other number n becomes "Page" followed by n + 1, so 0
            // decodes as "Page1".
            if (pageJumpNumber != 0xFFFF)
            {
                string pageJumpName = null;
                for (int i = 0; i < KT03.SpecialPages.Length; i++)
                {
                    if (pageJumpNumber == KT03.SpecialPageNumbers[i])
                    {
                        pageJumpName = "*" + SR.GetString(KT03.SpecialPages[i]);
                        break;
                    }
                }
                if (pageJumpName == null) pageJumpName = String.Format("Page{0}", pageJumpNumber + 1);
                button.PageJump = pageJumpName;
            }
            // Adds back the one that Encode subtracted. A stored 0xFF becomes 256, which leaves
            // systemAction at None unless the enum defines that value.
            if (Enum.IsDefined(typeof(KT03.SystemActionType), (int)kt03.Image[address + 14] + 1)) button.systemAction = (KT03.SystemActionType)((int)kt03.Image[address + 14] + 1);
            // Status bytes that are not defined members of ButtonStatus, such as 2 or 8, leave the
            // status type at None and skip reading the name.
            if (Enum.IsDefined(typeof(ButtonStatus), (int)kt03.Image[address + 15]))
            {
                button.statusType = (ButtonStatus)kt03.Image[address + 15];
                int statusNumber = kt03.Image[address + 16];
                if (button.statusType == ButtonStatus.InputZone) button.statusName = ConfigListItem.GetListItemName(kt03.Parent.Zones, statusNumber);
                else if (button.statusType == ButtonStatus.Output) button.statusName = ConfigListItem.GetListItemName(kt03.Parent.Outputs, statusNumber);
                else if (button.statusType == ButtonStatus.Counter) button.statusName = ConfigListItem.GetListItemName(kt03.Parent.Counters, statusNumber);
                else if (button.statusType == ButtonStatus.Flag) button.statusName = ConfigListItem.GetListItemName(kt03.Parent.Flags, statusNumber);
                else if (button.statusType == ButtonStatus.X10) button.statusName = ConfigListItem.GetListItemName(kt03.Parent.X10Txs, statusNumber); // This should be an X10Tx, not an X10Rx
                else if (button.statusType == ButtonStatus.SensorRegister) button.statusName = ConfigListItem.GetListItemName(kt03.Parent.SensorResponses, statusNumber);
                else if (button.statusType == ButtonStatus.TroubleCondition) button.statusName = SR.GetString(((KT03.TroubleCondition)statusNumber).ToString()); // This is a kludge because GS2.0 is expecting the trouble to be displayed with the spaces removed
            }

            // Bitmaps
            int offset = kt03.Image[address + 19] + (kt03.Image[address + 20] << 8);
            // Each offset is relative to the record's start address. The first is read into the
            // inactive image and the second into the active image, matching the order Encode
            // writes them.
            int imageAddress = address + offset;
            button.inactiveImage.Image = KT03.BytesToBitmap(kt03, button, imageAddress);
            offset = kt03.Image[address + 21] + (kt03.Image[address + 22] << 8);
            imageAddress = address + offset;
            button.activeImage.Image = KT03.BytesToBitmap(kt03, button, imageAddress);

            return button;
        }
        #endregion
        #endregion

        #region Enums
        /// <summary>
        /// The values are stored as value minus one in the high nibble of byte 11, so None encodes
        /// as 0xF there.
        /// </summary>
        public enum ButtonActionType
        {
            None = 0,
            Response = 1,
            Key = 2
        }

        /// <summary>
        /// The numbers are written directly to the encoded byte at offset 15 and checked with
        /// Enum.IsDefined on decode, so they must not be renumbered.
        /// </summary>
        public enum ButtonStatus
        {
            None = 0,
            InputZone = 1,
            Output = 3,
            Counter = 4,
            Flag = 5,
            X10 = 6,
            SensorRegister = 7,
            TroubleCondition = 9
        }
        #endregion
    }
}
