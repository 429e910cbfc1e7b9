/*
 * Shows one number in a panel whose settings are edited in a property grid and saved as XML
 * attributes. In simulation, UpdateStatus copies a live number from the parent's Configuration
 * into valueValue, chosen by StatusType. Draw then prints that number scaled and zero-padded,
 * centred in the rectangle. Clicks can switch to the page named by PageJump. Encode writes the
 * panel into kt03.Image as a 21-byte header followed by bitmap bytes, then advances the caller's
 * address. Decode reads the header back into a new object, using kt03.Parent to turn stored list
 * numbers into names.
 */
using System;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Serialized both as binary and as the XML element "Value"; the property attributes set each
    /// setting's grid category, order, description, validation and editor.
    /// </summary>
    [Serializable]
    [XmlType("Value")]
    public class DrawValue : DrawPanel
    {
        /// <summary>
        /// These numbers are written into the image, so they must keep their values; Encode stores
        /// the value minus one in the high nibble of a byte.
        /// </summary>
        public enum ValueActionType
        {
            None = 0,
            SetCounter = 3,
            SetSensorRegister = 4
        }

        /// <summary>
        /// Each value is written unchanged as the status byte, and Decode accepts only defined
        /// members, so renumbering would misread images already written.
        /// </summary>
        public enum ValueStatus
        {
            None = 0,
            AnalogInput = 2,
            Counter = 4,
            SensorRegister = 7,
            TroubleParameter = 10,
            EntryExitTimer = 11
        }

        /// <summary>
        /// Font scale from 1 to 4: Draw uses 16 * textSize pixels and Encode stores textSize - 1,
        /// so 1 to 4 becomes 0 to 3.
        /// </summary>
        int textSize = 1;
        [SRSortedCategory("VisualProperties", 1)]
        [SortedProperty(12)]
        [XmlAttribute]
        [SRDescription("_ValueSize"), SRDisplayNameAttribute("TextSize")]
        [PropertyValidatorAttribute(typeof(PropertyValidatorMinMax), 1, 4)]
        [PropertyFeel("editupdown")]
        public int TextSize
        {
            get { return textSize; }
            set { textSize = value; }
        }

        int maximumValue = 255;
        [SRSortedCategory("ValueProperties", 2)]
        [SortedProperty(1)]
        [XmlAttribute]
        [SRDescription("_KT03MaximumValue"), SRDisplayName("MaximumValue")]
        [PropertyValidatorAttribute(typeof(PropertyValidatorMinMax), 0, 255)]
        [PropertyFeel("editupdown")]
        public int MaximumValue
        {
            get { return maximumValue; }
            set { maximumValue = value; }
        }

        /// <summary>
        /// Live number shown in simulation, set by UpdateStatus or through ValueValue; it is kept
        /// out of binary and XML saving and hidden from the grid.
        /// </summary>
        [NonSerialized]
        int valueValue = 0;
        [Browsable(false)]
        [XmlIgnore]
        public int ValueValue
        {
            get { return valueValue; }
            set { valueValue = value; }
        }

        /// <summary>
        /// Multiplier for the shown number, limited to 0.25–2.0 with two decimals, which fits
        /// Encode's split into a whole-number byte and a 1/256 fraction byte.
        /// </summary>
        float scalingFactor = 1;
        [SRSortedCategory("ValueProperties", 2)]
        [SortedProperty(2)]
        [XmlAttribute]
        [SRDescription("_KT03ScalingFactor"), SRDisplayName("ScalingFactor")]
        [PropertyValidatorAttribute(typeof(PropertyValidatorMinMaxFloat), 0.25f, 2.0f, 2)]
        public float ScalingFactor
        {
            get { return scalingFactor; }
            set { scalingFactor = value; }
        }

        /// <summary>
        /// Chooses which of SetCounterName or SetSensorRegisterName applies; each name appears in
        /// the grid only for its matching action.
        /// </summary>
        ValueActionType comfortAction = ValueActionType.None;
        [SRSortedCategory("ActionProperties", 3)]
        [SortedProperty(1)]
        [XmlAttribute]
        [SRDescription("_ComfortActionType"), SRDisplayName("ComfortActionType")]
        [SRPropertyValueDisplayedAs("None", "SetCounter", "SetSensorRegister")]
        public ValueActionType ComfortAction
        {
            get { return comfortAction; }
            set { comfortAction = value; }
        }

        /// <summary>
        /// Encode turns this counter name into the counter's item number in byte 10, and Decode
        /// turns the number back into a name.
        /// </summary>
        string setCounterName = null;
        [DynamicPropertyFilter("ComfortAction", "SetCounter")]
        [SRSortedCategory("ActionProperties", 3)]
        [SortedProperty(2)]
        [XmlAttribute]
        [SRDescription("_CounterName"), SRDisplayName("CounterName")]
        [PropertyFeel("list")]
        public string SetCounterName
        {
            get { return setCounterName; }
            set { setCounterName = value; }
        }

        string setSensorRegisterName = null;
        [DynamicPropertyFilter("ComfortAction", "SetSensorRegister")]
        [SRSortedCategory("ActionProperties", 3)]
        [SortedProperty(3)]
        [XmlAttribute]
        [SRDescription("_SensorRegisterName"), SRDisplayName("SensorRegisterName")]
        [PropertyFeel("list")]
        public string SetSensorRegisterName
        {
            get { return setSensorRegisterName; }
            set { setSensorRegisterName = value; }
        }

        /// <summary>
        /// Stored in byte 14 as its value minus one, with None stored as 0xff.
        /// </summary>
        KT03.SystemActionType systemAction = KT03.SystemActionType.None;
        [SRSortedCategory("ActionProperties", 3)]
        [SortedProperty(5)]
        [XmlAttribute]
        [SRDescription("_SystemActionType"), SRDisplayName("SystemActionType")]
        [SRPropertyValueDisplayedAs("None", "BacklightOff", "BacklightOn",
            "IRReceiverOff", "IRReceiverOn", "SpeakerOff", "SpeakerOn",
            "ScreenOff", "ScreenOn", "AlarmHistory")]
        public KT03.SystemActionType SystemAction
        {
            get { return systemAction; }
            set { systemAction = value; }
        }

        ValueStatus statusType = ValueStatus.None;
        [SRSortedCategory("StatusProperties", 4)]
        [SortedProperty(1)]
        [XmlAttribute]
        [SRDescription("_StatusType"), SRDisplayName("StatusType")]
        [SRPropertyValueDisplayedAs("None", "AnalogInput", "Counter",
            "SensorRegister", "TroubleParameter", "EntryExitTimer")]
        public ValueStatus StatusType
        {
            get { return statusType; }
            set { statusType = value; }
        }

        /// <summary>
        /// Name of the zone, counter, sensor response or trouble parameter to read; the grid hides
        /// it for None and EntryExitTimer, which need no name.
        /// </summary>
        string statusName = null;
        [DynamicPropertyFilter("StatusType", "AnalogInput,Counter,SensorRegister,TroubleParameter")]
        [SRSortedCategory("StatusProperties", 4)]
        [SortedProperty(2)]
        [XmlAttribute]
        [SRDescription("_StatusName"), SRDisplayName("StatusName")]
        [PropertyFeel("list")]
        public string StatusName
        {
            get { return statusName; }
            set { statusName = value; }
        }

        /// <summary>
        /// Target page name; the default "None", null or empty means no jump in OnClick and
        /// OnControlClick, and Decode produces "*" names for special pages.
        /// </summary>
        string pageJump = "None";
        [SRSortedCategory("PageJumpProperties", 4)]
        [SortedProperty(1)]
        [XmlAttribute]
        [SRDescription("_JumpToPage"), SRDisplayName("JumpToPage")]
        [PropertyFeel("list")]
        public string PageJump
        {
            get { return pageJump; }
            set { pageJump = value; }
        }

        /// <summary>
        /// A parameterless constructor is required by XmlSerializer and is used by Clone and
        /// Decode.
        /// </summary>
        public DrawValue()
            : base()
        {
        }

        public DrawValue(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", SR.GetString("Value"), rectangle);
        }

        /// <summary>
        /// Builds a fresh DrawValue with the same settings; valueValue is not copied, so the clone
        /// shows 0 until UpdateStatus runs.
        /// </summary>
        public override DrawObject Clone()
        {
            DrawValue obj = new DrawValue();
            obj.rectangle = rectangle;
            obj.border = border;
            obj.textSize = textSize;
            obj.maximumValue = maximumValue;
            obj.scalingFactor = scalingFactor;
            obj.comfortAction = comfortAction;
            obj.setCounterName = setCounterName;
            obj.setSensorRegisterName = setSensorRegisterName;
            obj.statusType = statusType;
            obj.statusName = statusName;
            obj.systemAction = systemAction;
            obj.pageJump = pageJump;
            FillDrawObjectFields(obj, Parent);
            return obj;
        }

        /// <summary>
        /// Draws the base panel and, only in simulation, the value. Example: valueValue 37 and
        /// scalingFactor 1.5 give 55.5, which the cast cuts to 55 and "d3" formats as "055";
        /// results above 999 print more digits.
        /// </summary>
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            if (Parent.Simulation)
            {
                string s = string.Format("{0:d3}", (int)(valueValue * scalingFactor));
                Brush brush = new SolidBrush(Color.Black);
                // Pixel units tie the font height to textSize alone: textSize 2 gives a 32-pixel
                // font.
                Font font = new Font("Arial", 16 * textSize, FontStyle.Bold, GraphicsUnit.Pixel);
                SizeF size = g.MeasureString(s, font);
                Size stringSize = new Size((int)size.Width, (int)size.Height);
                Rectangle rectText = new Rectangle();
                rectText.X = rectangle.X; rectText.Y = rectangle.Y; rectText.Width = stringSize.Width; rectText.Height = stringSize.Height;
                // The measured string size is passed to DrawArea.GetAlignment with MiddleCenter to
                // get the point where drawing starts.
                Point ptStart = DrawArea.GetAlignment(ContentAlignment.MiddleCenter, rectangle, stringSize, DrawArea.RESERVE_SIZE.LARGE);
                g.DrawString(s, font, brush, ptStart);
                brush.Dispose();
            }
        }

        /// <summary>
        /// Repaints the parent and beeps, then switches page when PageJump is not null, empty or
        /// "None" and a SwitchPage handler is set.
        /// </summary>
        public override void OnClick()
        {
            Parent.Invalidate();
            Console.Beep();
            if (!string.IsNullOrEmpty(pageJump) && (pageJump != "None")
                && (Parent.SwitchPage != null))
                Parent.SwitchPage(pageJump);
        }

        /// <summary>
        /// Performs the same page switch as OnClick, without the repaint and beep.
        /// </summary>
        public override void OnControlClick()
        {
            if (!string.IsNullOrEmpty(pageJump) && (pageJump != "None")
                 && (Parent.SwitchPage != null))
                Parent.SwitchPage(pageJump);
        }

        /// <summary>
        /// Refreshes valueValue from the configuration, in simulation only. Every lookup branch
        /// keeps the previous value when the named item is missing or its Status text is not an
        /// integer, so a bad name freezes the display rather than zeroing it.
        /// </summary>
        public override void UpdateStatus()
        {
            if (Parent.Simulation)
            {
                Configuration cfg = Parent.Configuration;
                int status = 0;

                // A StatusType of None matches no branch and leaves valueValue unchanged.
                if (statusType == ValueStatus.AnalogInput)
                {
                    // Zones are found by name, and a zone's AnalogValue is used without parsing.
                    Zone z = (Zone)ConfigListItem.GetListItem(cfg.Zones, statusName);
                    if (z != null)
                        valueValue = z.AnalogValue;
                }
                else if (statusType == ValueStatus.Counter)
                {
                    Counter c = (Counter)ConfigListItem.GetListItem(cfg.Counters, statusName);
                    if (c != null && int.TryParse(c.Status, out status))
                        valueValue = status;
                }
                else if (statusType == ValueStatus.SensorRegister)
                {
                    SensorResponse sr = (SensorResponse)ConfigListItem.GetListItem(cfg.SensorResponses, statusName);
                    if (sr != null && int.TryParse(sr.Status, out status))
                        valueValue = status;
                }
                else if (statusType == ValueStatus.TroubleParameter)
                {
                    // The trouble parameter name is the display name with spaces and slashes
                    // removed, and it must match a KT03.TroubleParameter member. A null or
                    // unknown name leaves the previous value in place.
                    if (statusName == null || !Enum.IsDefined(typeof(KT03.TroubleParameter), statusName.Replace(" ", "").Replace("/", "")))
                        return;
                    KT03.TroubleParameter d = (KT03.TroubleParameter)Enum.Parse(typeof(KT03.TroubleParameter), statusName.Replace(" ", "").Replace("/", ""));
                    // Each list-based parameter shows the list's last entry, or 0 when the list is
                    // empty.
                    if (d == KT03.TroubleParameter.ZoneTroubleNo)
                    {
                        if (cfg.ZoneTrouble.Count == 0) valueValue = 0;
                        else valueValue = cfg.ZoneTrouble[cfg.ZoneTrouble.Count - 1];
                    }
                    else if (d == KT03.TroubleParameter.RS485TroubleId)
                    {
                        if (cfg.RS485Trouble.Count == 0) valueValue = 0;
                        else valueValue = cfg.RS485Trouble[cfg.RS485Trouble.Count - 1];
                    }
                    else if (d == KT03.TroubleParameter.UserNumber)
                    {
                        // Only the low byte is shown: an entry of 0x0203 shows 3.
                        if (cfg.UserAlarm.Count == 0) valueValue = 0;
                        else valueValue = cfg.UserAlarm[cfg.UserAlarm.Count - 1] & 0x00ff;
                    }
                    else if (d == KT03.TroubleParameter.ZoneNotReady)
                    {
                        // ArmNotReady is copied as is, with no list or masking.
                        valueValue = cfg.ArmNotReady;
                    }
                    else if (d == KT03.TroubleParameter.RS485AlarmId)
                    {
                        if (cfg.RS485Alarm.Count == 0) valueValue = 0;
                        else valueValue = cfg.RS485Alarm[cfg.RS485Alarm.Count - 1] & 0x00ff;
                    }
                }
                else if (statusType == ValueStatus.EntryExitTimer)
                {
                    // Read straight from the configuration, with no name lookup.
                    valueValue = Parent.Configuration.EntryExitTimer;
                }
            }
        }

        /// <summary>
        /// Writes this panel at address in kt03.Image and leaves address just past the bitmap
        /// bytes, so the caller can write the next record there. Bytes 1–8 hold the left, top,
        /// right and bottom edges from EncodeCoordinates, each as low byte then high byte.
        /// </summary>
        public override void Encode(KT03 kt03, ref int address)
        {
            kt03.Image[address] = 0x05;
            // determine size and position
            Rectangle rectBorder = DrawObject.EncodeCoordinates(kt03, rectangle);
            kt03.Image[address + 1] = (byte)(rectBorder.X & 0x00ff);
            kt03.Image[address + 2] = (byte)(rectBorder.X >> 8);
            kt03.Image[address + 3] = (byte)(rectBorder.Y & 0x00ff);
            kt03.Image[address + 4] = (byte)(rectBorder.Y >> 8);
            kt03.Image[address + 5] = (byte)(rectBorder.Right & 0x00ff);
            kt03.Image[address + 6] = (byte)(rectBorder.Right >> 8);
            kt03.Image[address + 7] = (byte)(rectBorder.Bottom & 0x00ff);
            kt03.Image[address + 8] = (byte)(rectBorder.Bottom >> 8);
            // TextSize 1–4 is stored as 0–3.
            kt03.Image[address + 9] = (byte)(textSize - 1);

            // The action type minus one goes into the high nibble. For None, (0 - 1) << 4 is -16,
            // which the unchecked cast makes 0xf0, and the OR below makes 0xff, the marker Decode
            // skips. SetCounter gives 0x20 and SetSensorRegister 0x30, with the item number in
            // byte 10.
            byte aux = (byte)(((int)comfortAction - 1) << 4);
            byte value = 0xff;
            if (comfortAction == ValueActionType.SetCounter)
                value = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Counters, setCounterName);
            else if (comfortAction == ValueActionType.SetSensorRegister)
                value = (byte)ConfigListItem.GetListItemNumber(kt03.Parent.SensorResponses, setSensorRegisterName);
            else
                aux |= 0x0f;
            kt03.Image[address + 10] = value;
            kt03.Image[address + 11] = aux;
            // The page number is stored low byte first; Decode treats 0xffff as no jump.
            ushort pageJumpNumber = kt03.GetPageJumpNumber(pageJump);
            kt03.Image[address + 12] = (byte)(pageJumpNumber & 0x00ff);
            kt03.Image[address + 13] = (byte)(pageJumpNumber >> 8);

            // None becomes 0xff, and any other action becomes its enum value minus one, which
            // Decode adds back.
            if (systemAction == KT03.SystemActionType.None) kt03.Image[address + 14] = 0xff;
            else kt03.Image[address + 14] = (byte)(systemAction - 1);
            // Byte 15 holds the raw status type. Byte 16 holds the matching item number or trouble
            // parameter value, or 0xff for None, EntryExitTimer or a trouble parameter with no
            // name; trouble names lose spaces and slashes first, as in UpdateStatus.
            kt03.Image[address + 15] = (byte)statusType;
            if (statusType == ValueStatus.AnalogInput)
                kt03.Image[address + 16] =
                    (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Zones, statusName);
            else if (statusType == ValueStatus.Counter)
                kt03.Image[address + 16] =
                    (byte)ConfigListItem.GetListItemNumber(kt03.Parent.Counters, statusName);
            else if (statusType == ValueStatus.SensorRegister)
                kt03.Image[address + 16] =
                    (byte)ConfigListItem.GetListItemNumber(kt03.Parent.SensorResponses, statusName);
            else if (statusType == ValueStatus.TroubleParameter && statusName != null)
                kt03.Image[address + 16] =
                    (byte)(KT03.TroubleParameter)Enum.Parse(typeof(KT03.TroubleParameter), statusName.Replace(" ", "").Replace("/", ""));
            else
                kt03.Image[address + 16] = 0xff;

            kt03.Image[address + 17] = 0x15;
            kt03.Image[address + 18] = 0x00;
            // Factor al operand
            int integerScalingAux = (int)Math.Floor(scalingFactor);
            // The fraction is kept as hundredths, then scaled to 1/256 units: 1.75 gives 1 in byte
            // 19 and 75 * 256 / 100 = 192 in byte 20, while 0.25 gives 0 and 64.
            int decimalScalingAux = (int)((scalingFactor * 100) - (integerScalingAux * 100));
            kt03.Image[address + 19] = (byte)integerScalingAux;
            kt03.Image[address + 20] = (byte)((decimalScalingAux * 256) / 100);

            // The bitmap of the constrained rectangle follows the header from byte 21, and its
            // length decides where address ends.
            int n = address + 21;
            foreach (byte x in kt03.BitmapToBytes(this, DrawObject.ConstrainCoordinates(kt03, rectangle)))
                kt03.Image[n++] = x;
            address = n;
        }

        /// <summary>
        /// Builds a new DrawValue from the record at address. Byte 0 and the bitmap bytes are not
        /// read, and a field whose byte holds a marker or an undefined value keeps its default.
        /// </summary>
        public static DrawValue Decode(KT03 kt03, int address)
        {
            DrawValue obj = new DrawValue();

            // position and size
            int left = kt03.Image[address + 1] + ((int)kt03.Image[address + 2] << 8);
            int top = kt03.Image[address + 3] + ((int)kt03.Image[address + 4] << 8);
            int right = kt03.Image[address + 5] + ((int)kt03.Image[address + 6] << 8);
            int bottom = kt03.Image[address + 7] + ((int)kt03.Image[address + 8] << 8);
            // The stored Right and Bottom are exclusive edges, as Encode writes them. For example,
            // left 10 and right 20 give width 10.
            obj.Rectangle = DrawObject.DecodeCoordinates(kt03, new Rectangle(left, top, right - left, bottom - top));

            // action
            byte action = kt03.Image[address + 10];
            byte actionName = kt03.Image[address + 11];
            // A value of 0xff in byte 11 means no action; otherwise the high nibble plus one gives
            // the type, so 0x30 gives SetSensorRegister, and byte 10 is turned back into an item
            // name.
            if (actionName != 0xff)
            {
                obj.comfortAction = (ValueActionType)((actionName >> 4) + 1);
                if (obj.comfortAction == ValueActionType.SetCounter)
                {
                    obj.setCounterName = ConfigListItem.GetListItemName(kt03.Parent.Counters, (int)action);
                }
                else if (obj.comfortAction == ValueActionType.SetSensorRegister)
                {
                    obj.setSensorRegisterName = ConfigListItem.GetListItemName(kt03.Parent.SensorResponses, (int)action);
                }
            }
            int page = kt03.Image[address + 12] + ((int)kt03.Image[address + 13] << 8);
            if (page != 0xffff)
            {
                string jump = null;
                // A special page number maps to its localized name with a leading "*". Any other
                // number n becomes "Page{n+1}", so stored page 0 reads back as Page1.
                for (int i = 0; i < KT03.SpecialPages.Length; i++)
                {
                    if (page == KT03.SpecialPageNumbers[i])
                    {
                        jump = "*" + SR.GetString(KT03.SpecialPages[i]);
                        break;
                    }
                }
                if (jump == null)
                    jump = string.Format("Page{0}", page + 1);
                obj.PageJump = jump;
            }

            // status
            if (Enum.IsDefined(typeof(KT03.SystemActionType), (int)kt03.Image[address + 14] + 1))
                obj.systemAction = (KT03.SystemActionType)(kt03.Image[address + 14] + 1);
            // Status bytes that are not a defined ValueStatus, such as 1 or 0xff, are skipped, so
            // statusType stays None and statusName stays null.
            if (Enum.IsDefined(typeof(ValueStatus), (int)kt03.Image[address + 15]))
            {
                obj.statusType = (ValueStatus)kt03.Image[address + 15];
                // For TroubleParameter, byte 16 is the enum value, turned into the member name and
                // then into a localized string; UpdateStatus and Encode strip that string's spaces
                // and slashes before matching it against member names again.
                int st = kt03.Image[address + 16];
                if (obj.statusType == ValueStatus.AnalogInput)
                    obj.statusName = ConfigListItem.GetListItemName(kt03.Parent.Zones, st);
                else if (obj.statusType == ValueStatus.Counter)
                    obj.statusName = ConfigListItem.GetListItemName(kt03.Parent.Counters, st);
                else if (obj.statusType == ValueStatus.SensorRegister)
                    obj.statusName = ConfigListItem.GetListItemName(kt03.Parent.SensorResponses, st);
                else if (obj.statusType == ValueStatus.TroubleParameter)
                    obj.statusName = SR.GetString(((KT03.TroubleParameter)st).ToString());
            }

            return obj;
        }
    }
}
