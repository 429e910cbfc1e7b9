/*
 * Holds one complete panel configuration: global setting objects, fixed-size tables of list items,
 * the response list, a 32 KB binary image and live status values. The parameterised constructor
 * builds a default configuration whose table sizes come from IoMap keywords. After that, or after
 * an instance is rebuilt from XML or cloned, Initialize must run to reload the XmlIgnore state
 * from the Config files, relink Parent references, upgrade UCM entries to their subclasses and
 * merge tunings. Encode, Decode, GetIoMapRange, SetParent and GetChangedItems walk the public
 * fields by reflection, treating ConfigItem fields, ConfigItem arrays and the List<Response> as
 * their units of work. A static reference index keyed by kind and name is built lazily for
 * GetReferences, cleared by Initialize, and also drives change detection. ToFileSystem produces a
 * copy resized for another file system.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// XmlIgnore keeps a field out of the saved XML, and NonSerialized also keeps it out of binary
    /// serialization. Only public instance fields are visited by the reflection loops below. A new
    /// public ConfigItem field or ConfigItem array is therefore encoded, decoded, parented and
    /// compared without further code, while private fields such as systemSettings are skipped.
    /// </summary>
    [Serializable]
    public class Configuration
    {
        public FileInformation FileInfo;
        /// <summary>
        /// Table of sizes and addresses loaded from Config\iomap.cym for the current FileSystem.
        /// Keyword lookups such as "ZoneCount" decide how many entries each table gets. It is
        /// rebuilt by SetNonSerializedValues, and by ToFileSystem when FileSystem changes.
        /// </summary>
        [XmlIgnore]
        public IoMap IoMap;
        /// <summary>
        /// Loaded from Config\modulesIoMap.cfg alongside IoMap and rebuilt with it in
        /// SetNonSerializedValues.
        /// </summary>
        [XmlIgnore]
        public ModulesIoMap modulesIoMap;
        /// <summary>
        /// True when the IoMap value HResponseCount exceeds 256, for example 300. Every response
        /// number in Image then takes two bytes, low byte first, as StoreResponseNumber and
        /// GetResponseNumber show. At exactly 256 a single byte is used.
        /// </summary>
        [XmlIgnore]
        public bool TwoByteResponses;
        /// <summary>
        /// Copied from the IoMap value numrespcodes each time SetNonSerializedValues runs.
        /// </summary>
        [XmlIgnore]
        public int BytesPerResponse;
        /// <summary>
        /// Set only by Initialize and passed unchanged to the copies made by Clone and
        /// ToFileSystem.
        /// </summary>
        [XmlIgnore]
        public bool OptimizeResponses;
        /// <summary>
        /// The constructor stores the caller's value, but SetNonSerializedValues overwrites it with
        /// the IoMap value DspType, which then picks the entry of tuning.cfgx. ToFileSystem
        /// compares old and new values to decide whether default vocabulary, voice and tunings must
        /// be loaded.
        /// </summary>
        [XmlIgnore]
        public int DspType;
        /// <summary>
        /// Named values for DspType; ReadDump derives 0 for file systems below 27 and 1 otherwise.
        /// </summary>
        public static class DspTypes
        {
            public const int C802 = 0;
            public const int Type4K = 1;
        }
        /// <summary>
        /// The tuning.cfgx entry selected by DspType; UpdateTuning walks its Items in order and
        /// rebuilds Tunings from them.
        /// </summary>
        [XmlIgnore]
        public TuningConfig TuningConfig;

        /// <summary>
        /// Taken from SystemSettings.SoftwareProductName in SetNonSerializedValues.
        /// </summary>
        [XmlIgnore]
        public string ProductName;

        /// <summary>
        /// String resources read from the embedded Comfigurator.Text.Resources of the running
        /// assembly, recreated by SetNonSerializedValues.
        /// </summary>
        [XmlIgnore]
        public ResourceManager RM;
        /// <summary>
        /// Opened on the ifr folder under the common application data path for the company and
        /// product named in SystemSettings.
        /// </summary>
        [XmlIgnore]
        public IrDatabase IrDatabase;

        // Global Settings
        public Vocab Vocabulary;
        /// <summary>
        /// Kept from the last Initialize call so Clone and ToFileSystem can initialise their copies
        /// the same way. Being private, it is neither saved to XML nor seen by the reflection
        /// loops, and it is null until Initialize has run.
        /// </summary>
        private SystemSettings systemSettings;
        /// <summary>
        /// Single settings objects, each handled whole by the reflection loops in Encode, Decode,
        /// SetParent and GetChangedItems.
        /// </summary>
        public ConfigInfo ConfigInfo;
        public ModulesSettings Modules;
        public Voice Voice;
        public Dialling Dialling;
        public Answering Answering;
        public CMS Cms;
        public Arming Arming;
        public MiscellaneousEvents MiscellaneousEvents;
        public Status Status;
        public SoundType[] SoundTypes;
        public AlarmType[] AlarmTypes;
        public SirenType[] SirenTypes;
        public NDAlarm[] NDAlarms;
        public ZoneType[] ZoneTypes;
        public Zone[] Zones;
        /// <summary>
        /// Rebuilt by UpdateTuning so that its Number values follow the order and set of indices in
        /// TuningConfig.
        /// </summary>
        public Tuning[] Tunings;
        public PhoneNumber[] PhoneNumbers;
        public CMSFormat[] CMSFormats;
        public Authorisation[] Authorisations;
        public ControlMenuGroup[] ControlMenuGroups;
        public KPFunction[] KPFunctions;
        public X10Rx[] X10Rxs;
        public X10Tx[] X10Txs;
        public IrRx[] IrRxs;
        public IrTx[] IrTxs;
        public Holiday[] Holidays;
        public TimeProgram[] TimePrograms;
        public Reminder[] Reminders;
        public VacationProgram[] VacationPrograms;
        public Counter[] Counters;
        public Flag[] Flags;
        public Output[] Outputs;
        public Timer[] Timers;
        /// <summary>
        /// Sized to eight entries per switch module, using the IoMap value maxswitchmod.
        /// </summary>
        public ScsRioResponse[] ScsRioResponses;
        /// <summary>
        /// Created only when IoMap defines roomirtab, so it can be null; ToCCL and ToFileSystem
        /// treat null as empty.
        /// </summary>
        public RoomResponse[] RoomResponses;
        /// <summary>
        /// Created only when IoMap defines numsensors and otherwise null, handled like
        /// RoomResponses.
        /// </summary>
        public SensorResponse[] SensorResponses;
        /// <summary>
        /// Starts empty. Initialize swaps plain UCM entries for their type-specific subclasses, and
        /// UpdateUcms derives the module count from their numbers.
        /// </summary>
        public UCM[] UCMs;
        /// <summary>
        /// Fixed at 52 entries by the constructor; GetIoMapRange also asks LatLong for its range
        /// whenever this table is included.
        /// </summary>
        public SunriseSunset[] SunriseSunsets;
        public LatLong LatLong;
        [XmlIgnore]
        public byte[] Image = new byte[32*1024];
        /// <summary>
        /// A list rather than an array, so every reflection loop handles it in a separate branch.
        /// </summary>
        public List<Response> Responses;
        /// <summary>
        /// May be missing after loading. Initialize replaces null with an empty array, as it does
        /// for DoorStations, Slaves and ScsRios, because SetParent and the Update methods enumerate
        /// them.
        /// </summary>
        public Keypad[] Keypads;
        public DoorStation[] DoorStations;
        public Slave[] Slaves;
        public ScsRio[] ScsRios;
        [XmlIgnore]
        public List<KeyValuePair<string, List<string>>> ActionList = new List<KeyValuePair<string, List<string>>>();
        [XmlAttribute]
        public int FileSystem = 0;
        [NonSerialized]
        [XmlIgnore]
        public ResponseAction.ActionSecurityMode SecurityMode = ResponseAction.ActionSecurityMode.SecurityOff;

        [NonSerialized]
        [XmlIgnore]
        public int AlarmTypeNo;
        [NonSerialized]
        [XmlIgnore]
        public AlarmType.AlarmState AlarmState = AlarmType.AlarmState.Idle;

        // Status
        [NonSerialized]
        [XmlIgnore]
        public int ArmNotReady;
        /// <summary>
        /// Status counters, flags and lists of numbers start at zero, false or empty on every new
        /// instance.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public int EntryExitTimer;
        [NonSerialized]
        [XmlIgnore]
        public bool EntryDelay;
        [NonSerialized]
        [XmlIgnore]
        public bool PhoneTrouble;
        [NonSerialized]
        [XmlIgnore]
        public List<int> CommsFailure = new List<int>();
        [NonSerialized]
        [XmlIgnore]
        public List<int> LowBattery = new List<int>();
        [NonSerialized]
        [XmlIgnore]
        public bool ACFailure;
        [NonSerialized]
        [XmlIgnore]
        public List<int> ZoneTrouble = new List<int>();
        [NonSerialized]
        [XmlIgnore]
        public List<int> RS485Trouble = new List<int>();
        [NonSerialized]
        [XmlIgnore]
        public List<int> GSMTrouble = new List<int>();
        [NonSerialized]
        [XmlIgnore]
        public List<int> Tamper = new List<int>();
        [NonSerialized]
        [XmlIgnore]
        public List<int> UserAlarm = new List<int>();
        [NonSerialized]
        [XmlIgnore]
        public List<int> RS485Alarm = new List<int>();
        [NonSerialized]
        [XmlIgnore]
        public int ZoneNotReady;

        [NonSerialized]
        [XmlIgnore]
        public int ActionPadding;

        [NonSerialized]
        [XmlIgnore]
        public UcmInfo[] UcmInformation;

        /// <summary>
        /// Defaults to Comfigurator on every new instance.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public ApplicationTargetType ApplicationTarget = ApplicationTargetType.Comfigurator;

        [NonSerialized]
        [XmlIgnore]
        public bool WarnKnx = false;

        /// <summary>
        /// Clone copies this value across explicitly after Util.Clone.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public bool KnxNewFormat = false;

        /// <summary>
        /// Used when an instance is rebuilt from XML: it only allocates Image, and every other
        /// field comes from the file or from a later Initialize call.
        /// </summary>
        public Configuration()
        {
            Image = new Byte[32768];
        }

        /// <summary>
        /// Builds a default configuration for the given file system. IoMap is created before any
        /// table because InitializeList is given either an IoMap keyword or a count read from it.
        /// The result has not been through Initialize, so RM, TuningConfig and systemSettings are
        /// still null and ActionList is empty.
        /// </summary>
        public Configuration(int fileSystem, int dspType, bool generateNames, string productName)
        {
            FileSystem = fileSystem;
            DspType = dspType;

            FileInfo = new FileInformation();
            Vocabulary = new Vocab(this);
            IoMap = new IoMap(@"Config\iomap.cym", fileSystem);
            modulesIoMap = new ModulesIoMap(@"Config\modulesIoMap.cfg");
            ConfigInfo = new ConfigInfo(this);
            Modules = new ModulesSettings(this);
            Voice = new Voice(this);
            Cms = new CMS(this);
            Arming = new Arming(this);
            Dialling = new Dialling(this);
            Answering = new Answering(this);
            MiscellaneousEvents = new MiscellaneousEvents(this);
            Status = new Status();
            LatLong = new LatLong();
            SoundTypes = (SoundType[])ConfigListItem.InitializeList(this, typeof(SoundType), "SoundCount");
            int sirenCount = IoMap.GetValue("SirenCount");
            SirenTypes = (SirenType[])ConfigListItem.InitializeList(this, typeof(SirenType), sirenCount);
            // The AlarmTypes table gets one entry fewer than AlarmTCount, and ZoneTypes one fewer
            // than ZoneTCount; ToFileSystem applies the same minus one when resizing.
            int alarmTypes = IoMap.GetValue("AlarmTCount") - 1;
            AlarmTypes = (AlarmType[])ConfigListItem.InitializeList(this, typeof(AlarmType), alarmTypes);
            NDAlarms = (NDAlarm[])ConfigListItem.InitializeList(this, typeof(NDAlarm), "NonDCount");
            int zoneTypes = IoMap.GetValue("ZoneTCount") - 1;
            ZoneTypes = (ZoneType[])ConfigListItem.InitializeList(this, typeof(ZoneType), zoneTypes);
            Zones = (Zone[])ConfigListItem.InitializeList(this, typeof(Zone), "ZoneCount");
            PhoneNumbers = (PhoneNumber[])ConfigListItem.InitializeList(this, typeof(PhoneNumber), "PhoneCount");
            CMSFormats = (CMSFormat[])ConfigListItem.InitializeList(this, typeof(CMSFormat), "CMSCount");
            Authorisations = (Authorisation[])ConfigListItem.InitializeList(this, typeof(Authorisation), "SignInCount");
            // RemoveAt(16) requires the list to hold at least 17 entries and throws
            // ArgumentOutOfRangeException otherwise; entries after position 16 shift down by one.
            List<Authorisation> temp = new List<Authorisation>(Authorisations);
            temp.RemoveAt(16);  // remove extra element added in InitializeList
            Authorisations = temp.ToArray();
            // Control menu groups are built directly rather than through InitializeList, one per
            // maxsets, numbered from 0.
            ControlMenuGroups = new ControlMenuGroup[IoMap.GetValue("maxsets")];
            for (int i = 0; i < ControlMenuGroups.Length; i++)
            {
                ControlMenuGroups[i] = new ControlMenuGroup(this, null);
                ControlMenuGroups[i].Number = i;
            }
            // Fixed at 16 keypad functions regardless of IoMap.
            KPFunctions = (KPFunction[])ConfigListItem.InitializeList(this, typeof(KPFunction), 16);
            // X10 tables are filled by the classes' own static helpers, which receive this
            // configuration.
            X10Tx.InitializeList(this);
            X10Rx.InitializeList(this);
            IrTxs = (IrTx[])ConfigListItem.InitializeList(this, typeof(IrTx), "IRCount");
            IrRxs = (IrRx[])ConfigListItem.InitializeList(this, typeof(IrRx), "numirrxcodes");
            Holidays = (Holiday[])ConfigListItem.InitializeList(this, typeof(Holiday), "HolidayCount");
            TimePrograms = (TimeProgram[])ConfigListItem.InitializeList(this, typeof(TimeProgram), "TimeRespCount");
            Reminders = (Reminder[])ConfigListItem.InitializeList(this, typeof(Reminder), "numReminders");
            VacationPrograms = (VacationProgram[])ConfigListItem.InitializeList(this, typeof(VacationProgram), "VacationCount");
            Counters = (Counter[])ConfigListItem.InitializeList(this, typeof(Counter), "numcounters");
            Flags = (Flag[])ConfigListItem.InitializeList(this, typeof(Flag), "numflags");
            // Outputs use a longer InitializeList overload with fixed arguments plus eight entries
            // per switch module. Resize repeats exactly these arguments, so a resized table
            // matches a fresh one.
            Outputs = (Output[])ConfigListItem.InitializeList(this, typeof(Output), 64, "ScsRioOutput",
                129, IoMap.GetValue("maxswitchmod") * 8);
            Timers = (Timer[])ConfigListItem.InitializeList(this, typeof(Timer), "numusertimers");
            ScsRioResponses = (ScsRioResponse[])ConfigListItem.InitializeList(this, typeof(ScsRioResponse),
                IoMap.GetValue("maxswitchmod") * 8);
            // Optional tables: when the keyword is not defined, the field stays null.
            if (IoMap.Defined("roomirtab"))
                RoomResponses = (RoomResponse[])ConfigListItem.InitializeList(this, typeof(RoomResponse), 12);
            if (IoMap.Defined("numsensors"))
                SensorResponses = (SensorResponse[])ConfigListItem.InitializeList(this, typeof(SensorResponse), "numsensors");
            // UCMs and Keypads start with no entries.
            UCMs = (UCM[])ConfigListItem.InitializeList(this, typeof(UCM), 0);
            SunriseSunsets = (SunriseSunset[])ConfigListItem.InitializeList(this, typeof(SunriseSunset), 52);

            Responses = new List<Response>();
            Keypads = (Keypad[])ConfigListItem.InitializeList(this, typeof(Keypad), 0);
        }

        /// <summary>
        /// Brings a deserialised or cloned instance into working order, and the order of steps
        /// matters. Null module arrays are replaced first because SetParent enumerates them, and
        /// UpdateTuning must follow SetNonSerializedValues because it needs TuningConfig. Clearing
        /// the static reference index last makes the next GetReferences rebuild it from this state.
        /// </summary>
        public void Initialize(SystemSettings systemSettings, bool optimizeResponses)
        {
            if (Keypads == null) Keypads = new Keypad[0];
            if (DoorStations == null) DoorStations = new DoorStation[0];
            if (Slaves == null) Slaves = new Slave[0];
            if (ScsRios == null) ScsRios = new ScsRio[0];

            this.systemSettings = systemSettings;
            OptimizeResponses = optimizeResponses;
            SetParent();
            SetNonSerializedValues(systemSettings);
            // A file without LatLong gets a fresh one; its Parent is set by hand because SetParent
            // has already run.
            if (LatLong == null)
            {
                LatLong = new LatLong();
                LatLong.Parent = this;
            }
            AlarmType.Fixup(this);

            //convert all UCM to subclasses
            List<UCM> newUcms = new List<UCM>();
            bool updated = false;
            // Each entry whose Type is CBus, GSM, HDL or ZWave, but whose object is not yet the
            // matching subclass, is replaced by a new subclass instance. The new instance carries
            // over only Number, Name and Type, with Parent set to this. Any other UCM, including
            // ones already converted, is kept as is. For example, a plain UCM with Type GSM and
            // Number 2 becomes a UcmGsm numbered 2.
            for (int i = 0; i < UCMs.Length; i++)
            {
                UCM originalUcm = UCMs[i];
                if (originalUcm.Type == UCM.UcmType.CBus && !(originalUcm is UcmCbus))
                {
                    UcmCbus newUcm = new UcmCbus { Number = originalUcm.Number, Name = originalUcm.Name, Type=originalUcm.Type, Parent=this};
                    newUcms.Add(newUcm);
                    updated = true;
                }
                else if (originalUcm.Type == UCM.UcmType.GSM && !(originalUcm is UcmGsm))
                {
                    UcmGsm newUcm = new UcmGsm() { Number = originalUcm.Number, Name = originalUcm.Name, Type = originalUcm.Type, Parent=this };
                    newUcms.Add(newUcm);
                    updated = true;
                }
                else if (originalUcm.Type == UCM.UcmType.HDL && !(originalUcm is UcmHdl))
                {
                    UcmHdl newUcm = new UcmHdl() { Number = originalUcm.Number, Name = originalUcm.Name, Type = originalUcm.Type, Parent=this };
                    newUcms.Add(newUcm);
                    updated = true;
                }
                else if (originalUcm.Type == UCM.UcmType.ZWave && !(originalUcm is UcmZWave))
                {
                    UcmZWave newUcm = new UcmZWave() { Number = originalUcm.Number, Name = originalUcm.Name, Type = originalUcm.Type, Parent=this };
                    newUcms.Add(newUcm);
                    updated = true;
                }
                else
                {
                    newUcms.Add(originalUcm);
                }
            }
            // The array is only replaced when at least one entry was converted; otherwise the
            // original array object stays.
            if (updated)
            {
                UCMs = newUcms.ToArray();
            }

            UpdateTuning();
            // The index is static, so this clears it for every instance, not just this one.
            references.Clear();
        }

        /// <summary>
        /// Merges the stored Tunings with TuningConfig.Items, walking both like two sorted lists,
        /// so both must be ascending: by Number and by Index respectively. For example, stored
        /// numbers 1, 3, 5 against indices 1, 2, 3 give: 1 kept with its value, 2 created with its
        /// default, 3 kept. Tuning 5 is dropped because the loop ends once the config items are
        /// exhausted.
        /// </summary>
        private void UpdateTuning()
        {
            List<Tuning> list = new List<Tuning>();
            int tuningIndex = 0;
            int configIndex = 0;
            if (Tunings == null)
                Tunings = new Tuning[0];
            while (configIndex < TuningConfig.Items.Count)
            {
                // Either the stored list is used up or the stored number is beyond this index, so
                // the config item has no stored tuning yet and one is created from its default.
                if (tuningIndex >= Tunings.Length || Tunings[tuningIndex].Number > TuningConfig.Items[configIndex].Index)
                {
                    // Completely new tuning item
                    Tuning tuning = new Tuning(this, TuningConfig.Items[configIndex].Description);
                    tuning.Number = TuningConfig.Items[configIndex].Index;
                    tuning.Value = TuningConfig.Items[configIndex].Default;
                    // A maximum above 255, for example 1000, needs two bytes.
                    tuning.TwoByte = TuningConfig.Items[configIndex].Maximum > 255;
                    list.Add(tuning);
                    configIndex++;
                }
                else if (Tunings[tuningIndex].Number < TuningConfig.Items[configIndex].Index)
                {
                    // Tuning item removed
                    tuningIndex++;
                }
                else
                {
                    // Item exists, so update some attributes from config file
                    Tuning tuning = Tunings[tuningIndex];
                    // The user's Value is kept; only the description and the byte width come from
                    // the config file.
                    tuning.Name = TuningConfig.Items[configIndex].Description;
                    tuning.TwoByte = TuningConfig.Items[configIndex].Maximum > 255;
                    list.Add(tuning);
                    configIndex++;
                    tuningIndex++;
                }
            }
            Tunings = list.ToArray();
        }

        /// <summary>
        /// Recreates every field that is not stored in XML. The Config paths for IoMap,
        /// modulesIoMap and actions.xml are relative and resolve against the current directory,
        /// while tuning.cfgx is looked up under Application.StartupPath. Vocabulary must already
        /// exist, since Vocabulary.Initialize is called on it.
        /// </summary>
        public void SetNonSerializedValues(SystemSettings systemSettings)
        {
            RM = new ResourceManager("Comfigurator.Text.Resources", Assembly.GetExecutingAssembly());
            IoMap = new IoMap(@"Config\iomap.cym", FileSystem);
            modulesIoMap = new ModulesIoMap(@"Config\modulesIoMap.cfg");
            TwoByteResponses = IoMap.GetValue("HResponseCount") > 256;
            BytesPerResponse = IoMap.GetValue("numrespcodes");
            // From here on, DspType reflects the IoMap, not the value passed to the constructor.
            DspType = IoMap.GetValue("DspType");
            ProductName = systemSettings.SoftwareProductName;
            Vocabulary.Initialize(this);
            // Built as CommonApplicationData\Company\SoftwareProductName, with both parts taken
            // from SystemSettings.
            string configPath =
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                            Path.Combine(systemSettings.Company, systemSettings.SoftwareProductName));
            IrDatabase = new IrDatabase(Path.Combine(configPath, "ifr"));
            // Runs after IrDatabase has been assigned for this instance.
            IrTx.RefreshAll(this);
            string configDataFolder = Path.Combine(Application.StartupPath, "Config");
            // tuning.cfgx holds a list with one TuningConfig per DSP type, indexed by DspType; a
            // DspType outside the list throws ArgumentOutOfRangeException.
            List<TuningConfig> list = Util.XmlDeserialize<List<TuningConfig>>(Path.Combine(configDataFolder, "tuning.cfgx"));
            TuningConfig = list[DspType];
            BuildActionList();
        }

        /// <summary>
        /// Reads actions.xml, which must have an Actions root containing only Category elements,
        /// each with a name attribute. Each Category must contain only Action elements with a class
        /// attribute. Any other node, including an XML comment node, throws, and a missing
        /// attribute fails with a NullReferenceException. The list is cleared first, so calling
        /// this again replaces rather than appends.
        /// </summary>
        private void BuildActionList()
        {
            ActionList.Clear();
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs or external entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            try
            {
                doc.Load(@"Config\actions.xml");
            }
            catch (Exception e)
            {
                // The new exception carries only the original message, not the original exception.
                throw new Exception(string.Format("Failed to load actions.xml: {0}", e.Message));
            }
            XmlNode rootNode = doc.DocumentElement;
            if (rootNode.Name != "Actions")
                throw new Exception("Invalid format in actions.xml");
            foreach (XmlNode categoryNode in rootNode.ChildNodes)
            {
                if (categoryNode.Name != "Category")
                    throw new Exception("Invalid format in actions.xml");
                string category = categoryNode.Attributes["name"].Value;
                List<string> fullList = new List<string>();
                foreach (XmlNode actionNode in categoryNode.ChildNodes)
                {
                    if (actionNode.Name != "Action")
                        throw new Exception("Invalid format in actions.xml");
                    fullList.Add(actionNode.Attributes["class"].Value);
                }
                ActionList.Add(new KeyValuePair<string, List<string>>(category, fullList));
            }
        }

        /// <summary>
        /// Points the back-references of every configuration object at this instance. Top-level
        /// ConfigItem fields and ConfigItem arrays are found by reflection. Nested objects reached
        /// only through a parent, such as control menu items, UCM subitems and keypad pages, are
        /// walked by hand after the loop.
        /// </summary>
        public void SetParent()
        {
            FieldInfo[] fis = GetType().GetFields();
            foreach (FieldInfo fi in fis)
            {
                object o = fi.GetValue(this);
                if (o is ConfigItem)
                {
                    ConfigItem item = o as ConfigItem;
                    item.Parent = this;
                }
                else if (o is Array)
                {
                    Array array = (Array)o;
                    // An array is recognised by its first element, so empty arrays, and arrays
                    // whose first slot is null, are left alone.
                    if ((array.GetLength(0) > 0) && (array.GetValue(0) is ConfigItem))
                    {
                        foreach (object element in array)
                        {
                            ConfigItem item = (ConfigItem)element;
                            item.Parent = this;
                        }
                    }
                }
                else if (o is List<Response>)	// special case
                {
                    List<Response> list = (List<Response>)o;
                    foreach (Response response in list)
                    {
                        response.Parent = this;
                        foreach (ResponseAction ra in response.Actions)
                            SetParent(ra);
                        foreach (ResponseAction ra in response.NormalizedActions)
                            SetParent(ra);
                    }
                }
            }

            // Requires ControlMenuGroups and every group's ControlMenuItems to be non-null.
            foreach (ControlMenuGroup cmg in ControlMenuGroups)
            {
                foreach (ControlMenuItem cmi in cmg.ControlMenuItems)
                {
                    cmi.Parent = this;
                    foreach (ControlMenuSubItem cmsi in cmi.ControlMenuSubItems)
                    {
                        cmsi.Parent = this;
                    }
                }
            }
            // The subitems take ucm.Parent, which the array pass above has just set to this.
            // Running this loop before that pass would link them to a stale parent.
            foreach (UCM ucm in UCMs)
            {
                if (ucm is UcmHdl)
                {
                    UcmHdl ucmHdl = (UcmHdl)ucm;
                    foreach (UcmHdlComfortControlCounter counter in ucmHdl.UcmHdlComfortControlCounters)
                    {
                        counter.Configuration = ucmHdl.Parent;
                    }
                    foreach (UcmHdlControlCounter counter in ucmHdl.UcmHdlControlCounters)
                    {
                        counter.Configuration = ucmHdl.Parent;
                    }
                }
                else if (ucm is UcmKnx)
                {
                    UcmKnx ucmKnx = (UcmKnx)ucm;
                    foreach (UcmKnxToComfort configItem in ucmKnx.UcmKnxToComfortList)
                    {
                        configItem.Configuration = ucmKnx.Parent;
                    }
                    foreach (UcmComfortToKnx configItem in ucmKnx.UcmComfortToKnxList)
                    {
                        configItem.Configuration = ucmKnx.Parent;
                    }
                }
                else if (ucm is UcmVelbus)
                {
                    UcmVelbus ucmVelbus = (UcmVelbus)ucm;
                    foreach (UcmVelbusToComfort configItem in ucmVelbus.UcmVelbusToComfortList)
                    {
                        configItem.Configuration = ucmVelbus.Parent;
                    }
                }
                else if (ucm is UcmZWave)
                {
                    UcmZWave ucmZWave = (UcmZWave)ucm;
                    foreach (UcmZWaveCounter counter in ucmZWave.UcmZWaveCounters)
                    {
                        counter.Configuration = ucmZWave.Parent;
                    }
                }
            }
            // Keypads already got their Parent in the array pass; this loop adds the KT03-specific
            // children. Each page points to its keypad, each drawn object to its page's Screen,
            // and each button's border to its button.
            foreach (Keypad keypad in Keypads)
            {
                keypad.Parent = this;
                if (keypad is KT03)
                {
                    KT03 kt03 = (KT03)keypad;
                    foreach (KT03Page page in kt03.Pages)
                    {
                        page.ParentKT03 = kt03;
                        foreach (DrawObject drawObject in page.GraphicsList.DrawObjects)
                        {
                            drawObject.Parent = page.Screen;
                            if (drawObject is DrawButton)
                                ((DrawButton)drawObject).Border.Parent = (DrawButton)drawObject;
                        }
                    }
                    foreach (KT03Schedule schedule in kt03.Schedules)
                    {
                        schedule.Parent = this;
                    }
                    foreach (KT03Trigger trigger in kt03.Triggers)
                    {
                        trigger.Parent = this;
                    }
                }
            }
        }

        /// <summary>
        /// Links an action and, for ResponseIf, every action in its If and Else lists, recursing to
        /// any depth of nesting.
        /// </summary>
        public void SetParent(ResponseAction action)
        {
            action.Configuration = this;
            if (action is ResponseIf)
            {
                ResponseIf ri = (ResponseIf)action;
                foreach (ResponseAction ra in ri.IfActions)
                    SetParent(ra);
                foreach (ResponseAction ra in ri.ElseActions)
                    SetParent(ra);
            }
        }
        /// <summary>
        /// Deep copy that behaves like a freshly loaded file: after Util.Clone, the copy gets
        /// KnxNewFormat by hand and then goes through Initialize with this instance's settings.
        /// systemSettings must already be set by an earlier Initialize, because
        /// SetNonSerializedValues reads SoftwareProductName from it.
        /// </summary>
        public Configuration Clone()
        {
            Configuration config = (Configuration)Util.Clone(this);
            config.KnxNewFormat = KnxNewFormat;
            config.Initialize(systemSettings, OptimizeResponses);
            return config;
        }


        public enum ApplicationTargetType { Comfigurator, WizComfort800x600, WizComfortFull }

        /// <summary>
        /// Writes a response number at address and returns the next free address. With
        /// TwoByteResponses, 300 is stored as 44 then 1 (300 % 256 and 300 / 256) and address + 2
        /// is returned. Otherwise the byte cast keeps only the low byte, so 300 would become 44,
        /// and address + 1 is returned.
        /// </summary>
        public int StoreResponseNumber(int address, int responseNumber)
        {
            if (TwoByteResponses)
            {
                Image[address] = (byte)(responseNumber % 256);
                Image[address + 1] = (byte)(responseNumber / 256);
                return address + 2;
            }
            else
            {
                Image[address] = (byte)responseNumber;
                return address + 1;
            }
        }

        /// <summary>
        /// Reverses StoreResponseNumber. With two-byte responses, the bytes 44 and 1 give 44 + (1
        /// &lt;&lt; 8) = 300 and the address advances by 2; otherwise it advances by 1.
        /// </summary>
        public int GetResponseNumber(int address, out int responseNumber)
        {
            responseNumber = Image[address];
            if (TwoByteResponses)
            {
                responseNumber = responseNumber + (Image[address + 1] << 8);
                return address + 2;
            }
            else
            {
                return address + 1;
            }
        }

        /// <summary>
        /// Reads a response number at address and looks up its name in Responses. The reserved name
        /// NullResponse is returned as null. Returns the address after the number.
        /// </summary>
        public int GetResponseName(int address, out string responseName)
        {
            int responseNumber;
            int outAddress = GetResponseNumber(address, out responseNumber);
            string name = ConfigListItem.GetListItemName(Responses, responseNumber);
            if (name == "NullResponse")
                responseName = null;
            else
                responseName = name;
            return outAddress;
        }

        /// <summary>
        /// Collects IoMap ranges for the chosen types, or for all types when types is null. The
        /// filter compares the exact runtime type, so a subclass such as UcmGsm does not match
        /// typeof(UCM). For a table, only the first element is asked, once for the whole array.
        /// </summary>
        public List<IoMapRange> GetIoMapRange(List<Type> types)
        {
            List<IoMapRange> list = new List<IoMapRange>();
            FieldInfo[] fis = GetType().GetFields();
            foreach (FieldInfo fi in fis)
            {
                object o = fi.GetValue(this);
                if (o is ConfigItem)
                {
                    ConfigItem item = o as ConfigItem;
                    if (types == null || types.Contains(item.GetType()))
                        item.GetIoMapRange(list);
                }
                else if (o is Array)
                {
                    Array array = (Array)o;
                    if ((array.GetLength(0) > 0) && (array.GetValue(0) is ConfigItem))
                    {
                        ConfigItem item = ((ConfigItem[])array)[0];
                        if (types == null || types.Contains(item.GetType()))
                        {
                            item.GetIoMapRange(list);
                            // LatLong has no table of its own, so its range is added along with
                            // the sunrise and sunset table.
                            if (item is SunriseSunset)
                                LatLong.GetIoMapRange(list);
                        }
                    }
                }
                else if (o is List<Response>)	// special case
                {
                    if (types == null || types.Contains(typeof(Response)))
                        Response.GetIoMapRange(list, this);
                }
            }
            return list;
        }

        /// <summary>
        /// Rebuilds Image from the settings. The image is first filled with 0xFF, so every byte
        /// that no item writes keeps that value. Bytes 0 to 2 form a header; then the responses are
        /// encoded before every other item, and IR transmit codes are encoded last.
        /// </summary>
        public void Encode()
        {
            int j;
            for (j = 0; j < Image.Length; j++)
            {
                Image[j] = 0xFF;
            }

            // A custom vocabulary is marked by 0xFE in byte 0 with its number in byte 1; a
            // standard one puts its number in byte 0 and 0xFF in byte 1.
            if (ConfigInfo.ComfortVocabCustom)
            {
                Image[0] = 0xFE;
                Image[1] = (byte)ConfigInfo.ComfortVocab;
            }
            else
            {
                Image[0] = (byte)ConfigInfo.ComfortVocab;
                Image[1] = 0xFF;
            }
            Image[2] = (byte)FileSystem;

            Response.EncodeResponses(this);

            FieldInfo[] fis = GetType().GetFields();
            foreach (FieldInfo fi in fis)
            {
                object o = fi.GetValue(this);
                if (o is ConfigItem)
                {
                    ConfigItem item = o as ConfigItem;
                    item.Encode();
                }
                else if (o is Array)
                {
                    Array array = (Array)o;
                    // The cast to ConfigItem[] works through array covariance, because the
                    // elements derive from ConfigItem.
                    if ((((Array)o).GetLength(0) > 0) && (((Array)o).GetValue(0) is ConfigItem))
                    {
                        foreach (ConfigItem item in (ConfigItem[])o)
                        {
                            item.Encode();
                        }
                    }
                }
                else if (o is List<Response>)	// special case
                {
                    List<Response> list = (List<Response>)o;
                    foreach (Response response in list)
                    {
                        response.Encode();
                    }
                }
            }
            IrTx.EncodeAll(this);
        }

        /// <summary>
        /// Reads settings back from Image, limited to the given types or all types when types is
        /// null. Unlike GetIoMapRange, each array element is tested on its own runtime type. After
        /// decoding, each response's ActionSource text is regenerated from its decoded Actions, so
        /// it matches the image.
        /// </summary>
        public void Decode(List<Type> types)
        {
            if (types == null || types.Contains(typeof(Response)))
            {
                Response.Decode(this);
            }
            FieldInfo[] fis = GetType().GetFields();
            foreach (FieldInfo fi in fis)
            {
                object o = fi.GetValue(this);
                if (o is ConfigItem)
                {
                    ConfigItem item = o as ConfigItem;
                    if (types == null || types.Contains(item.GetType()))
                        item.Decode();
                }
                else if (o is Array)
                {
                    Array array = (Array)o;
                    if ((array.GetLength(0) > 0) && (array.GetValue(0) is ConfigItem))
                    {
                        foreach (ConfigItem item in (ConfigItem[])o)
                        {
                            if (types == null || types.Contains(item.GetType()))
                                item.Decode();
                        }
                    }
                }
            }
            if (types == null || types.Contains(typeof(IrTx)))
                IrTx.DecodeAll(this);
            if (types == null || types.Contains(typeof(Response)))
                foreach (Response response in Responses)
                    response.ActionSource = Response.ToSource(response.Actions, this);
        }

        /// <summary>
        /// Produces the text export: a Version line with FileSystem, for example Version=34, then
        /// each section in a fixed order. Control menu groups are all written before any of their
        /// items, and both are given the group's position in the array.
        /// </summary>
        public string ToCCL()
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(string.Format("Version={0}", FileSystem));

            result.Append(Vocabulary.ToCCL());
            result.Append(ConfigInfo.ToCCL());
            result.Append(Modules.ToCCL());
            result.Append(Voice.ToCCL());
            result.Append(Dialling.ToCCL());
            result.Append(Answering.ToCCL());
            result.Append(Cms.ToCCL());
            result.Append(MiscellaneousEvents.ToCCL());
            result.Append(Arming.ToCCL());
            result.Append(LatLong.ToCCL());

            foreach (IrTx irTx in IrTxs)
            {
                result.Append(irTx.ToCCL());
            }
            result.Append(Tuning.ToCCL(this));
            foreach (Zone zone in Zones)
            {
                result.Append(zone.ToCCL());
            }
            foreach (ZoneType zoneType in ZoneTypes)
            {
                result.Append(zoneType.ToCCL());
            }
            foreach (AlarmType alarmType in AlarmTypes)
            {
                result.Append(alarmType.ToCCL());
            }
            foreach (NDAlarm nonDAlarm in NDAlarms)
            {
                result.Append(nonDAlarm.ToCCL());
            }
            foreach (SirenType sirenType in SirenTypes)
            {
                result.Append(sirenType.ToCCL());
            }
            foreach (SoundType soundType in SoundTypes)
            {
                result.Append(soundType.ToCCL());
            }
            foreach (PhoneNumber phoneNumber in PhoneNumbers)
            {
                result.Append(phoneNumber.ToCCL());
            }
            foreach (CMSFormat cmsFormat in CMSFormats)
            {
                result.Append(cmsFormat.ToCCL());
            }
            foreach (Authorisation authorisation in Authorisations)
            {
                result.Append(authorisation.ToCCL());
            }
            for (int i = 0; i < ControlMenuGroups.Length; i++)
            {
                ControlMenuGroup cmg = ControlMenuGroups[i];
                result.Append(cmg.ToCCL(i));
            }
            for (int i = 0; i < ControlMenuGroups.Length; i++)
            {
                ControlMenuGroup cmg = ControlMenuGroups[i];
                foreach (ControlMenuItem cmi in cmg.ControlMenuItems)
                {
                    result.Append(cmi.ToCCL(i));
                }
            }
            foreach (KPFunction kpFunction in KPFunctions)
            {
                result.Append(kpFunction.ToCCL());
            }
            result.Append(X10Rx.ToCCL(this));
            result.Append(X10Tx.ToCCL(this));
            foreach (ScsRioResponse scsResponse in ScsRioResponses)
            {
                result.Append(scsResponse.ToCCL());
            }
            foreach (RoomResponse roomResponse in RoomResponses ?? new RoomResponse[0])
            {
                result.Append(roomResponse.ToCCL());
            }
            foreach (SensorResponse sensorResponse in SensorResponses ?? new SensorResponse[0])
            {
                result.Append(sensorResponse.ToCCL());
            }
            foreach (IrRx irRx in IrRxs)
            {
                result.Append(irRx.ToCCL());
            }
            foreach (Response response in Responses)
            {
                result.Append(response.ToCCL());
            }
            foreach (Holiday holiday in Holidays)
            {
                result.Append(holiday.ToCCL());
            }
            foreach (TimeProgram timeProgram in TimePrograms)
            {
                result.Append(timeProgram.ToCCL());
            }
            foreach (Reminder reminder in Reminders)
            {
                result.Append(reminder.ToCCL());
            }
            foreach (VacationProgram vacationProgram in VacationPrograms)
            {
                result.Append(vacationProgram.ToCCL());
            }
            foreach (Counter counter in Counters)
            {
                result.Append(counter.ToCCL());
            }
            foreach (Flag flag in Flags)
            {
                result.Append(flag.ToCCL());
            }
            foreach (Output output in Outputs)
            {
                result.Append(output.ToCCL());
            }
            foreach (Timer timer in Timers)
            {
                result.Append(timer.ToCCL());
            }
            foreach (UCM ucm in UCMs)
            {
                result.Append(ucm.ToCCL());
            }
            foreach (SunriseSunset sunriseSunset in SunriseSunsets)
            {
                result.Append(sunriseSunset.ToCCL());
            }

            return result.ToString();
        }

        /// <summary>
        /// Writes Image as hex, 16 bytes per row, each row led by its offset in four hex digits,
        /// for example 0010 for the second row. Rows are always complete, so a length of 20 prints
        /// 32 bytes. A length above 32768 runs past the end of Image.
        /// </summary>
        public void DumpReadable(string filename, int length)
        {
            using (TextWriter tw = new StreamWriter(filename))
            {
                for (int row = 0; row < length; row += 16)
                {
                    tw.Write("{0:X04}  ", row);

                    for (int i = 0; i < 16; i++)
                    {
                        tw.Write("{0:X02} ", Image[row + i]);
                    }
                    tw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Writes the raw 32768 bytes of Image to filename, replacing any existing file. Any
        /// exception, such as an unwritable path, is caught and ignored, so the caller gets no
        /// indication of failure.
        /// </summary>
        public void WriteDump(string filename)
        {
            try
            {
                using (BinaryWriter bw = new BinaryWriter(File.Open(filename, FileMode.Create, FileAccess.Write)))
                {
                    bw.Write(Image);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a configuration from a raw image file of the kind WriteDump produces. Up to 32768
        /// bytes are read, and a shorter file leaves the rest zero. Byte 2 gives the file system,
        /// as written by Encode. The new default configuration takes the image, but only the
        /// vocabulary is decoded here, and Initialize has not run.
        /// </summary>
        public static Configuration ReadDump(string filename, string productName)
        {
            byte[] image = new byte[32768];
            int len;

            using (BinaryReader br = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read)))
            {
                len = br.Read(image, 0, image.Length);
            }

            int fileSystem = image[2];
            // Zero means the file system is not recorded, so the user picks it in a dialog; a
            // non-numeric answer makes Int32.Parse throw FormatException.
            if (fileSystem == 0)
            {
                // TC4 or TC10, but not determined which one
                // ask the user
                FormAskFileSystem form = new FormAskFileSystem();
                form.ShowDialog();

                fileSystem = Int32.Parse(form.FileSystem);

                // set something in image[0] to force vocab to 2-byte if applicable
                if (fileSystem < 27)
                    image[0] = 2;
                else
                    image[0] = 5;
            }

            // File systems below 27 use DSP type 0 and all others use 1, so 34 gives 1.
            int dspType = fileSystem < 27 ? 0 : 1;

            Configuration conf = new Configuration(fileSystem, dspType, true, productName);
            conf.Image = image;
            conf.Vocabulary.Decode();

            return conf;
        }

        /// <summary>
        /// Lists the types whose data differ from lastConfiguration, field by field through
        /// reflection. ConfigItem fields are compared whole. ConfigListItem tables count as changed
        /// when their lengths differ or at the first unequal element, with a change in UCMs
        /// reported as ModulesSettings. The response list is compared by count and element.
        /// Responses that are new or renumbered then add the types of everything that refers to
        /// them, taken from the reference index. Every ConfigListItem table must be non-null in
        /// both configurations.
        /// </summary>
        public List<Type> GetChangedItems(Configuration lastConfiguration)
        {
            List<Type> changedTypes = new List<Type>();
            List<Response> changedResponses = new List<Response>();
            FieldInfo[] fis = GetType().GetFields();
            foreach (FieldInfo fi in fis)
            {
                object valueNew = fi.GetValue(this);
                object valueOld = fi.GetValue(lastConfiguration);
                if (fi.FieldType.IsSubclassOf(typeof(ConfigItem)))
                {
                    if (!Util.IsEqual(valueNew, valueOld))
                        changedTypes.Add(fi.FieldType);
                }
                else if (fi.FieldType.IsSubclassOf(typeof(Array)) &&
                    (fi.FieldType.GetElementType().IsSubclassOf(typeof(ConfigListItem))))
                {
                    Array arrayNew = (Array)valueNew;
                    Array arrayOld = (Array)valueOld;
                    if (arrayNew.GetLength(0) != arrayOld.GetLength(0))
                    {
                        changedTypes.Add(fi.FieldType.GetElementType());
                    }
                    else if (arrayNew.GetLength(0) > 0)
                    {
                        for (int i = 0; i < arrayNew.Length; i++)
                        {
                            if (!Util.IsEqual(arrayNew.GetValue(i), arrayOld.GetValue(i)))
                            {
                                Type changedType = fi.FieldType.GetElementType();
                                if (changedType == typeof(UCM))
                                    changedType = typeof(ModulesSettings);

                                if (!changedTypes.Contains(changedType))
                                    changedTypes.Add(changedType);
                                break;
                            }
                        }
                    }
                }
                else if (valueNew is List<Response>)	// special case
                {
                    List<Response> respListNew = (List<Response>)valueNew;
                    List<Response> respListOld = (List<Response>)valueOld;
                    if (respListNew.Count != respListOld.Count)
                    {
                        changedTypes.Add(typeof(Response));
                    }
                    else
                    {
                        for (int i = 0; i < respListNew.Count; i++)
                        {
                            if (!Util.IsEqual(respListNew[i], respListOld[i]))
                            {
                                changedTypes.Add(typeof(Response));
                                break;
                            }
                        }
                    }
                }
            }

            // Now check the response list to see if any renumbered responses exist
            for (int i = 0; i < Responses.Count; i++)
            {
                // A response counts as changed when the old list is shorter or holds a different
                // number at the same position. For example, old numbers 1, 2, 3 against new 1, 3,
                // 4, 5 flag positions 1 to 3, counting from 0.
                if (i >= lastConfiguration.Responses.Count ||
                    Responses[i].Number != lastConfiguration.Responses[i].Number)
                {
                    // Response is new or renumbered
                    changedResponses.Add(Responses[i]);
                }
            }
            // For each new or renumbered response, check if it is used elsewhere
            // If so, we must recompile to update the references
            foreach (Response response in changedResponses)
            {
                foreach (string reference in GetReferences(response))
                {
                    // References are stored as ReferrerClass|Identifier; the class is looked up in
                    // the Comfort namespace, and names that do not resolve to a type are ignored.
                    string[] referenceData = reference.Split('|');
                    Type referenceType = Type.GetType("Comfort." + referenceData[0]);
                    if (referenceType != null)
                    {
                        if (!changedTypes.Contains(referenceType))
                            changedTypes.Add(referenceType);
                    }
                }
            }

            return changedTypes;
        }

        /// <summary>
        /// Shared by all instances: maps keys of the form Kind|Name to their referrers, each
        /// written as Class|Identifier. It is filled lazily by GetReferences and cleared by
        /// Initialize and BuildReferences, so it reflects whichever configuration last built it.
        /// </summary>
        [NonSerialized]
        static private Dictionary<string, List<string>> references = new Dictionary<string, List<string>>();

        /// <summary>
        /// Rebuilds the static reference index from this configuration. References come from
        /// MiscellaneousEvents properties, from string properties of every ConfigListItem table,
        /// from control menu items and subitems, from UCM counters and from the responses
        /// themselves. KT03 keypads add nothing.
        /// </summary>
        public void BuildReferences()
        {
            references.Clear();
            Response.GetResponseReferences(this, true);
            FieldInfo[] fis = GetType().GetFields();
            foreach (FieldInfo fi in fis)
            {
                object o = fi.GetValue(this);
                if (o is MiscellaneousEvents)
                {
                    MiscellaneousEvents events = (MiscellaneousEvents)o;
                    PropertyInfo[] pis = events.GetType().GetProperties();
                    foreach (PropertyInfo pi in pis)
                    {
                        object value = pi.GetValue(events, null);
                        // Any property whose name contains ResponseName is recorded under
                        // Response|value. The display name is the string resource named by the
                        // property name without its last four characters, so a property
                        // FooResponseName looks up FooResponse.
                        if (pi.Name.Contains("ResponseName"))
                        {
                            string refClass = "MiscellaneousEvents";
                            string refName = SR.GetString(pi.Name.Substring(0, pi.Name.Length - 4));
                            string key = "Response|" + (string)pi.GetValue(events, null);
                            string value1 = refClass + "|" + refName;
                            if (!references.ContainsKey(key))
                                references.Add(key, new List<string>());
                            if (!references[key].Contains(value1))
                                references[key].Add(value1);
                        }
                    }
                }
                else if (o is Array)
                {
                    Array array = (Array)o;
                    if ((array.GetLength(0) > 0) && (array.GetValue(0) is ConfigListItem))
                    {
                        ConfigListItem[] list = (ConfigListItem[])o;
                        foreach (ConfigListItem item in list)
                        {
                            PropertyInfo[] pis = item.GetType().GetProperties();
                            foreach (PropertyInfo pi in pis)
                            {
                                // String properties qualify when Name appears after the first
                                // character, so the IndexOf > 0 test excludes the item's own Name
                                // property. The kind is the text before Name, so ZoneName gives
                                // Zone. Any name containing ResponseName maps to Response instead,
                                // so OnResponseName gives Response rather than OnResponse.
                                if ((pi.PropertyType == typeof(string)) && (pi.Name.IndexOf("Name") > 0))
                                {
                                    string refClass = item.GetType().Name;
                                    string refType;
                                    if (pi.Name.Contains("ResponseName"))
                                        refType = "Response";
                                    else
                                        refType = pi.Name.Substring(0, pi.Name.IndexOf("Name"));
                                    string refName = (string)pi.GetValue(item, null);
                                    if (string.IsNullOrEmpty(refName))
                                        continue;
                                    string key1 = refType + "|" + refName;
                                    // The referrer is identified by its name, or by its number
                                    // when the name is empty. For example, an unnamed Counter
                                    // numbered 5 whose ZoneName is Hall records Zone|Hall with the
                                    // referrer Counter|5.
                                    string key2 = string.IsNullOrEmpty(item.Name) ? item.Number.ToString() : item.Name;
                                    string value1 = refClass + "|" + key2;       // use number if name is empty
                                    if (!references.ContainsKey(key1))
                                        references.Add(key1, new List<string>());
                                    if (!references[key1].Contains(value1))
                                        references[key1].Add(value1);
                                }
                            }
                            if (item is ControlMenuGroup)
                            {
                                ControlMenuGroup cmg = (ControlMenuGroup)item;
                                foreach (ControlMenuItem cmi in cmg.ControlMenuItems)
                                {
                                    string key1 = "";
                                    // Menu items are identified as group - item, for example
                                    // ControlMenuSubItem|2 - 5. The feedback type picks the key:
                                    // X10 status uses X10, and zone or analog feedback uses Zone
                                    // when the name is a zone numbered above 0, otherwise
                                    // ScsRioResponse. Sensors use SensorResponse, any other kind
                                    // except None uses its enum name, and None adds nothing.
                                    string value1 = string.Format("ControlMenuSubItem|{0} - {1}", item.Number, cmi.Number);
                                    if (cmi.FeedbackType == ControlMenuItem.Feedback.X10Status)
                                    {
                                        key1 = "X10|" + cmi.FeedbackName;
                                    }
                                    else if (cmi.FeedbackType == ControlMenuItem.Feedback.Zone ||
                                            cmi.FeedbackType == ControlMenuItem.Feedback.AnalogInput)
                                    {
                                        if (ConfigListItem.GetListItemNumber(cmi.Parent.Zones, cmi.FeedbackName) > 0)
                                            key1 = "Zone|" + cmi.FeedbackName;
                                        else
                                            key1 = "ScsRioResponse|" + cmi.FeedbackName;
                                    }
                                    else if (cmi.FeedbackType == ControlMenuItem.Feedback.Sensor)
                                    {
                                        key1 = "SensorResponse|" + cmi.FeedbackName;
                                    }
                                    else if (cmi.FeedbackType != ControlMenuItem.Feedback.None)
                                    {
                                        key1 = cmi.FeedbackType.ToString() + "|" + cmi.FeedbackName;
                                    }
                                    if (key1.Length > 0)
                                    {
                                        if (!references.ContainsKey(key1))
                                            references.Add(key1, new List<string>());
                                        if (!references[key1].Contains(value1))
                                            references[key1].Add(value1);
                                    }
                                    foreach (ControlMenuSubItem cmsi in cmi.ControlMenuSubItems)
                                    {
                                        // Sub-items with a response add a key Response|name and
                                        // extend the identifier with the sub-item number, for
                                        // example 2 - 5 - 1.
                                        if (cmsi.ResponseNameSpecified)
                                        {
                                            key1 = "Response|" + cmsi.ResponseName;
                                            value1 = string.Format("ControlMenuSubItem|{0} - {1} - {2}",
                                                item.Number, cmi.Number, cmsi.Number);
                                            if (!references.ContainsKey(key1))
                                                references.Add(key1, new List<string>());
                                            if (!references[key1].Contains(value1))
                                                references[key1].Add(value1);
                                        }
                                    }
                                }
                            }
                            else if (item is UcmHdl)
                            {
                                // UCM counters record Counter|name against UCM|module name, one
                                // entry per distinct pair.
                                UcmHdl ucmHdl = (UcmHdl)item;
                                foreach (UcmHdlControlCounter counter in ucmHdl.UcmHdlControlCounters)
                                {
                                    if (!string.IsNullOrEmpty(counter.CounterName))
                                    {
                                        string key1 = "Counter|" + counter.CounterName;
                                        string value1 = "UCM|" + ucmHdl.Name;
                                        if (!references.ContainsKey(key1))
                                            references.Add(key1, new List<string>());
                                        if (!references[key1].Contains(value1))
                                            references[key1].Add(value1);
                                    }
                                }
                                foreach (UcmHdlComfortControlCounter counter in ucmHdl.UcmHdlComfortControlCounters)
                                {
                                    if (!string.IsNullOrEmpty(counter.CounterName))
                                    {
                                        string key1 = "Counter|" + counter.CounterName;
                                        string value1 = "UCM|" + ucmHdl.Name;
                                        if (!references.ContainsKey(key1))
                                            references.Add(key1, new List<string>());
                                        if (!references[key1].Contains(value1))
                                            references[key1].Add(value1);
                                    }
                                }
                            }
                            else if (item is UcmZWave)
                            {
                                UcmZWave ucmZWave = (UcmZWave)item;
                                foreach (UcmZWaveCounter counter in ucmZWave.UcmZWaveCounters)
                                {
                                    if (!string.IsNullOrEmpty(counter.CounterName))
                                    {
                                        string key1 = "Counter|" + counter.CounterName;
                                        string value1 = "UCM|" + ucmZWave.Name;
                                        if (!references.ContainsKey(key1))
                                            references.Add(key1, new List<string>());
                                        if (!references[key1].Contains(value1))
                                            references[key1].Add(value1);
                                    }
                                }
                            }
                            else if (item is UcmKnx)
                            {
                                UcmKnx ucmKnx = (UcmKnx)item;
                                foreach (UcmKnxToComfort counter in ucmKnx.UcmKnxToComfortList)
                                {
                                    // For KNX, only switching, dimming, scaling and drive-control
                                    // objects refer to counters. Floating-point values refer to a
                                    // sensor response, and virtual inputs refer to a zone.
                                    if ((counter.Type == UcmKnxToComfort.KnxToComfortType.OneBitSwitching ||
                                         counter.Type == UcmKnxToComfort.KnxToComfortType.FourBitsDimming ||
                                         counter.Type == UcmKnxToComfort.KnxToComfortType.Scaling ||
                                         counter.Type == UcmKnxToComfort.KnxToComfortType.DriveControl) &&
                                        !string.IsNullOrEmpty(counter.CounterName))
                                    {
                                        string key1 = "Counter|" + counter.CounterName;
                                        string value1 = "UCM|" + ucmKnx.Name;
                                        if (!references.ContainsKey(key1))
                                            references.Add(key1, new List<string>());
                                        if (!references[key1].Contains(value1))
                                            references[key1].Add(value1);
                                    }
                                    if (counter.Type == UcmKnxToComfort.KnxToComfortType.FloatingPointValue &&
                                        !string.IsNullOrEmpty(counter.SensorName))
                                    {
                                        string key1 = "SensorResponse|" + counter.SensorName;
                                        string value1 = "UCM|" + ucmKnx.Name;
                                        if (!references.ContainsKey(key1))
                                            references.Add(key1, new List<string>());
                                        if (!references[key1].Contains(value1))
                                            references[key1].Add(value1);
                                    }
                                    if (counter.Type == UcmKnxToComfort.KnxToComfortType.VirtualInput &&
                                        !string.IsNullOrEmpty(counter.ZoneName))
                                    {
                                        string key1 = "Zone|" + counter.ZoneName;
                                        string value1 = "UCM|" + ucmKnx.Name;
                                        if (!references.ContainsKey(key1))
                                            references.Add(key1, new List<string>());
                                        if (!references[key1].Contains(value1))
                                            references[key1].Add(value1);
                                    }
                                }
                            }
                            // KT03 unsupported
                        }
                    }
                }
                else if (o is List<Response>)
                {
                    // Response-to-item references come from Response.GetResponseReferences, and
                    // each referrer is prefixed with Response|.
                    Dictionary<string, List<string>> responseReferences = Response.GetResponseReferences(this, false);
                    foreach (string key1 in responseReferences.Keys)
                    {
                        string key = key1;
                        if (!references.ContainsKey(key))
                            references.Add(key, new List<string>());
                        foreach (string refValue in responseReferences[key])
                            references[key].Add("Response|" + refValue);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the referrers of an item, building the index first when it is empty. The key
        /// uses the runtime class name, except that any class whose name starts with UCM in any
        /// letter case maps to Ucm, so a UcmGsm named Pool gives Ucm|Pool. The list returned is the
        /// one held in the index, not a copy, and an unknown key gives a new empty list.
        /// </summary>
        public List<string> GetReferences(ConfigListItem configListItem)
        {
            if (references.Count == 0)
                BuildReferences();

            string className = configListItem.GetType().Name;
            if (className.ToUpper().StartsWith("UCM"))
                className = "Ucm";
            string key = className + "|" + configListItem.Name;
            if (references.ContainsKey(key))
                return references[key];
            return new List<string>();
        }

        /// <summary>
        /// The list is copied first, so the index itself is not changed. With display set, each
        /// entry's class part is replaced by the result of that class's static GetHeading, when one
        /// exists. So Zone|Hall becomes heading|Hall, and only the first two parts are kept when
        /// rebuilding an entry.
        /// </summary>
        public List<string> GetReferences(ConfigListItem configListItem, bool display)
        {
            List<string> value = new List<string>(GetReferences(configListItem));
            if (display)
            {
                // replace the class type with a description if defined
                for (int i = 0; i < value.Count; i++)
                {
                    string desc = value[i];
                    string[] items = desc.Split('|');
                    Type t = Type.GetType("Comfort." + items[0]);
                    if (t != null)
                    {
                        MethodInfo mi = t.GetMethod("GetHeading");
                        if (mi != null)
                        {
                            items[0] = (string)mi.Invoke(null, null);
                            value[i] = items[0] + "|" + items[1];
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// After configListItem has been renamed from oldName, rewrites matching names in
        /// MiscellaneousEvents and in every ConfigListItem table. A string property matches when
        /// its name contains the class name plus Name and its value equals oldName. So renaming
        /// Zone Hall to Lobby changes every ZoneName equal to Hall. Items with MayBeReferenced
        /// false are skipped.
        /// </summary>
        public void UpdateReferences(ConfigListItem configListItem, string oldName)
        {
            if (!configListItem.MayBeReferenced)
                return;

            string className = configListItem.GetType().Name;
            FieldInfo[] fis = GetType().GetFields();
            foreach (FieldInfo fi in fis)
            {
                object o = fi.GetValue(this);
                if (o is MiscellaneousEvents)
                {
                    MiscellaneousEvents events = (MiscellaneousEvents)o;
                    PropertyInfo[] pis = events.GetType().GetProperties();
                    foreach (PropertyInfo pi in pis)
                    {
                        object value = pi.GetValue(events, null);
                        if (pi.Name.Contains(className + "Name") && pi.PropertyType == typeof(string) &&
                            (string)pi.GetValue(events, null) == oldName)
                            pi.SetValue(events, configListItem.Name, null);
                    }
                }
                else if (o is Array)
                {
                    Array array = (Array)o;
                    if ((array.GetLength(0) > 0) && (array.GetValue(0) is ConfigListItem))
                    {
                        for (int i = 0; i < array.GetLength(0); i++)
                        {
                            ConfigListItem item = (ConfigListItem)array.GetValue(i);
                            PropertyInfo[] pis = item.GetType().GetProperties();
                            foreach (PropertyInfo pi in pis)
                            {
                                object value = pi.GetValue(item, null);
                                if (pi.Name.Contains(className + "Name") && pi.PropertyType == typeof(string) &&
                                    (string)pi.GetValue(item, null) == oldName)
                                    pi.SetValue(item, configListItem.Name, null);
                            }
                            if (item is ControlMenuGroup)
                            {
                                ControlMenuGroup cmg = (ControlMenuGroup)item;
                                foreach (ControlMenuItem cmItem in cmg.ControlMenuItems)
                                {
                                    if (cmItem.FeedbackName == oldName)
                                    {
                                        // Control menu feedback is renamed when its kind matches
                                        // the class; AnalogInput feedback is renamed for any
                                        // class, as long as the old name matches.
                                        if ((className == "Zone" && cmItem.FeedbackType == ControlMenuItem.Feedback.Zone) ||
                                            cmItem.FeedbackType == ControlMenuItem.Feedback.AnalogInput ||
                                            (className == "Counter" && cmItem.FeedbackType == ControlMenuItem.Feedback.Counter) ||
                                            (className == "Flag" && cmItem.FeedbackType == ControlMenuItem.Feedback.Flag) ||
                                            (className == "Output" && cmItem.FeedbackType == ControlMenuItem.Feedback.Output) ||
                                            (className == "SensorResponse" && cmItem.FeedbackType == ControlMenuItem.Feedback.Sensor))
                                        {
                                            cmItem.FeedbackName = configListItem.Name;
                                        }
                                    }
                                    foreach (ControlMenuSubItem cmSubItem in cmItem.ControlMenuSubItems)
                                    {
                                        // Sub-item responses are renamed only when a Response is
                                        // being renamed.
                                        if (cmSubItem.ResponseNameSpecified)
                                        {
                                            if (className == "Response" && cmSubItem.ResponseName == oldName)
                                            {
                                                cmSubItem.ResponseName = configListItem.Name;
                                            }
                                        }
                                    }
                                }
                            }
                            // KT03 unsupported
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Property-grid hook: when a string property changes, its previous value is taken as the
        /// old name, and non-string changes are ignored.
        /// </summary>
        public void UpdateReferences(ConfigListItem configListItem, PropertyChangedEventArgs e)
        {
            if (!(e.PropertyEnum.Property.Value.GetValue() is string))
                return;
            UpdateReferences(configListItem, (string)e.PropertyEnum.Property.Value.PreviousValue);
        }

        /// <summary>
        /// Returns a copy converted to another file system. If the DSP type changes, vocabulary,
        /// voice and tunings are replaced from defN.cctx for that file system. If that file cannot
        /// be read, defstd18.cctx is used for DSP type 0 and def34.cctx otherwise, and a failure
        /// there propagates. The copy is then initialised and each table is resized to the counts
        /// of the new IoMap, keeping existing entries up to the new size.
        /// </summary>
        public Configuration ToFileSystem(int fileSystem)
        {
            Configuration newConfiguration = (Configuration)Util.Clone(this);
            newConfiguration.FileSystem = fileSystem;
            newConfiguration.IoMap = new IoMap(@"Config\iomap.cym", fileSystem);
            newConfiguration.DspType = newConfiguration.IoMap.GetValue("DspType");
            if (newConfiguration.DspType != DspType)	// need to get new vocab
            {
                string configFilename = string.Format(@"Config\def{0}.cctx", fileSystem);
                Configuration defaultConfig = null;
                // Any error reading the file-system-specific default is ignored, so the generic
                // default is tried instead.
                try
                {
                    defaultConfig = Util.XmlDeserialize<Configuration>(configFilename);
                }
                catch
                {
                }
                if (defaultConfig == null)
                {
                    configFilename = newConfiguration.DspType == 0 ? @"Config\defstd18.cctx" : @"Config\def34.cctx";
                    defaultConfig = Util.XmlDeserialize<Configuration>(configFilename);
                }
                newConfiguration.Vocabulary = defaultConfig.Vocabulary;
                newConfiguration.Voice = defaultConfig.Voice;
                newConfiguration.Tunings = defaultConfig.Tunings;
            }
            // Initialize reloads IoMap and DspType for the new FileSystem, merges Tunings against
            // the new TuningConfig and relinks parents before the tables are resized.
            newConfiguration.Initialize(systemSettings, OptimizeResponses);
            newConfiguration.AlarmTypes = (AlarmType[])newConfiguration.Resize(newConfiguration.AlarmTypes, newConfiguration.IoMap.GetValue("AlarmTCount") - 1);
            newConfiguration.CMSFormats = (CMSFormat[])newConfiguration.Resize(newConfiguration.CMSFormats, "CMSCount");
            newConfiguration.Counters = (Counter[])newConfiguration.Resize(newConfiguration.Counters, "numcounters");
            newConfiguration.Flags = (Flag[])newConfiguration.Resize(newConfiguration.Flags, "numflags");
            newConfiguration.Holidays = (Holiday[])newConfiguration.Resize(newConfiguration.Holidays, "HolidayCount");
            newConfiguration.IrRxs = (IrRx[])newConfiguration.Resize(newConfiguration.IrRxs, "numirrxcodes");
            newConfiguration.IrTxs = (IrTx[])newConfiguration.Resize(newConfiguration.IrTxs, "IRCount");
            newConfiguration.NDAlarms = (NDAlarm[])newConfiguration.Resize(newConfiguration.NDAlarms, "NonDCount");
            // The keyword does not matter here, because Resize builds the Output template from
            // fixed arguments and ignores the count.
            newConfiguration.Outputs = (Output[])newConfiguration.Resize(newConfiguration.Outputs, "");
            newConfiguration.PhoneNumbers = (PhoneNumber[])newConfiguration.Resize(newConfiguration.PhoneNumbers, "PhoneCount");
            newConfiguration.Reminders = (Reminder[])newConfiguration.Resize(newConfiguration.Reminders, "numReminders");
            // Without roomirtab, the room table is emptied to zero entries; a null table counts as
            // empty.
            if (newConfiguration.IoMap.Defined("roomirtab"))
                newConfiguration.RoomResponses = (RoomResponse[])newConfiguration.Resize(newConfiguration.RoomResponses ?? new RoomResponse[0], 12);
            else
                newConfiguration.RoomResponses = (RoomResponse[])newConfiguration.Resize(newConfiguration.RoomResponses ?? new RoomResponse[0], 0);
            // A negative maxswitchmod value is treated as 0 modules, giving an empty SCS/RIO
            // table; 3 modules give 24 entries.
            int modules = newConfiguration.IoMap.GetValue("maxswitchmod", false);
            if (modules < 0) modules = 0;
            newConfiguration.ScsRioResponses = (ScsRioResponse[])newConfiguration.Resize(newConfiguration.ScsRioResponses, modules * 8);
            newConfiguration.SensorResponses = (SensorResponse[])newConfiguration.Resize(newConfiguration.SensorResponses ?? new SensorResponse[0], "numsensors");
            newConfiguration.SirenTypes = (SirenType[])newConfiguration.Resize(newConfiguration.SirenTypes, "SirenCount");
            newConfiguration.SoundTypes = (SoundType[])newConfiguration.Resize(newConfiguration.SoundTypes, "SoundCount");
            newConfiguration.TimePrograms = (TimeProgram[])newConfiguration.Resize(newConfiguration.TimePrograms, "TimeRespCount");
            newConfiguration.Timers = (Timer[])newConfiguration.Resize(newConfiguration.Timers, "numusertimers");
            newConfiguration.VacationPrograms = (VacationProgram[])newConfiguration.Resize(newConfiguration.VacationPrograms, "VacationCount");
            newConfiguration.Zones = (Zone[])newConfiguration.Resize(newConfiguration.Zones, "ZoneCount");
            newConfiguration.ZoneTypes = (ZoneType[])newConfiguration.Resize(newConfiguration.ZoneTypes, newConfiguration.IoMap.GetValue("ZoneTCount") - 1);
            newConfiguration.ControlMenuGroups = (ControlMenuGroup[])newConfiguration.Resize(newConfiguration.ControlMenuGroups, "maxsets");
            // Any group whose ControlMenuItems is null is replaced by a freshly built group
            // numbered by its position.
            for (int i = 0; i < newConfiguration.ControlMenuGroups.Length; i++)
            {
                if (newConfiguration.ControlMenuGroups[i].ControlMenuItems == null)
                {
                    newConfiguration.ControlMenuGroups[i] = new ControlMenuGroup(newConfiguration, null);
                    newConfiguration.ControlMenuGroups[i].Number = i;
                }
            }

            return newConfiguration;
        }

        /// <summary>
        /// Stores the highest UCM Number, not the count: numbers 1, 4 and 2 give 4, and an empty
        /// table gives 0.
        /// </summary>
        public void UpdateUcms()
        {
            Modules.UCMs = 0;
            foreach (UCM ucm in UCMs)
            {
                if (ucm.Number > Modules.UCMs)
                    Modules.UCMs = ucm.Number;
            }
        }

        /// <summary>
        /// Same rule for keypads: the highest Number, or 0 when there are none.
        /// </summary>
        public void UpdateKeypads()
        {
            Modules.Keypads = 0;
            foreach (Keypad keypad in Keypads)
            {
                if (keypad.Number > Modules.Keypads)
                    Modules.Keypads = keypad.Number;
            }

        }

        /// <summary>
        /// Highest door station Number, or 0 when there are none.
        /// </summary>
        public void UpdateDoorStations()
        {
            Modules.Doorstations = 0;
            foreach (DoorStation doorStation in DoorStations)
            {
                if (doorStation.Number > Modules.Doorstations)
                    Modules.Doorstations = doorStation.Number;
            }
        }

        /// <summary>
        /// Highest slave Number, or 0 when there are none.
        /// </summary>
        public void UpdateSlaves()
        {
            Modules.Slaves = 0;
            foreach (Slave slave in Slaves)
            {
                if (slave.Number > Modules.Slaves)
                    Modules.Slaves = slave.Number;
            }
        }
        /// <summary>
        /// Highest SCS/RIO module Number, or 0 when there are none.
        /// </summary>
        public void UpdateScsRio()
        {
            Modules.ScsRio = 0;
            foreach (ScsRio module in ScsRios)
            {
                if (module.Number > Modules.ScsRio)
                    Modules.ScsRio = module.Number;
            }
        }

        /// <summary>
        /// An IoMap keyword that is not defined resizes the table to zero entries.
        /// </summary>
        private ConfigListItem[] Resize(ConfigListItem[] array, string keyword)
        {
            if (!IoMap.Defined(keyword))
                return Resize(array, 0);
            return Resize(array, IoMap.GetValue(keyword));
        }

        /// <summary>
        /// Resizes a table to count entries by comparing it with a freshly built default table for
        /// this configuration. Shrinking drops entries from the end, while growing keeps existing
        /// entries and fills the new slots from the template. For example, 16 zones grown to 24
        /// keep entries 0 to 15 and take 16 to 23 from the template. For Output, the template is
        /// always built with the fixed Output arguments, and count is ignored.
        /// </summary>
        private ConfigListItem[] Resize(ConfigListItem[] array, int count)
        {
            Type t = array.GetType().GetElementType();
            ConfigListItem[] templateArray;
            if (t == typeof(Output))
            {
                templateArray = (ConfigListItem[])ConfigListItem.InitializeList(this, t, 64, "ScsRioOutput",
                    129, IoMap.GetValue("maxswitchmod") * 8);
            }
            else
            {
                templateArray = (ConfigListItem[])ConfigListItem.InitializeList(this, t, count);
            }

            int originalSize = array.Length;

            if (array.Length != templateArray.Length)
            {
                System.Array.Resize(ref array, templateArray.Length);
                if (originalSize < templateArray.Length)
                {
                    for (int i = originalSize; i < templateArray.Length; i++)
                    {
                        array[i] = templateArray[i];
                    }
                }
            }
            // Array.Resize on this parameter yields a ConfigListItem[], which callers could not
            // cast to, say, Zone[]. Copying into an array of the runtime element type makes that
            // cast succeed.
            Array destArray = Array.CreateInstance(t, array.Length);
            Array.Copy(array, destArray, array.Length);
            return (ConfigListItem[])destArray;
        }
    }
}
