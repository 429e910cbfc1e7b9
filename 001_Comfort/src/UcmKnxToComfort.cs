/*
 * UcmKnxToComfort describes one KNX group address that Comfort listens to: its type, plus a
 * counter, sensor or zone number where the type needs one. The static Encode and Decode methods
 * move the whole UcmKnxToComfortList to and from a table of 4-byte entries in ucmKnx.Image,
 * starting at baseAddress. The group address is stored as one packed ushort and edited through
 * two-level or three-level views, chosen by a shared address system setting. Counter, sensor and
 * zone share the single itemNumber field, and Type decides which one is shown and encoded. Names
 * are resolved through Configuration, so Decode sets it on every entry it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class UcmKnxToComfort : FilterablePropertyBase
	{
		/// <summary>
		/// Start of the table; with 4-byte entries, 256 entries fill 0x0100 to 0x04FF, which are
		/// the 1024 bytes reported by GetIoMapRange.
		/// </summary>
		const int baseAddress = 0x0100;

		/// <summary>
		/// These values are written as raw bytes, the third byte of each entry, so they must match
		/// what the device expects. Values 8 to 16 are left out.
		/// </summary>
		public enum KnxToComfortType
		{
			Null = 0,
			OneBitSwitching = 1,
			FourBitsDimming = 2,
			Time = 3,
			Date = 4,
			FloatingPointValue = 5,
			Scaling = 6,
			DriveControl = 7,
			KeypadKey = 17,
			ArmToAway = 18,
			ArmToNight = 19,
			ArmToDay = 20,
			ArmToVacation = 21,
			PanicButton = 22,
			BypassZone = 23,
			VirtualInput = 24
		}

		KnxToComfortType type;

		[SRCategory("KNXToComfort")]
		[SRDisplayName("Type")]
		[SRDescription("_KnxToComfortType")]
		[SRPropertyValueDisplayedAs("Null", "KnxOneBitSwitching", "KnxFourBitsDimming", "KnxTime", "KnxDate",
		"KnxFloatingPointValue", "KnxScaling", "KnxDriveControl", "KnxKeypadKey", "KnxArmToAway",
		"KnxArmToNight", "KnxArmToDay", "KnxArmToVacation", "KnxPanicButton", "BypassZone", "VirtualInput" )]
		[SortedProperty(1)]
		[XmlAttribute]
		public KnxToComfortType Type
		{
			get { return type; }
			set { type = value; }
		}

		[SRDescription("_EibGroupAddressSystem")]
		[SRDisplayName("GroupAddressSystem")]
		[SRCategory("KNXToComfort")]
		[SRPropertyValueDisplayedAs("TwoLevel", "ThreeLevel")]
		[Listable(false)]
		[SortedProperty(2)]
		[XmlIgnore]
		public UcmKnx.GroupAddressSystem AddressSystem
		{
			// This setting is not stored in the item; it is read and written through
			// Configuration.ConfigInfo, so changing it changes which sub-group view is offered for
			// each entry that reads it there.
			get { return Configuration.ConfigInfo.KnxGroupAddressSystem; }
			set { Configuration.ConfigInfo.KnxGroupAddressSystem = value; }
		}

		ushort groupAddress = 0;

		[Browsable(false)]
		[XmlAttribute]
		public ushort GroupAddress
		{
			get { return groupAddress; }
			set { groupAddress = value; }
		}

		[Browsable(false)]
		[SRDisplayName("GroupAddress")]
		[Listable(true)]
		[SortedProperty(3)]
		[XmlIgnore]
		public string GroupAddressList
		{
			get
			{
				// For example, 0x0A05 shows as "1/517" in two-level form and as "1/2/5" in
				// three-level form.
				if( AddressSystem == UcmKnx.GroupAddressSystem.TwoLevel )
					return string.Format( "{0}/{1}", this.MainGroup, this.SubGroup2 );
				else
					return string.Format( "{0}/{1}/{2}", this.MainGroup, this.MidGroup, this.SubGroup3 );
			}
		}

		[SRCategory("KNXToComfort")]
		[SRDisplayName("MainGroup")]
		[SRDescription("_EibMainGroup")]
		[PropertyFeel("list")]
		[Listable(false)]
		[SortedProperty(4)]
		[XmlIgnore]
		public int MainGroup
		{
			// Main group is the top 5 bits; the setter keeps the low 11 bits and replaces the
			// rest.
			get { return ( groupAddress >> 11 ); }
			set { groupAddress = (ushort)( ( groupAddress & 0x7ff ) + ( value << 11 ) ); }
		}

		[SRCategory("KNXToComfort")]
		[SRDisplayName("SubGroup")]
		[SRDescription("_EibSubGroup")]
		[DynamicPropertyFilter("AddressSystem", "TwoLevel")]
		[PropertyFeel("list")]
		[Listable(false)]
		[SortedProperty(5)]
		[XmlIgnore]
		public int SubGroup2
		{
			// In two-level form the sub group is the low 11 bits, 0 to 2047.
			get { return ( groupAddress & 0x7ff ); }
			set { groupAddress = (ushort)( ( groupAddress & 0xF800 ) + value ); }
		}

		[SRDisplayName("MidGroup")]
		[SRCategory("KNXToComfort")]
		[SRDescription("_EibMidGroup")]
		[DynamicPropertyFilter("AddressSystem", "ThreeLevel")]
		[PropertyFeel("list")]
		[Listable(false)]
		[SortedProperty(6)]
		[XmlIgnore]
		public int MidGroup
		{
			// In three-level form the middle group is bits 8 to 10, 0 to 7.
			get { return ( ( groupAddress >> 8 ) & 0x7 ); }
			set { groupAddress = (ushort)( ( groupAddress & 0xF8FF ) + ( value << 8 ) ); }
		}

		[Listable(false)]
		[SRDisplayName("SubGroup")]
		[SRDescription("_EibSubGroup")]
		[DynamicPropertyFilter("AddressSystem", "ThreeLevel")]
		[PropertyFeel("list")]
		[SRCategory("KNXToComfort")]
		[SortedProperty(7)]
		[XmlIgnore]
		public int SubGroup3
		{
			// In three-level form the sub group is the low 8 bits, 0 to 255.
			get { return ( groupAddress & 0xff ); }
			set { groupAddress = (ushort)( ( groupAddress & 0xFF00 ) + value ); }
		}

		/// <summary>
		/// Shared by the counter, sensor and zone views; 0xff means that nothing is selected. Which
		/// view applies depends on Type, in the same way that Encode picks the fourth byte.
		/// </summary>
		int itemNumber = 0xff;

		[XmlAttribute]
		[Browsable( false )]
		public int ItemNumber
		{
			get { return itemNumber; }
			set { itemNumber = value; }
		}

		[DynamicPropertyFilter("Type", "OneBitSwitching,FourBitsDimming,Scaling,DriveControl")]
		[SRDisplayName("CounterNumber1")]
		[SRDescription("_ComfortCounter_KNX")]
		[SRCategory("KNXToComfort")] 
		[SortedProperty(9)]
		[Listable(false)]
		[ReadOnly(true)]
		[XmlIgnore]
		public int CounterNumber
		{
			get { return itemNumber; }
			set { itemNumber = value; }
		}

		[SRDescription("_ComfortCounter_KNX")]
		[SRDisplayName("CounterName")]
		[SRCategory("KNXToComfort")]
		[DynamicPropertyFilter("Type", "OneBitSwitching,FourBitsDimming,Scaling,DriveControl")]
		[SortedProperty(10)]
		[PropertyFeel("list")]
		[XmlIgnore]
		public string CounterName
		{
			get
			{
				if( itemNumber == 0xff )
					return "";
				else
					return ConfigListItem.GetListItemName( Configuration.Counters, itemNumber );
			}
			set
			{
				// An empty name clears the selection to 0xff; otherwise the list number is cast to
				// byte.
				if( string.IsNullOrEmpty( value ) )
					itemNumber = 0xff;
				else
					itemNumber = (byte)ConfigListItem.GetListItemNumber( Configuration.Counters, value );
			}
		}

		[SRCategory("KNXToComfort")]
		[SRDisplayName("SensorNumber")]
		[SRDescription("_ComfortSensor_KNX")]
		[DynamicPropertyFilter("Type", "FloatingPointValue")]
		[SortedProperty(11)]
		[Listable(false)]
		[ReadOnly(true)]
		[XmlIgnore]
		public int SensorNumber
		{
			get { return itemNumber; }
			set { itemNumber = value; }
		}

		[SRCategory("KNXToComfort")]
		[SRDisplayName("SensorName")]
		[SRDescription("_ComfortSensor_KNX")]
		[DynamicPropertyFilter("Type", "FloatingPointValue")]
		[SortedProperty(12)]
		[PropertyFeel("list")]
		[XmlIgnore]
		public string SensorName
		{
			get
			{
				if( itemNumber == 0xff )
					return "";
				else
					return ConfigListItem.GetListItemName( Configuration.SensorResponses, itemNumber );
			}
			set
			{
				if( string.IsNullOrEmpty( value ) )
					itemNumber = 0xff;
				else
					itemNumber = (byte)ConfigListItem.GetListItemNumber( Configuration.SensorResponses, value );
			}
		}

		[SRCategory("KNXToComfort")]
		[SRDisplayName("ZoneNumber")]
		[SRDescription("_ComfortZone_KNX")]
		[DynamicPropertyFilter("Type", "VirtualInput")]
		[SortedProperty(13)]
		[Listable(false)]
		[ReadOnly(true)]
		[XmlIgnore]
		public int ZoneNumber
		{
			get { return itemNumber; }
			set { itemNumber = value; }
		}

		[PropertyFeel("list")]
		[SRDisplayName("ZoneName")]
		[SRDescription("_ComfortZone_KNX")]
		[DynamicPropertyFilter("Type", "VirtualInput")]
		[SortedProperty(14)]
		[SRCategory("KNXToComfort")]
		[XmlIgnore]
		public string ZoneName
		{
			get
			{
				return ConfigListItem.GetListItemName( Configuration.Zones, itemNumber );
			}
			set
			{
				if( string.IsNullOrEmpty( value ) )
					itemNumber = 0xff;
				else
					itemNumber = (byte)ConfigListItem.GetListItemNumber( Configuration.Zones, value );
			}
		}

		[PropertyLook( typeof( PropertyFullWidthButtonLook ) )]
		[SRDisplayName("SwitchDeviceOn")]
		[SRDescription("_KNXSwitchDeviceOn")]
		[Listable(false)]
		[SortedProperty(20)]
		[ButtonSettings( "On", true )]
		[SRCategory( "KNXToComfort" )]
		[PropertyFeel("button")]
		[XmlIgnore]
		public bool SwitchOn
		{
			get { return switchOn; }
			set { switchOn = value; }
		}

		bool switchOn = false;

		[SRDisplayName("SwitchDeviceOff")]
		[SRCategory("KNXToComfort")]
		[SRDescription("_KNXSwitchDeviceOff")]
		[Listable(false)]
		[SortedProperty(21)]
		[ButtonSettings("Off", true)]
		[PropertyLook( typeof( PropertyFullWidthButtonLook ) )]
		[PropertyFeel( "button" )]
		[XmlIgnore]
		public bool SwitchOff
		{
			get { return switchOff; }
			set { switchOff = value; }
		}

		bool switchOff = false;

		[Browsable(false)]
		[XmlIgnore]
		public List<ushort> ReservedGroupAddresses
		{
			get
			{
				// Lists the group addresses this entry uses; 0xFFFF counts as no address and gives
				// an empty list.
				List<ushort> addresses = new List<ushort>();

				if( groupAddress != 0xFFFF )
				{
					addresses.Add( groupAddress );

					if( type == KnxToComfortType.BypassZone )
					{
						// A BypassZone entry reserves 16 addresses per module counting the main
						// one, for example Slaves = 1 gives 32 addresses starting at groupAddress;
						// the loop stops at 0xFFFF.
						int n = (Configuration.Modules.Slaves + 1) * 16;

						for( int i = groupAddress + 1; i < groupAddress + n && i <= 0xFFFF; ++i )
						{
							addresses.Add( (ushort)i ); 
						}
					}
				}

				return addresses;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public Configuration Configuration
		{
			get { return configuration; }
			set { configuration = value; }
		}

		[NonSerialized]
		protected Configuration configuration;

		// encoding and decoding

		public static void Encode( UcmKnx ucmKnx )
		{
			int pos = baseAddress;

			// Each entry is 4 bytes: group address low byte, group address high byte, type, then
			// the item number or 0xff. Entries are written in list order with no check on the
			// count.
			foreach( UcmKnxToComfort m in ucmKnx.UcmKnxToComfortList )
			{
				ucmKnx.Image[ pos++ ] = (byte)( m.GroupAddress & 0xFF );
				ucmKnx.Image[ pos++ ] = (byte)( m.GroupAddress >> 8 );
				ucmKnx.Image[ pos++ ] = (byte)m.Type;

				// Types that show a counter in the grid store it as their fourth byte.
				if( m.Type == KnxToComfortType.OneBitSwitching ||
				    m.Type == KnxToComfortType.FourBitsDimming ||
				    m.Type == KnxToComfortType.Scaling ||
				    m.Type == KnxToComfortType.DriveControl )
					ucmKnx.Image[ pos++ ] = (byte)m.CounterNumber;
				else if( m.Type == KnxToComfortType.FloatingPointValue )
					ucmKnx.Image[ pos++ ] = (byte)m.SensorNumber;
				else if( m.Type == KnxToComfortType.VirtualInput )
					ucmKnx.Image[ pos++ ] = (byte)m.ZoneNumber;
				else
					ucmKnx.Image[ pos++ ] = 0xff;
			}
		}

		public static void Decode( UcmKnx ucmKnx )
		{
			int pos = baseAddress;

			ucmKnx.UcmKnxToComfortList.Clear();

			// At most 256 entries are read, matching the 1024-byte range; the loop stops early at
			// an entry whose four bytes are all 0xff.
			for( int i = 0; i < 256; ++i )
			{
				if( ucmKnx.Image[pos] == 0xff &&
					 ucmKnx.Image[pos + 1] == 0xff &&
					 ucmKnx.Image[pos + 2] == 0xff &&
					 ucmKnx.Image[pos + 3] == 0xff )
					return;

				UcmKnxToComfort setting = new UcmKnxToComfort();

				// C# evaluates operands left to right, so the first pos++ reads the low byte and
				// the second reads the high byte, matching Encode.
				setting.GroupAddress = (ushort)( ucmKnx.Image[pos++] + ( ucmKnx.Image[pos++] << 8 ) );
				setting.Type = (KnxToComfortType)ucmKnx.Image[pos++];

				if( setting.Type == KnxToComfortType.OneBitSwitching ||
				    setting.Type == KnxToComfortType.FourBitsDimming ||
				    setting.Type == KnxToComfortType.Scaling ||
				    setting.Type == KnxToComfortType.DriveControl )
					setting.CounterNumber = ucmKnx.Image[pos++];
				else if( setting.Type == KnxToComfortType.FloatingPointValue )
					setting.SensorNumber = ucmKnx.Image[pos++];
				else if( setting.Type == KnxToComfortType.VirtualInput )
					setting.ZoneNumber = ucmKnx.Image[pos++];
				else
					++pos;

				// Set after the fields are filled; the name properties need it to look up
				// counters, sensors and zones.
				setting.Configuration = ucmKnx.Parent;

				ucmKnx.UcmKnxToComfortList.Add( setting );
			}
		}

		public static void GetIoMapRange( List<IoMapRange> rangeList, UcmKnx ucmKnx )
		{
			// Always reports the full table area, whatever the number of entries.
			rangeList.Add( new IoMapRange( baseAddress, 1024 ) );
		}
	}
}
