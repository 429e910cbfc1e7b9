/*
 * Holds configuration items that are edited in a property grid and copied to and from a module's
 * byte image: each static or instance Encode writes fields at fixed or IO-map-derived addresses,
 * Decode rebuilds the objects from the same bytes, and GetIoMapRange reports which image bytes an
 * item type occupies. The KNX class stores one 16-bit group address per event type, and the HDL
 * counter class stores four bytes per entry. The sunrise class stores four BCD bytes per week. The
 * slave class queries a panel for up to three slave modules and replaces the configuration's slave
 * list with what it finds. Decode sets the objects' configuration reference, which several
 * properties read through.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace Comfort
{
    [Serializable]
    public class UcmComfortToKnx : FilterablePropertyBase 
    {
        /// <summary>
        /// Image offset of the first slot; each event type owns two bytes, so the slot for event
        /// value v is at 0x0700 + 2*v.
        /// </summary>
        private const int baseAddress=0x0700;

        /// <summary>
        /// Not serialized, so it is null after deserialization until reassigned; AddressSystem
        /// reads through it and throws while it is null. Decode sets it from the module's parent
        /// configuration.
        /// </summary>
        [NonSerialized]
        protected Configuration configuration;

		/// <summary>
		/// Values run from 0 without gaps, and Decode turns the slot index straight into the event
		/// type, so inserting or reordering members moves every later event to a different image
		/// slot. The display names on EventType are listed in the same order.
		/// </summary>
		public enum ComfortToKnxEventType 
		{
			ZoneStatus=0,RioStatus,ZoneNotReadyBit,ArmedState,AlarmState,PanicState,TamperState,LineCutState,
			AcFailureState,ArmFailureState, LowBatteryState, AlarmType, SpeakerOnOff, MicOnOff, BellOnOff, StrobeOnOff, SecurityMode, Doorbell,
			AlarmZone,AlarmUser,AlarmID, RS485CommsFail, ZoneTrouble, EntryAlert, Fire, AlarmStateValue, IntruderAlarm, ZoneNotReadyByte
		}

		private ComfortToKnxEventType eventType;

		[SRCategory("ComfortToKnx")]
		[XmlAttribute]
		[SRDisplayName("Event")]
		[SRDescription("_KnxToComfortEventNumber")]
		[VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[ReadOnly(true)]
		public int Event
		{
			// The cast does no range check; an integer outside the enum gives an unnamed event
			// value.
			get { return (int)eventType; }
			set { eventType=(ComfortToKnxEventType)value; }
		}

		[XmlIgnore]
		[SRCategory("ComfortToKnx")]
		[SRDisplayName("Name")]
		[SRPropertyValueDisplayedAs("KnxZoneStatus","KnxRioStatus","KnxZoneNotReadyBit","KnxArmedState","KnxAlarmState","KnxPanicState","KnxTamperState",
			"KnxLineCutState","KnxAcFailureState","KnxArmFailureState","KnxLowBatteryState","KnxAlarmType",
			"KnxSpeakerOnOff","KnxMicOnOff","KnxBellOnOff","KnxStrobeOnOff",
			"KnxSecurityMode","KnxDoorbell","KnxAlarmZone","KnxAlarmUser","KnxAlarmID","KnxRS485CommsFail",
			"KnxZoneTrouble","KnxEntryAlert","KnxFire","KnxAlarmStateValue","KnxIntruderAlarm","KnxZoneNotReadyByte")]
		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[ReadOnly(true)]
		public ComfortToKnxEventType EventType
		{
			get { return eventType; }
			set { eventType=value; }
		}

		private bool assignGroupAddress;

		[Listable(false)]
		[SRDescription("_KnxAssignGroupAddress")]
		[VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[SRPropertyValueDisplayedAs("Yes","No")]
		[XmlAttribute]
		[SRCategory("ComfortToKnx")]
		[SRDisplayName("AssignGroupAddress")]
		public bool AssignGroupAddress
		{
			get { return assignGroupAddress; }
			set { assignGroupAddress=value; }
		}

		private ushort groupAddress=0;

		/// <summary>
		/// Used by the dynamic filters so that SubGroup2 shows only for two-level addressing, and
		/// MidGroup and SubGroup3 show only for three-level addressing.
		/// </summary>
		[XmlIgnore]
        [Browsable(false)]
		public bool AssignTwoLevel { get { return assignGroupAddress&&AddressSystem==UcmKnx.GroupAddressSystem.TwoLevel; } }

		[XmlIgnore]
        [Browsable(false)]
		public bool AssignThreeLevel { get { return assignGroupAddress&&AddressSystem==UcmKnx.GroupAddressSystem.ThreeLevel; } }

		/// <summary>
		/// Not stored per item: reading or writing it goes to the shared configuration setting, so
		/// changing it on one item changes the format shown for every item.
		/// </summary>
		[Listable(false)]
		[SRDisplayName("GroupAddressSystem")]
		[SRDescription("_EibGroupAddressSystem")]
		[DynamicPropertyFilter("AssignGroupAddress","True")]
		[SRPropertyValueDisplayedAs("TwoLevel","ThreeLevel")]
		[SRCategory("ComfortToKnx")]
		[VisualHint.SmartPropertyGrid.SortedProperty(4)]
		[XmlIgnore]
		public UcmKnx.GroupAddressSystem AddressSystem
		{
			get { return configuration.ConfigInfo.KnxGroupAddressSystem; }
			set { configuration.ConfigInfo.KnxGroupAddressSystem=value; }
		}

		[Browsable(false)]
		[XmlAttribute]
		public UInt16 GroupAddress
		{
			get { return groupAddress; }
			set { groupAddress=value; }
		}

		[Listable(true)]
		[XmlIgnore]
		[Browsable(false)]
		[SRDisplayName("GroupAddress")]
		[VisualHint.SmartPropertyGrid.SortedProperty(5)]
		public string GroupAddressList
		{
			// Example: groupAddress 0x0A05 gives "1/517" in two-level form (main 0x0A05>>11 = 1,
			// sub 0x0A05&0x7FF = 517) and "1/2/5" in three-level form (mid (0x0A05>>8)&7 = 2, sub
			// 0x05). An unassigned item shows an empty string.
			get 
			{ 	
				if(!assignGroupAddress)
					return "";
				else if(AddressSystem==UcmKnx.GroupAddressSystem.TwoLevel)
					return string.Format("{0}/{1}",MainGroup,SubGroup2);
				else
					return string.Format("{0}/{1}/{2}",MainGroup,MidGroup,SubGroup3);
			}
		}

		[XmlIgnore]
		[SRCategory("ComfortToKnx")]
		[SRDisplayName("MainGroup")]
		[SRDescription("_EibMainGroup")]
		[DynamicPropertyFilter("AssignGroupAddress","True")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[Listable(false)]
		[VisualHint.SmartPropertyGrid.SortedProperty(6)]
		public int MainGroup
		{
			// Main group is the top five bits. The setter keeps the low eleven bits and adds the
			// shifted value; bits shifted past 16 are lost in the ushort cast, so 32 leaves the
			// main group at 0.
			get { return groupAddress>>11; }
			set { groupAddress=(ushort)((groupAddress&0x07FF)+(value<<11)); }
		}

		[SRCategory("ComfortToKnx")]
		[XmlIgnore]
		[SRDisplayName("SubGroup")]
		[SRDescription("_EibSubGroup")]
		[DynamicPropertyFilter("AssignTwoLevel","True")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[Listable(false)]
		[VisualHint.SmartPropertyGrid.SortedProperty(7)]
		public int SubGroup2
		{			
			// Low eleven bits. The setter adds the value without masking, so a value above 2047
			// carries into the main group bits.
			get { return groupAddress&0x07FF; }
			set { groupAddress=(ushort)((groupAddress&0xF800)+value); }
		}


		[XmlIgnore]
		[SRCategory("ComfortToKnx")]
		[SRDisplayName("MidGroup")]
		[SRDescription("_EibMidGroup")]
		[DynamicPropertyFilter("AssignThreeLevel","True")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[Listable(false)]
		[VisualHint.SmartPropertyGrid.SortedProperty(8)]
		public int MidGroup
		{			
			// Bits 8 to 10. The setter clears only those bits with 0xF8FF, so a value above 7
			// spills into the main group.
			get { return (groupAddress>>8)&0x0007; }
			set { groupAddress=(ushort)((groupAddress&0xF8FF)+(value<<8)); }
		}

		[SRCategory("ComfortToKnx")]
		[SRDisplayName("SubGroup")]
		[SRDescription("_EibSubGroup")]
		[DynamicPropertyFilter("AssignThreeLevel","True")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[Listable(false)]
		[VisualHint.SmartPropertyGrid.SortedProperty(9)]
		[XmlIgnore]
		public int SubGroup3
		{
			// Low eight bits; a value above 255 carries into the middle group bits.
			get { return groupAddress&0x00FF; }
			set { groupAddress=(ushort)((groupAddress&0xFF00)+value); }
		}

		[XmlIgnore]
		[Browsable(false)]
		public List<ushort> ReservedGroupAddresses
		{
			// Returns an empty list when no address is assigned. Example: a ZoneStatus item at
			// 0xFFF0 yields 0xFFF0 through 0xFFFF, only 16 addresses, because the loop stops at
			// the top of the range.
			get
			{
				List<ushort> list=new List<ushort>();

				if(assignGroupAddress)
				{
					list.Add(groupAddress);
					int count=0;

					if(EventType==ComfortToKnxEventType.ZoneStatus)
						count=64;
					else if(EventType==ComfortToKnxEventType.RioStatus)
						count=120;

					if(count>0)
					{
						// ZoneStatus and RioStatus reserve a run of consecutive addresses starting
						// at their own, for example 64 in total for zones; the run stops at
						// 0xFFFF, the highest group address.
						for(int i=groupAddress+1;i<groupAddress+count&&i<=0xFFFF;i++)
						{
							list.Add((ushort)i);
						}
					}
				}

				return list;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public Configuration Configuration
		{
			get { return configuration; }
			set { configuration=value; }
		}


		/// <summary>
		/// Writes each array entry low byte first. Entries without an assigned address skip their
		/// two bytes and leave them as they were in the image. The slot follows the array index, so
		/// the array must be in event order for Decode to read the addresses back as the same
		/// events.
		/// </summary>
		public static void Encode(UcmKnx ucmKnx)
		{
			int address=baseAddress;
			foreach(UcmComfortToKnx item in ucmKnx.UcmComfortToKnxArray)
			{
				if(item.AssignGroupAddress)
				{
					ucmKnx.Image[address++]=(byte)item.GroupAddress;
					ucmKnx.Image[address++]=(byte)(item.GroupAddress>>8);
				}
				else
				{
					address+=2;
				}
			}
		}

		public static void Decode(UcmKnx ucmKnx)
		{
			// The list is rebuilt from scratch, so items already in it are discarded even when
			// their slot holds no address.
			ucmKnx.UcmComfortToKnxList.Clear();
			int address=baseAddress;

			// Reads one two-byte slot for every event type, in enum order.
			for(int i=0;i<Enum.GetValues(typeof(ComfortToKnxEventType)).Length;i++)
			{
				// C# evaluates the two address++ operands left to right, so the first byte is the
				// low byte. For example, bytes 0x05, 0x0A give 0x0A05.
				UInt16 groupAddress=(UInt16)(ucmKnx.Image[address++]+(ucmKnx.Image[address++]<<8));
                
                // 0xFFFF marks a slot with no address, and it produces no item.
                if (groupAddress == 0xFFFF)
                    continue;

				UcmComfortToKnx item=new UcmComfortToKnx()
				{
					AssignGroupAddress=true,
					GroupAddress=groupAddress,
					Configuration=ucmKnx.Parent,
					EventType=(ComfortToKnxEventType)i
				};
				ucmKnx.UcmComfortToKnxList.Add(item);
			}

			ucmKnx.UcmComfortToKnxArray=ucmKnx.UcmComfortToKnxArray;
		}

		public static void GetIoMapRange(List<IoMapRange> rangeList, UcmKnx ucmKnx)
		{			
			// Reports two bytes for each entry in the array, counted from the base address.
			rangeList.Add(new IoMapRange(baseAddress,ucmKnx.UcmComfortToKnxArray.Length*2));
		}
	}

    [Serializable]
    public class UcmHdlComfortControlCounter : FilterablePropertyBase 
    {
        /// <summary>
        /// Each entry takes four consecutive bytes from here: subnet, device, channel and counter
        /// number.
        /// </summary>
        private const int baseAddress=0x0110;

        private int subnetId;
		private int hdlDeviceId;
		private int channel;
		/// <summary>
		/// 255 means no counter is selected; CounterName then shows an empty string, and clearing
		/// CounterName stores 255 again.
		/// </summary>
		private int counterNumber=255;

        [NonSerialized]
        protected Configuration configuration;

		[SRDisplayName("HdlSubnetId")]
		[SRCategory("ControlByComfort")]
		[SRDescription("_HdlSubnetId_Comfort")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[XmlAttribute]
		public int SubnetId
        {
			get { return subnetId; }
			set { subnetId=value; }
        }

		[SRCategory("ControlByComfort")]
		[SRDisplayName("HdlDeviceId")]
		[SRDescription("_HdlDeviceId_Comfort")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[XmlAttribute]
		public int HdlDeviceId
        {
            get
            {
                return hdlDeviceId;
            }
            set
            {
                hdlDeviceId = value;
            }
        }

		[VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[SRDisplayName("Channel")]
		[SRDescription("_Channel_Comfort")]
		[SRCategory("ControlByComfort")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[XmlAttribute]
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

		[SRCategory("ControlByComfort")]
		[SRDisplayName("CounterNumber1")]
		[SRDescription("_ComfortCounter_Comfort")]
		[VisualHint.SmartPropertyGrid.SortedProperty(4)]
		[ReadOnly(true)]
		[XmlAttribute]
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
		[SRDescription("_ComfortCounter_Comfort")]
		[VisualHint.SmartPropertyGrid.SortedProperty(5)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[SRCategory("ControlByComfort")]
		public string CounterName
        {
            // Both directions look the counter up by number or name in configuration.Counters, so
            // the configuration must be set. The setter truncates the looked-up number to a byte.
            get
            {            
				if (counterNumber == 255)
					return "";
				else
					return ConfigListItem.GetListItemName(configuration.Counters,CounterNumber);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    counterNumber=255;
                else
                    counterNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value);
            }
		}

		[Browsable(false)]
		[XmlIgnore]
		public string SortKey
		{
			// Each field is zero-padded to three digits so that the text sorts like the numbers.
			// For example, 1, 12, 3, 255 gives "001012003255".
			get { return string.Format("{0:d3}{1:d3}{2:d3}{3:d3}",subnetId,hdlDeviceId,channel,counterNumber); }
		}

		[Browsable(false)]
		[XmlIgnore]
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

		/// <summary>
		/// Each field is written as its low byte only, in array order, four bytes per entry.
		/// </summary>
		public static void Encode(UcmHdl ucmHdl)
        {            
            int address=baseAddress;

			for(int i=0;i<ucmHdl.UcmHdlComfortControlCounters.Length;i++)
			{
				ucmHdl.Image[address++]=(byte)ucmHdl.UcmHdlComfortControlCounters[i].subnetId;
				ucmHdl.Image[address++]=(byte)ucmHdl.UcmHdlComfortControlCounters[i].hdlDeviceId;
				ucmHdl.Image[address++]=(byte)ucmHdl.UcmHdlComfortControlCounters[i].channel;
				ucmHdl.Image[address++]=(byte)ucmHdl.UcmHdlComfortControlCounters[i].counterNumber;
			}
        }

        public static void Decode(UcmHdl ucmHdl)
        {            
            int address=baseAddress;

			for(int i=0;i<ucmHdl.UcmHdlComfortControlCounters.Length;i++)
			{
				// The configuration is set before the fields so that CounterName can resolve names
				// as soon as loading finishes.
				ucmHdl.UcmHdlComfortControlCounters[i].configuration=ucmHdl.Parent;
				ucmHdl.UcmHdlComfortControlCounters[i].subnetId=ucmHdl.Image[address++];
				ucmHdl.UcmHdlComfortControlCounters[i].hdlDeviceId=ucmHdl.Image[address++];
				ucmHdl.UcmHdlComfortControlCounters[i].channel=ucmHdl.Image[address++];
				ucmHdl.UcmHdlComfortControlCounters[i].counterNumber=ucmHdl.Image[address++];
			}
        }

        public static void GetIoMapRange(List<IoMapRange> rangeList)
        {			
			// Reserves a fixed 1024 bytes, room for 256 four-byte entries, whatever the array
			// length.
			rangeList.Add(new IoMapRange(baseAddress,1024));
        }
    }

	/// <summary>
	/// Holds only a configuration reference; its static Encode, Decode and GetIoMapRange do
	/// nothing, so it puts no data in the image.
	/// </summary>
	[Serializable]
	public class UcmComfortToUniversal : FilterablePropertyBase
	{
		[NonSerialized]
		protected Configuration configuration;


		[XmlIgnore]
		[Browsable(false)]
		public Configuration Configuration
		{
			get { return configuration; }
			set { configuration=value; }
		}


		public static void Encode(UcmUniversal ucmUniversal)
		{
		}

		public static void Decode(UcmUniversal ucmUniversal)
		{
		}

		public static void GetIoMapRange(List<IoMapRange> rangeList, UcmKnx ucmKnx)
		{			
		}
  }

    [Serializable]
    public class SunriseSunset : ConfigListItem
    {
        public SunriseSunset()
        {
            // With a base number of 1, Number 1 maps to the first four-byte record in GetAddress.
            baseNumber=1;
        }

        public SunriseSunset(Configuration parent,string name) : base(parent,name)
        {
            baseNumber=1;
        }

        [SRCategory("SunriseSunsetProperties")]
        [SRDisplayName("Week")]
        [SRDescription("_Week")]
        [ReadOnly(true)]
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [XmlAttribute]
        public override int Number 
        { 
            get { return number; } 
            set { number=value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public override string Name 
        { 
            get { return name; } 
            set { name=value; }
        }

        #region SunriseTime

        /// <summary>
        /// The date part stays fixed at 2000-01-01; only the hour and minute are shown, encoded or
        /// written to CCL.
        /// </summary>
        private DateTime sunriseTime=new DateTime(2000,01,01,0,0,0);

        [SRDescription("_SunriseTime")]
        [XmlIgnore]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyDateTimeLook), "HH:mm")]
        [SRDisplayName("SunriseTime")]
        [SRCategory("SunriseSunsetProperties")]
        [ListFormat("HH:mm")]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("datetime")]
        public DateTime SunriseTimeDisplay 
        { 
            get { return sunriseTime; }
            set { sunriseTime=value; }
        }

        [XmlAttribute]
        [Browsable(false)]
        public string SunriseTime    
        { 
            get { return sunriseTime.ToString("HH:mm"); }
            // When parsing fails, TryParse sets the field to DateTime's default value, so
            // unreadable text loads as 00:00.
            set { DateTime.TryParse(value,out sunriseTime); }
        }

        #endregion


        #region SunsetTime

        private DateTime sunsetTime=new DateTime(2000,01,01,0,0,0);

        [XmlIgnore]
        [SRDescription("_SunsetTime")]
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
        [SRCategory("SunriseSunsetProperties")]
        [SRDisplayName("SunsetTime")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyDateTimeLook), "HH:mm")]
        [VisualHint.SmartPropertyGrid.PropertyFeel("datetime")]
        [ListFormat("HH:mm")]
        public DateTime SunsetTimeDisplay     
        { 
            get { return sunsetTime; }
            set { sunsetTime=value; }
        }

        [XmlAttribute]
        [Browsable(false)]
        public string SunsetTime    
        { 
            get { return sunsetTime.ToString("HH:mm"); }
            set { DateTime.TryParse(value, out sunsetTime); } 
        }

        #endregion

		public override string ToCCL() 
        {
			System.Text.StringBuilder code=new System.Text.StringBuilder();

			// Example: Number 3 with 06:15 and 18:40 gives "SunTimes=3, Sunrise=06:15,
			// Sunset=18:40" followed by a line break.
			code.AppendLine(string.Format("SunTimes={0}, Sunrise={1}, Sunset={2}",
					Number,
					sunriseTime.ToString("HH:mm"),
					sunsetTime.ToString("HH:mm")));

			return code.ToString();
        }

        public override void Encode()
        {
			// An address of 0 means the IO map has no "suntimes" entry, so nothing is written.
			int address=GetAddress(); if(address==0) return;

			parent.Image[address++]=Util.ToBCD(sunriseTime.Minute);
			parent.Image[address++]=Util.ToBCD(sunriseTime.Hour);
			parent.Image[address++]=Util.ToBCD(sunsetTime.Minute);
			parent.Image[address++]=Util.ToBCD(sunsetTime.Hour);
        }


        public override void Decode()
        {
			int address=GetAddress(); if(address==0) return;

			// BCD values outside a valid hour or minute fall back to 0, so that the DateTime
			// constructor gets valid arguments.
			int minute=Util.FromBCD(parent.Image[address++]); 
			if(minute>59) minute=0;
			int hour=Util.FromBCD(parent.Image[address++]); 
			if(hour>23) hour=0;
			sunriseTime=new DateTime(2000,01,01,hour,minute,0);

			minute=Util.FromBCD(parent.Image[address++]); 
			if(minute>59) minute=0;
			hour=Util.FromBCD(parent.Image[address++]); 
			if(hour>23) hour=0;
			sunsetTime=new DateTime(2000,01,01,hour,minute,0);
        }


        /// <summary>
        /// The range is 208 bytes, that is 52 records of four bytes, starting at the "suntimes"
        /// address.
        /// </summary>
        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            // Create IO map range
            if(parent.IoMap.Defined("suntimes"))
                rangeList.Add(new IoMapRange(parent.IoMap.GetValue("suntimes"),208));
        }


        public override string GetIoData(string name) 
        {
            int address=GetAddress();
			if(address==0) return "";

			// Gives the record address followed by the same four BCD values, in the same order
			// that Encode writes them.
			return string.Format("({0}) = {1},{2},{3},{4}",address,
				Util.ToBCD(sunriseTime.Minute),
				Util.ToBCD(sunriseTime.Hour),
				Util.ToBCD(sunsetTime.Minute),
				Util.ToBCD(sunsetTime.Hour));
        }

        private int GetAddress()
        {
			if(!parent.IoMap.Defined("suntimes")) return 0;

            // Example: with "suntimes" at 0x1000, Number 3 gives 0x1000 + (3-1)*4 = 0x1008.
            return parent.IoMap.GetValue("suntimes")+((Number-baseNumber)*4);
        }

		public static SunriseSunset GetItem(SunriseSunset[] itemList, int number)
		{    
			return (SunriseSunset)ConfigListItem.GetListItem(itemList,number);
		}


        public static string GetHeading() 
        {
			return SR.GetString("SunriseSunsetTimes");
        }
    }

	[System.Serializable]
	public class Slave : ConfigListItem
	{
		/// <summary>
		/// Stays "Unknown" until Scan reads a version from the panel.
		/// </summary>
		private string version="Unknown";

		public Slave() 
		{
			baseNumber=1;
			panelData=false;
		}

		public Slave(Configuration parent,string name) : base(parent,name)
		{
			baseNumber=1;
			panelData=false;
		}

		/// <summary>
		/// The 1 to 3 limit matches the slave numbers that Scan queries.
		/// </summary>
		[SRDisplayName("Id")]
		[VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[SRSortedCategory("SlaveProperties",0)]
		[SRDescription("_SlaveId")]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), 1, 3 )]
		[XmlAttribute]
		public override int Number 
		{ 
			get { return number; } 
			set { number=value; }
		}

		[SRSortedCategory("SlaveProperties",0)]
		[XmlAttribute]
		[SRDisplayName("Name")]
		[SRDescription("_SlaveName")]
		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorName))]
		public override string Name 
		{ 
			get { return name; } 
			set { name=value; }
		}

		[ReadOnly(true)]
		[SRSortedCategory("SlaveProperties",0)]
		[SRDisplayName("Version")]
		[SRDescription("_ModuleVersion")]
		[VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[XmlAttribute]
		public string Version 
		{ 
			get { return version; } 
			set { version=value; }
		}

        public override string ToCCL()
        {
            return "";
        }

        public override void Encode()
		{
        }


        public override void Decode()
		{
        }

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
		}

		public override string GetIoData(string name)
		{
			return "";
		}

		public static string GetHeading()
		{
			return "Slaves";
		}

		/// <summary>
		/// Queries slave numbers 1 to 3 in turn. A slave that answers gets a new item carrying its
		/// reported version. A slave that does not answer keeps its existing entry with the same
		/// number, if there is one, and is otherwise dropped. The finished list replaces
		/// configuration.Slaves.
		/// </summary>
		public static void Scan(Configuration configuration, ComfortPanel panel)
		{
			List<Slave> slaveList=new List<Slave>();

			for(int slaveNumber=1;slaveNumber<=3;slaveNumber++)
			{
				// The request code is the slave number plus 32 in two hex digits, for example
				// "u?21" for slave 1 and "u?23" for slave 3.
				string ucm=string.Format("u?{0:X2}",slaveNumber+32);

				string response=panel.RequestUcm(ucm,ucm,2000,true,1);
				
				// Check for valid Slave
				if(response!=null && response.Length>=10 && response.Substring(4,2)!="FF")
				{
					// Characters 6 to 9 of the response hold the major and minor version as hex
					// byte pairs; "02" and "0A" give "2.10".
					int major=int.Parse(response.Substring(6,2),System.Globalization.NumberStyles.AllowHexSpecifier);
					int minor=int.Parse(response.Substring(8,2),System.Globalization.NumberStyles.AllowHexSpecifier);

					// A version of 0.0 is shown as "Unknown", the same as when the slave was never
					// read.
					string version=(major==0&&minor==0)?"Unknown":string.Format("{0}.{1}",major,minor);

					slaveList.Add(new Slave(configuration,string.Format("Slave{0:d2}",slaveNumber)) { Number=slaveNumber, Version=version });
				}
				else
				{
					for(int i=0;i<configuration.Slaves.Length;i++)
					{
						Slave slave=configuration.Slaves[i];

						if(slave.Number==slaveNumber)
						{
							slaveList.Add(slave);
							break;
						}
					}
				}
			}

			configuration.Slaves=slaveList.ToArray();
			// The list is built in ascending slave number, so its last entry has the highest
			// number; that number is stored, or 0 when no slave was found.
			configuration.Modules.Slaves=configuration.Slaves.Length>0?configuration.Slaves[configuration.Slaves.Length-1].Number:0;
			configuration.UpdateSlaves();
		}
	}

}
