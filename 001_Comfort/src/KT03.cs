/*
 * Holds the settings of a KT03 keypad with a 320 by 240 screen, writes them into a 2 MB flash
 * image, and reads some of them back from such an image. Encode fills Image with 0xFF, then writes
 * fixed fields at addresses looked up by name in the parent configuration's modulesIoMap, and
 * passes this keypad to the schedule, holiday, trigger and page encoders. The private address
 * field is a shared cursor: each dynamic table encoder takes its start from it and advances it, so
 * the call order in Encode fixes the flash layout. Every region written is added to rangeList, and
 * the end of the most recently added range is stored as the total data size. The bitmap helpers
 * turn a drawn object into packed 1-bit rows and back, using the same byte-aligned rounding in
 * both directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Threading;
using VisualHint.SmartPropertyGrid;
using System.Runtime.InteropServices;
using System.Text;

namespace Comfort
{
    [Serializable]
    public class KT03 : Keypad
    {
        /// <summary>
        /// Indexed by (int)characterSet, so the order must match the CharacterSets enum.
        /// </summary>
        static private string[] characterSetNames = { "iso-8859-1", "iso-8859-2", "iso-8859-3", "iso-8859-4", "Chinese" };
		private CharacterSets characterSet;
        /// <summary>
        /// Parallel to SpecialPageNumbers: the name at index i maps to the number at index i.
        /// GetPageJumpNumber matches these names after localizing them and adding a leading "*".
        /// </summary>
        public static readonly string[] SpecialPages = { "NoPage", "CalibrateTouchscreen", "Back", "System", "Monitor", "UserID", "EventLog", "Timeout", "DateTime", "Volume" };
        public static readonly int[] SpecialPageNumbers = { 0xffff, 0xfffe, 0xfffb, 0xfffa, 0xfff9, 0xfff7, 0xfff6, 0xfff5, 0xfff3, 0xfff0 };
        /// <summary>
        /// Shared write cursor into Image. Encode and its table helpers reassign and advance it, so
        /// its value depends on which encoder ran last.
        /// </summary>
        private int address;
        /// <summary>
        /// The ordinal is written as the Orientation byte and read back by a cast in Decode, so the
        /// member order must not change.
        /// </summary>
        public enum OrientationType
        {
            Portrait,                   // 0 degrees rotation
            Landscape,                  // 90 degrees rotation (clockwise)
            LandscapeInverted,          // 180 degrees rotation
        }
        /// <summary>
        /// The ordinal is written as the TextFormat byte and also indexes characterSetNames.
        /// </summary>
        public enum CharacterSets
        {
            ISO8859_1,                  // Latin1
            ISO8859_2,                  // Latin2 for Czech Republic, Hungary, Poland, Slovakia
            ISO8859_3,                  // Latin3 for Spain, Turkey    
            ISO8859_4,                  // Latin4 for Estonia, Latvia, Lithuania, Scandinavian countries
            Chinese
        }
        public enum KeypadKey
        {
            Key0 = 0x00,
            Key1 = 0x01,
            Key2 = 0x02,
            Key3 = 0x03,
            Key4 = 0x04,
            Key5 = 0x05,
            Key6 = 0x06,
            Key7 = 0x07,
            Key8 = 0x08,
            Key9 = 0x09,
            KeyF = 0x0a,
            KeyStar = 0x0b,
            KeyHash = 0x0c,
            KeyAwaySoft = 0x0d,
            KeyNightSoft = 0x0e,
            KeyDaySoft = 0x0f,
            KeyPanic = 0x10,
            KeyFire = 0x11,
            KeyAwayHard = 0x12,
            KeyNightHard = 0x13,
            KeyDayHard = 0x14,
            KeyVacationHard = 0x15,
            KeyEnter = 0x1A,
            KeyEnd = 0x1B,

            KeyFunction0 = 0x20,
            KeyFunction1 = 0x21,
            KeyFunction2 = 0x22,
            KeyFunction3 = 0x23,
            KeyFunction4 = 0x24,
            KeyFunction5 = 0x25,
            KeyFunction6 = 0x26,
            KeyFunction7 = 0x27,
            KeyFunction8 = 0x28,
            KeyFunction9 = 0x29,
            KeyFunctionF = 0x2A,
            KeyFunctionStar = 0x2B,
            KeyFunctionHash = 0x2C,
            KeyRecordGreeting = 0x30,
            KeyEraseGreeting = 0x31,
            KeyHearGreeting = 0x32,
            KeyRecordUserName = 0x33,
            KeyEraseUserName = 0x34,
            KeyHearUserName = 0x35,
            KeyRecordAlarmMessage = 0x36,
            KeyEraseAlarmMessage = 0x37,
            KeyHearAlarmMessage = 0x38,
            KeyAddUser = 0x39,
            KeyDeleteUser = 0x3A,
            KeyDeleteAllUsers = 0x3B,

            KeyReminderMessage1 = 0x40,
            KeyReminderMessage2 = 0x41,
            KeyReminderMessage3 = 0x42,
            KeyReminderMessage4 = 0x43,
            KeyReminderMessage5 = 0x44,
            KeyReminderMessage6 = 0x45,
            KeyReminderMessage7 = 0x46,
            KeyReminderMessage8 = 0x47,
            KeyReminderMessage9 = 0x48,
            KeyReminderMessage10 = 0x49,
            KeyReminderMessage11 = 0x4A,
            KeyReminderMessage12 = 0x4B,
            KeyReminderMessage13 = 0x4C,
            KeyReminderMessage14 = 0x4D,
            KeyReminderMessage15 = 0x4E,
            KeyReminderMessage16 = 0x4F,
        }
        public enum SystemActionType
        {
            None,
            BacklightOff,
            BacklightOn,
            IRReceiverOff,
            IRReceiverOn,
            SpeakerOff,
            SpeakerOn,
            ScreenOff,
            ScreenOn,
            AlarmHistory
        }
		public enum TroubleCondition
		{
			// these values must be the same as in the firmware and exceptions must use Byte.MaxValue
			ACFail = 0,
			LowBattery = 1,
			ZoneTrouble = 2,
			RS485 = 3,
			Tamper = 4,
			PhoneTrouble = 5,
			GSM = 6,
			None = Byte.MaxValue
		}
		public enum TroubleParameter
		{
			// these values must be the same as in the firmware
			ZoneTroubleNo = 0,
			RS485TroubleId = 1,
			UserNumber = 2,
			AlarmType = 3,
			ZoneNotReady = 4,
			RS485AlarmId = 5,
		}
        public enum TextKind { Text = 1, Security = 9, Bitmap = 24 }
        [Browsable(false), XmlIgnore]
        public Size ScreenSize
        {
            // Both landscape orientations give 320 by 240 and portrait gives 240 by 320.
            // ScaleScreen has no effect on this value.
            get
            {
                if (Orientation == OrientationType.Landscape || Orientation == OrientationType.LandscapeInverted)
                    return new Size(320, 240);
                else
                    return new Size(240, 320);
            }
        }
        private OrientationType orientation = OrientationType.Landscape;
        [SortedProperty(2), SRCategory("KT03Properties"), SRDisplayName("Orientation"), SRDescription("_KT03Orientation"), PropertyValueDisplayedAs(new string[] { "Portrait", "Landscape", "Landscape Inverted" })]
        [XmlAttribute]
        public OrientationType Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }
        [SortedProperty(3), SRCategory("KT03Properties"), SRDisplayName("CharacterSet"), SRDescription("_KT03CharacterSet"), PropertyValueDisplayedAs(new string[] { "ISO8859-1 (Latin 1)", "ISO8859-2 (Latin 2)", "ISO8859-3 (Latin 3)", "ISO8859-5 (Latin 4)", "Chinese" })]
        [XmlAttribute]
        public CharacterSets CharacterSet
        {
            get { return characterSet; }
            set { characterSet = value; }
        }
        /// <summary>
        /// Stored by page name here, but written to flash as the page's index in Pages.
        /// </summary>
        private string homePage = "";
        [SortedProperty(4), SRCategory("KT03Properties"), SRDisplayName("HomePage"), SRDescription("_KT03HomePage"), PropertyFeel("list")]
        [XmlAttribute]
        public string HomePage
        {
            get { return homePage; }
            set { homePage = value; }
        }
        private ComfortPanel.ConnectionType connection = ComfortPanel.ConnectionType.USB;
        [Browsable(false)]
        [XmlAttribute]
        public ComfortPanel.ConnectionType UcmInterface
        {
            get { return connection; }
            set { connection = value; }
        }
        private string usbSerialNumber = "";
        // using PropertyFeel("list") and custom PropertyUIHandler to get combo box to edit string values
        [PropertyFeel("list"), SRCategory("KT03Properties"), SRDisplayName("UsbSerialNumber"), SRDescription("_UsbUcmSerialNumber"), DynamicPropertyFilter("UcmInterface", "USB"), SortedProperty(10)]
        [XmlAttribute]
        public string UsbSerialNumber
        {
            get { return usbSerialNumber; }
            set { usbSerialNumber = value; }
        }
        /// <summary>
        /// The list order matters: a page's position is its home page index and its jump number.
        /// </summary>
        private List<KT03Page> pages = new List<KT03Page>();
        [Browsable(false)]
        public List<KT03Page> Pages
        {
            get { return pages; }
            set { pages = value; }
        }
        private List<KT03Schedule> schedules = new List<KT03Schedule>();
        [Browsable(false), XmlArrayItem("Schedule")]
        public List<KT03Schedule> Schedules
        {
            get { return schedules; }
            set { schedules = value; }
        }
        /// <summary>
        /// Only the first ten triggers get these localized names. Any later triggers are numbered
        /// instead.
        /// </summary>
        private readonly string[] triggerNames = { "Doorbell", "AlarmState", "TroubleState", "AlertState", "SecurityOff", "AwayMode", "NightMode", "DayMode", "VacationMode", "EntryAlert" };
        private List<KT03Trigger> triggers = new List<KT03Trigger>();
        [Browsable(false), XmlArrayItem("Trigger")]
        public List<KT03Trigger> Triggers
        {
            get { return triggers; }
            set { triggers = value; }
        }
        /// <summary>
        /// The whole flash image. Encode overwrites every byte, and Decode only reads from it, so
        /// it must hold keypad data before Decode runs.
        /// </summary>
        [XmlIgnore]
        public byte[] Image = new byte[0x200000];               // 2Mbyte flash

        private int scaleScreen = 1;
        [XmlIgnore, Browsable(false)]
        public int ScaleScreen
        {
            get { return scaleScreen; }
            set { scaleScreen = value; }
        }
        /// <summary>
        /// Leaves parent unset. Encode and Decode both dereference parent, so it has to be assigned
        /// before either one is called.
        /// </summary>
        public KT03()
        {
        }
        /// <summary>
        /// The schedule and trigger counts come from the I/O map. Numbers are 1-based, so with
        /// SchedulesCount 3 this creates Schedule01 to Schedule03, numbered 1 to 3.
        /// </summary>
        public KT03(Configuration configuration)
        {
            parent = configuration;
            Type = KeypadType.KT03;

            ModulesIoMap map = configuration.modulesIoMap;

            int schedCount = map.GetValue(typeof(KT03), "SchedulesCount");
            for (int j = 0; j < schedCount; j++)
                schedules.Add(new KT03Schedule(j + 1, string.Format("Schedule{0:d2}", j + 1), parent));

            int ntrig = map.GetValue(typeof(KT03), "TriggersCount");
            for (int j = 0; j < ntrig; j++)
            {
                string name;
                // For example, j = 10 falls past the ten names and becomes "Trigger11".
                if (j < triggerNames.Length)
                    name = SR.GetString(triggerNames[j]);
                else
                    name = string.Format("Trigger{0:d2}", j + 1);
                triggers.Add(new KT03Trigger(j + 1, name, parent));
            }            
        }
        /// <summary>
        /// Builds the full flash image. Fixed fields go in first. Schedules, holidays and triggers
        /// follow. The word, alarm sentence and event log tables and the pages are packed one after
        /// another from DynamicBase. Last comes the three-byte total size.
        /// </summary>
        public void Encode(List<IoMapRange> rangeList)
        {
            // The fill gives every byte not written below the erased-flash value 0xFF, and several
            // tables rely on it as the "empty" marker.
            for (int i = 0; i < Image.Length; i++)
                Image[i] = 0xff;

            ModulesIoMap map = parent.modulesIoMap;

            address = map.GetValue(typeof(KT03), "KeypadId");
            // Only the low 8 bits of Number are kept.
            Image[address] = (byte)Number;
            rangeList.Add(new IoMapRange(address, 1));

            // check if all words (including custom) fit in the vocabulary
            bool useBase;
            // Exactly one of the next two bytes gets wordlistNumber, and the other gets 0xFF. When
            // useBase is true, the number goes into CustomWordlistNumber and WordlistNumber is
            // 0xFF.
            int wordlistNumber = parent.Vocabulary.GetIndex(out useBase);

            address = map.GetValue(typeof(KT03), "WordlistNumber");
			Image[address] = (useBase) ? (byte)0xFF : (byte)wordlistNumber;
            rangeList.Add(new IoMapRange(address, 1));

            address = map.GetValue(typeof(KT03), "CustomWordlistNumber");
			Image[address] = (useBase) ? (byte)wordlistNumber : (byte)0xFF;
            rangeList.Add(new IoMapRange(address, 1));

            // this is used to initialize the RTC in the KT03 - note that when the factory is done it could write this
            // value to the idle timer and power-up timer which would be wrong. Need to keep this in mind
            address = map.GetValue(typeof(KT03), "DateLastWritten");
            // Local time is written as seven BCD bytes: century, year, month, day, hour, minute,
            // second.
            DateTime now = DateTime.Now;
            // The first byte is the century: for 2024 it gives 20, and its BCD form is stored.
            // The next byte holds the last two digits, 24.
            Image[address] = Util.ToBCD(now.Year / 100);
            Image[address+1] = Util.ToBCD(now.Year % 100);
            // The other fields are stored the same way. For example, minute 45 is stored as 0x45.
            Image[address+2] = Util.ToBCD(now.Month);
            Image[address+3] = Util.ToBCD(now.Day);
            Image[address+4] = Util.ToBCD(now.Hour);
            Image[address+5] = Util.ToBCD(now.Minute);
            Image[address+6] = Util.ToBCD(now.Second);
            rangeList.Add(new IoMapRange(address, 7));

            address = map.GetValue(typeof(KT03), "ScreenResolution");
            Image[address] = (byte)5;
            rangeList.Add(new IoMapRange(address, 1));

            address = map.GetValue(typeof(KT03), "Orientation");
            // The raw enum ordinal is written: Portrait 0, Landscape 1, LandscapeInverted 2.
            Image[address] = (byte)orientation;
            rangeList.Add(new IoMapRange(address, 1));

            address = map.GetValue(typeof(KT03), "TextFormat");
            Image[address] = (byte)characterSet;
            rangeList.Add(new IoMapRange(address, 1));

            address = map.GetValue(typeof(KT03), "HomePage");
            // 0xffff is kept when no page name matches; it is the same value as the NoPage special
            // page number.
            int homePageIndex = 0xffff;
            for (int j = 0; j < Pages.Count; j++)
            {
                KT03Page page = Pages[j];
                if (page.Name == homePage)
                {
                    homePageIndex = j;
                    break;
                }
            }
            // The index is stored little-endian. For example, a home page at index 2 is written as
            // 0x02, 0x00, and no match is written as 0xFF, 0xFF.
            Image[address] = (byte)(homePageIndex & 0xff);
            Image[address+1] = (byte)((homePageIndex >> 8) & 0xff);
            rangeList.Add(new IoMapRange(address, 2));

            EncodeDateTexts(rangeList);

            KT03Schedule.Encode(this, rangeList);
            KT03Holiday.Encode(this, rangeList);
            KT03Trigger.Encode(this, rangeList);

            // From here on, the order of the four calls decides the layout. Each one stores its
            // start address in a three-byte pointer field and moves address past its data.
            address = map.GetValue(typeof(KT03), "DynamicBase");
            EncodeWordTable(rangeList);
            EncodeAlarmSentenceTable(rangeList);
            EncodeEventLogTable(rangeList);
            // Passed by ref, so the page data starts right after the event log table and the
            // cursor keeps moving.
            KT03Page.Encode(this, ref address, rangeList);

            // this value is used by the keypad at power up to determine if a full chip erase is needed
            IoMapRange lastRange = rangeList[rangeList.Count-1];
            int totalDataBytes = lastRange.Start+lastRange.Length;
            address = map.GetValue(typeof(KT03), "TotalDataBytes");
            Image[address] = (byte)(totalDataBytes%256);
            Image[address+1] = (byte)(totalDataBytes>>8);
            Image[address+2] = (byte)(totalDataBytes>>16);
            rangeList.Add(new IoMapRange(address, 3));
        }
        /// <summary>
        /// Writes 12 abbreviated month names and 7 abbreviated day names into fixed 16-byte slots.
        /// It then writes the localized "Hol" text in the slot after the days. The texts come from
        /// the current thread culture and are encoded with the keypad's character set.
        /// </summary>
        private void EncodeDateTexts(List<IoMapRange> rangeList)
        {
            byte[] array;
            // Fails here if the selected character set's name is not known to
            // Encoding.GetEncoding.
            Encoding encoding = Encoding.GetEncoding(characterSetNames[(int)characterSet]);
            ModulesIoMap map = parent.modulesIoMap;

            address = map.GetValue(typeof(KT03), "DateTextTable");
            rangeList.Add(new IoMapRange(address, 192));

            // Month i starts at the table address plus i*16. No terminator is written, so the
            // bytes after each name stay 0xFF from the fill.
            for (int i = 0; i < 12; i++)
            {
                array = encoding.GetBytes(Thread.CurrentThread.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames[i]);
                int offset = address;
                foreach (byte b in array)
                    Image[offset++] = b;
                address += 16;
            }

            address = map.GetValue(typeof(KT03), "DayOfWeekTextTable");
            rangeList.Add(new IoMapRange(address, 128));

            for (int i = 0; i < 7; i++)
            {
                // .NET puts Sunday at index 0 of AbbreviatedDayNames. So i = 0 to 5 read Monday to
                // Saturday, and i = 6 wraps to 0 for Sunday.
                int day = i + 1;              // Monday first
                if (day > 6)
                    day = 0;
                array = encoding.GetBytes(Thread.CurrentThread.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[day]);
                int offset = address;
                foreach (byte b in array)
                    Image[offset++] = b;
                address += 16;
            }

            // After the loop, address is the day table start plus 112. This eighth 16-byte slot
            // lies inside the 128-byte range recorded above.
            array = encoding.GetBytes(SR.GetString("Hol"));
            int offset2 = address;
            foreach (byte b in array)
                Image[offset2++] = b;
        }
        /// <summary>
        /// Stores the current address as a three-byte little-endian pointer in the WordTable field.
        /// The table itself is 256 two-byte entries (512 bytes) followed by the word texts. Each
        /// entry is the text's offset from the table start, written high byte first.
        /// </summary>
        private void EncodeWordTable(List<IoMapRange> rangeList)
        {
            Encoding encoding = Encoding.GetEncoding(characterSetNames[(int)characterSet]);
            
            ModulesIoMap map = parent.modulesIoMap;
            int index = map.GetValue(typeof(KT03), "WordTable");
            rangeList.Add(new IoMapRange(index, 3));
            Image[index++] = (byte)(address%256);
            Image[index++] = (byte)(address>>8);
            Image[index] = (byte)(address>>16);
            
            int textStartOffset = 256*2;		// (2 bytes/entry)*256 entries

            // Only entries 0 to 254 are written here. Entry 255 stays 0xFF, 0xFF from the fill,
            // which equals the "no word" value.
            for (int i = 0; i < 255; i++)
            {
                string word = parent.Vocabulary.GetWord(i);
                int offset = 0xffff;				// no word
                // For example, a first word "OPEN" at i = 0 gets offset 512, stored as 0x02, 0x00,
                // and the next word starts at offset 516. An empty word keeps 0xffff.
                if (word.Length > 0)
                {
                    byte[] text = encoding.GetBytes(word);
                    offset = textStartOffset;
                    for (int j = 0; j < text.Length; j++)
                        Image[address+textStartOffset++] = text[j];
                }
                Image[address+i*2] = (byte)(offset>>8);
                Image[address+i*2+1] = (byte)(offset%256);
            }
            // textStartOffset has grown to the table size, index plus texts, so it serves as both
            // the range length and the cursor step.
            rangeList.Add(new IoMapRange(address, textStartOffset));
            address += textStartOffset;
        }
        /// <summary>
        /// Writes a 192-byte index of three-byte entries, one per alarm type in the order of
        /// parent.AlarmTypes, followed by the sentence texts. Each entry holds the phrase number
        /// (low 8 bits) and the text offset stored low byte first, unlike the word table.
        /// </summary>
        private void EncodeAlarmSentenceTable(List<IoMapRange> rangeList)
        {
            Encoding encoding = Encoding.GetEncoding(characterSetNames[(int)characterSet]);

            ModulesIoMap map = parent.modulesIoMap;
            int index = map.GetValue(typeof(KT03), "AlarmSentencesTable");
            rangeList.Add(new IoMapRange(index, 3));
            Image[index++] = (byte)(address%256);
            Image[index++] = (byte)(address>>8);
            Image[index] = (byte)(address>>16);
            
            int textStartOffset = 192;		// (3 bytes/entry)*64 entries

            int j = 0;
            foreach (AlarmType alarmType in parent.AlarmTypes)
            {
                int phraseNumber = alarmType.AlarmPhraseNumber;
                Image[address+j*3] = (byte)phraseNumber;
                Image[address+j*3+1] = (byte)(textStartOffset%256);
                Image[address+j*3+2] = (byte)(textStartOffset>>8);

                // An alarm type with no sentence still gets an offset: the point where the next
                // text begins, so its text is empty.
                if (parent.Vocabulary.SentenceList.ContainsKey(phraseNumber))
                {
                    byte[] text = encoding.GetBytes(parent.Vocabulary.SentenceList[phraseNumber]);
                    for (int k = 0; k < text.Length; k++)
                        Image[address+textStartOffset++] = text[k];
                }
                j++;
            }
            rangeList.Add(new IoMapRange(address, textStartOffset));
            address += textStartOffset;
        }
        /// <summary>
        /// Builds the event log text table in the same pointer, index and text layout. Here the
        /// three-byte slot is chosen by the event type key rather than by position in a list.
        /// </summary>
        private void EncodeEventLogTable(List<IoMapRange> rangeList)
        {
            Encoding encoding = Encoding.GetEncoding(characterSetNames[(int)characterSet]);
            // Fills EventTypes and ParameterTypes before the loop reads them.
            EventLog.LoadConfig();

            ModulesIoMap map = parent.modulesIoMap;
            int index = map.GetValue(typeof(KT03), "EventLogTable");
            rangeList.Add(new IoMapRange(index, 3));
            Image[index++] = (byte)(address % 256);
            // Division gives the same bytes as the shifts used in the other tables, because
            // address is not negative.
            Image[index++] = (byte)(address / 256);
            Image[index] = (byte)(address / (256 * 256));

            int textStartOffset = 192;		// (3 bytes/entry)*64 entries

            for (int i = 0; i < EventLog.EventTypes.Count; i++)
            {
                // A key with no event type leaves its three-byte slot at 0xFF.
                if (!EventLog.EventTypes.ContainsKey(i)) continue;

                string text = EventLog.EventTypes[i].Text;
                string param = EventLog.EventTypes[i].ParamType;
                int paramType = 0;
                // The parameter code is 0 when the type is "None" or not listed in ParameterTypes.
                if ((param != "None") && (EventLog.ParameterTypes.ContainsKey(param))) paramType = EventLog.ParameterTypes[param];
                
                byte[] bytes = encoding.GetBytes(text);
                int offset = textStartOffset;
                for (int j = 0; j < bytes.Length; j++)
                    Image[address + textStartOffset++] = bytes[j];

                Image[address + i * 3] = (byte)paramType;
                Image[address + i * 3 + 1] = (byte)(offset % 256);
                Image[address + i * 3 + 2] = (byte)(offset / 256);
            }
            rangeList.Add(new IoMapRange(address, textStartOffset));
            address += textStartOffset;
        }
        /// <summary>
        /// Reads back only the character set, the orientation and the home page itself, and passes
        /// the rest to the other Decode methods. The home page is resolved after KT03Page.Decode
        /// because it needs the decoded page list.
        /// </summary>
        public override void Decode()
        {
            ModulesIoMap map = parent.modulesIoMap;
            address = map.GetValue(typeof(KT03), "TextFormat");
            byte charSet = Image[address];
            // Values past Chinese, including the 0xff of erased flash, fall back to ISO8859_1.
            if (charSet > (byte)CharacterSets.Chinese)
                characterSet = CharacterSets.ISO8859_1;
            else
                characterSet = (CharacterSets)charSet;

            address = map.GetValue(typeof(KT03), "Orientation");
            orientation = (OrientationType)Image[address];

            KT03Schedule.Decode(this);
            KT03Holiday.Decode(this);
            KT03Page.Decode(this);
            KT03Trigger.Decode(this);

            address = map.GetValue(typeof(KT03), "HomePage");
            // Read little-endian. The 0xffff written for "no home page" is 65535, which is past
            // any page count, so the home page becomes "".
            int index = this.Image[address] + (this.Image[address + 1] << 8);
            if (index < pages.Count)
                homePage = pages[index].Name;
            else
                homePage = "";
        }
        /// <summary>
        /// Resolves a jump target name to a page number. Ordinary page names are checked first and
        /// give their index in Pages. Next, each special page is matched as "*" plus its localized
        /// name; for example, "*" plus the localized "Back" gives 0xfffb. A null or empty name, or
        /// one with no match, returns 0xffff.
        /// </summary>
        public ushort GetPageJumpNumber(string pageName)
        {
            ushort pageNumber = 0xffff;
            if (!String.IsNullOrEmpty(pageName))
            {
                for (int i = 0; i < Pages.Count; i++)
                {
                    if (Pages[i].Name == pageName)
                    {
                        pageNumber = (ushort)i;
                        break;
                    }
                }
                if (pageNumber == 0xffff)
                {
                    for (int i = 0; i < SpecialPages.Length; i++)
                    {
                        string name = SpecialPages[i];
                        if ("*" + SR.GetString(name) == pageName)
                        {
                            pageNumber = (ushort)SpecialPageNumbers[i];
                            break;
                        }
                    }
                }
            }
            return pageNumber;
        }
        /// <summary>
        /// Renders a clone of the object alone on a screen-sized area at scale 1. It crops a
        /// byte-aligned rectangle around the object and converts it to 1 bit per pixel. In portrait
        /// the result is rotated so the stored rows are byte-aligned, then packed into bytes.
        /// </summary>
        public byte[] BitmapToBytes(DrawObject drawObject, Rectangle rect)
        {
            GraphicsList graphicsList = new GraphicsList();
            DrawArea drawArea = new DrawArea(graphicsList);
            drawArea.Size = ScreenSize;
            drawArea.ScaleScreen = 1;
            // The clone is deselected and drawn, and the original object is left unchanged.
            DrawObject clone = drawObject.Clone();
            clone.Selected = false;
            drawArea.GraphicsList.Add(clone);
            Bitmap bitmap = new Bitmap(drawArea.Width, drawArea.Height);
            drawArea.DrawToBitmap(bitmap, new Rectangle(0, 0, drawArea.Width, drawArea.Height));

            Rectangle newRect = new Rectangle();
            Rectangle constrainedRect = DrawObject.ConstrainCoordinates(this, drawObject.EnclosingRectangle);
            if (orientation != OrientationType.Portrait)
            {
                // In landscape the horizontal edges are rounded out to multiples of 8. For
                // example, X 13 and Right 50 give X 8 and right 56 (57 & 0xfff8), so the width is
                // 48, which is 6 bytes per row.
                newRect.X = Math.Min(drawArea.Width - 1, constrainedRect.X) & 0xfff8;
                newRect.Y = Math.Min(drawArea.Height - 1, constrainedRect.Y);
                int right = Math.Min(drawArea.Width, constrainedRect.Right + 7) & 0xfff8;
                newRect.Width = right - newRect.X;
                newRect.Height = Math.Min(drawArea.Height - newRect.Y, constrainedRect.Height);
            }
            else
            {
                // In portrait the vertical edges are rounded instead, because after the 90 degree
                // rotation below the height becomes the row length.
                newRect.X = Math.Min(drawArea.Width - 1, constrainedRect.X);
                newRect.Y = Math.Min(drawArea.Height - 1, constrainedRect.Y) & 0xfff8;
                int bottom = Math.Min(drawArea.Height, constrainedRect.Bottom + 7) & 0xfff8;
                newRect.Width = Math.Min(drawArea.Width - newRect.X, constrainedRect.Width);
                newRect.Height = bottom - newRect.Y;
            }
            Bitmap cropped = new Bitmap(newRect.Width, newRect.Height);
            Graphics g = Graphics.FromImage(cropped);
            g.DrawImage(bitmap, 0, 0, newRect, GraphicsUnit.Pixel);
            g.Dispose();

            Bitmap onebpp = BitmapTo1Bpp(cropped);

            if (orientation == OrientationType.Portrait)
                onebpp.RotateFlip(RotateFlipType.Rotate90FlipNone);
            onebpp.Save("temp.bmp");
            return BitmapToBytes(onebpp);
        }
        /// <summary>
        /// Copies width/8 bytes from each locked row, skipping the stride padding, into one packed
        /// array. This assumes a 1-bit format and a width that is a multiple of 8. For example, 48
        /// by 10 pixels gives 60 bytes.
        /// </summary>
        public static byte[] BitmapToBytes(Bitmap bitmap)
        {
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int numBytes = (bitmap.Width * bitmap.Height) / 8;
            byte[] bitmapBytes = new byte[numBytes];
            for (int i = 0; i < bitmap.Height; i++)
            {
                Marshal.Copy(bitmapData.Scan0 + bitmapData.Stride * i, bitmapBytes, i * bitmap.Width / 8, bitmap.Width / 8);
            }
            bitmap.UnlockBits(bitmapData);
            return bitmapBytes;
        }
        /// <summary>
        /// Makes a 1-bit image by thresholding: a pixel with brightness 0.5 or more sets its bit,
        /// most significant bit leftmost, and other pixels stay 0.
        /// </summary>
        public static Bitmap BitmapTo1Bpp(Bitmap img)
        {
            var w = img.Width;
            var h = img.Height;
            var bmp = new Bitmap(w, h, PixelFormat.Format1bppIndexed);
            var data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);
            for (var y = 0; y < h; y++)
            {
                // Rounds up to whole bytes. For example, w = 13 needs 2 bytes. The row is then
                // copied into the stride-padded scan line.
                var row = new byte[(w + 7) / 8];
                for (var x = 0; x < w; x++)
                    if (img.GetPixel(x, y).GetBrightness() >= 0.5)
                        row[x / 8] |= (byte)(0x80 >> (x % 8));
                Marshal.Copy(row, 0, data.Scan0 + data.Stride * y, row.Length);
            }
            bmp.UnlockBits(data);
            return bmp;
        }
        /// <summary>
        /// Reverses the bitmap encoding. It repeats the byte-aligned rounding to learn the stored
        /// size and copies that many bytes from imageAddress. It unpacks the rows and rotates
        /// portrait images back, then crops to the object's own rectangle.
        /// </summary>
        public static Bitmap BytesToBitmap(KT03 kt03, DrawRectangle drawObject, int imageAddress)
        {
            Rectangle constrained = new Rectangle();
            // Constrains and rounds the rectangle the same way the encoding does for the keypad's
            // orientation, so the byte count matches what was stored at imageAddress.
            Rectangle constrainedRect = DrawObject.ConstrainCoordinates(kt03, drawObject.EnclosingRectangle);
            Size screen = kt03.ScreenSize;
            bool portrait = kt03.Orientation == OrientationType.Portrait;
            if (!portrait)
            {
                constrained.X = Math.Min(screen.Width - 1, constrainedRect.X) & 0xfff8;
                constrained.Y = Math.Min(screen.Height - 1, constrainedRect.Y);
                int right = Math.Min(screen.Width, constrainedRect.Right + 7) & 0xfff8;
                constrained.Width = right - constrained.X;
                constrained.Height = Math.Min(screen.Height - constrained.Y, constrainedRect.Height);
            }
            else
            {
                constrained.X = Math.Min(screen.Width - 1, constrainedRect.X);
                constrained.Y = Math.Min(screen.Height - 1, constrainedRect.Y) & 0xfff8;
                int bottom = Math.Min(screen.Height, constrainedRect.Bottom + 7) & 0xfff8;
                constrained.Width = Math.Min(screen.Width - constrained.X, constrainedRect.Width);
                constrained.Height = bottom - constrained.Y;
            }
            // Portrait data was stored after a 90 degree rotation, so its dimensions are swapped.
            // For example, a constrained 30 by 48 portrait area is stored as 48 by 30, which is
            // 180 bytes, and becomes 30 by 48 again after the Rotate270.
            int storedWidth = portrait ? constrained.Height : constrained.Width;
            int storedHeight = portrait ? constrained.Width : constrained.Height;

            int numBytes = (storedWidth * storedHeight) / 8;
            byte[] bitmapBytes = new byte[numBytes];
            Array.Copy(kt03.Image, imageAddress, bitmapBytes, 0, numBytes);

            Bitmap bitmap = new Bitmap(storedWidth, storedHeight, PixelFormat.Format1bppIndexed);
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, storedWidth, storedHeight), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            for (int i = 0; i < storedHeight; i++)
                Marshal.Copy(bitmapBytes, i*storedWidth/8, bitmapData.Scan0 + bitmapData.Stride * i, storedWidth / 8);
            bitmap.UnlockBits(bitmapData);
            if (portrait)
                bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);

            // The decoded bitmap can be a little larger than the object, so the extra rows or
            // columns are cropped off.
            Rectangle croprect = Rectangle.Intersect(new Rectangle(drawObject.EnclosingRectangle.X - constrained.X, drawObject.EnclosingRectangle.Y - constrained.Y, drawObject.EnclosingRectangle.Width, drawObject.EnclosingRectangle.Height), new Rectangle(0, 0, constrained.Width, constrained.Height));
            // The crop rectangle is given relative to the constrained origin. Intersecting it with
            // the bitmap bounds keeps it inside the decoded image.
            return bitmap.Clone(croprect, PixelFormat.Format1bppIndexed);
        }
    }
}
