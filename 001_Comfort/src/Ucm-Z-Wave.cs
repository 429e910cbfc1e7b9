/*
 * Holds Z-Wave device records that are shown in a property grid and moved to and from the byte
 * Image of a UcmZWave object. Decode walks that image in 16-byte blocks starting at address 16.
 * For each block it fills one UcmZWaveCounter with up to eight counter numbers and the device
 * descriptor bytes, and attaches the parent Configuration. The CounterName properties then turn
 * those numbers into names through Configuration.Counters, and turn names back into numbers.
 * Encode writes only the counter-number bytes back into the same blocks, and the two IoMapRange
 * helpers list the full block bytes to read and the narrower subset to write. SystemInfo is a
 * separate holder of read-only version numbers with no logic.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
  /// <summary>
  /// One device record whose fields mirror a 16-byte image block. A counter number of 255 means no
  /// counter is assigned to that slot, and every name property treats it that way.
  /// </summary>
  [ Serializable ]
  public class UcmZWaveCounter : FilterablePropertyBase
  {
    /// <summary>
    /// Serves three roles: the address of the first block, the stride between blocks, and the
    /// length of each read range. Changing it moves all three together.
    /// </summary>
    private const int baseAddress=16;
    private string description     = "";
    /// <summary>
    /// Defaults to 1, the same value Decode stores for devices whose offset-7 byte is not 0x60. The
    /// ShowCounterN properties compare against it.
    /// </summary>
    private int channelCount       = 1;
    private int deviceID;
    /// <summary>
    /// 255 marks the slot as unassigned, so CounterName returns an empty string until a real number
    /// is decoded or chosen.
    /// </summary>
    private int counterNumber1     = 255;
    private bool commandSupported;
    private bool switchOn;
    private bool switchOff;
    private int capability;
    /// <summary>
    /// These three stay at 255 until Decode overwrites them with bytes 4 to 6 of the device's
    /// block.
    /// </summary>
    private int basic     = 255;
    private int generic   = 255;
    private int specific  = 255;
    private int security;
    private int reserved;
    /// <summary>
    /// NonSerialized, so it is lost when the object is serialized. Decode or the Configuration
    /// setter must set it before a name getter reads a number other than 255, or before a name
    /// setter gets a non-empty value, because both dereference it.
    /// </summary>
    [NonSerialized] protected Configuration configuration;
    /// <summary>
    /// Counters 2 to 8 live at block offsets 9 to 15, as written by Encode and read by Decode.
    /// </summary>
    private int counterNumber2   = 255;
    private int counterNumber3   = 255;
    private int counterNumber4   = 255;
    private int counterNumber5   = 255;
    private int counterNumber6   = 255;
    private int counterNumber7   = 255;
    private int counterNumber8   = 255;

    /// <summary>
    /// Saved as an XML attribute, but neither Encode nor Decode reads or writes it from the image.
    /// </summary>
    [ ReadOnly( true ) ]
    [ SortedProperty( 1 ) ]
    [ SRDisplayName( "DeviceID" ) ]
    [ SRDescription( "_ZWaveDeviceId" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int DeviceID
    {
      get{ return deviceID;}
      set{ deviceID = value;}
    }

    /// <summary>
    /// XmlIgnore, so the text exists only in memory and is not saved with the record's XML.
    /// </summary>
    [ ReadOnly( true ) ]
    [ SortedProperty( 2 ) ]
    [ SRDisplayName( "Description" ) ]
    [ SRDescription( "_ZWaveDeviceDescription" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public string Description
    {
      get{ return description;}
      set{ description = value;}
    }

    /// <summary>
    /// Decode sets this only when the byte at block offset 7 equals 0x60. When it is false, only
    /// counter 1 is taken from the image.
    /// </summary>
    [ ReadOnly( true ) ]
    [ ListableAttribute( false ) ]
    [ SortedProperty( 3 ) ]
    [ SRDisplayName( "MultiChannel" ) ]
    [ SRDescription( "_ZWaveMultiChannel" ) ]
    [ SRPropertyValueDisplayedAs( new string[] { "Yes", "No" } ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
    public bool CommandSupported
    {
      get => commandSupported;
      set => commandSupported=value;
    }
    /// <summary>
    /// Decode stores either 1 or the smaller of the offset-8 byte and 8. A zero byte therefore
    /// yields 0, which, like 1, hides counters 2 to 8.
    /// </summary>
    [ Browsable( false ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int ChannelCount
    {
      get{ return channelCount;}
      set{ channelCount = value;}
    }

    /// <summary>
    /// Read-only in the grid. The user changes it indirectly by picking a name in CounterName.
    /// </summary>
    [ SortedProperty( 10 ) ]
    [ SRDisplayName( "CounterNumber1" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ] 
    [ ListableAttribute( false ) ]
    [ ReadOnly( true ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
		public int CounterNumber1
		{
      get{ return counterNumber1;}
      set{ counterNumber1 = value;}
		}
    

    [ SortedProperty( 11 ) ]
    [ SRDisplayName( "CounterName1" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ]
    [ PropertyFeel(  "list" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
		public string CounterName
		{
      // Returns an empty string for 255 without touching configuration. Any other number is looked
      // up in the Counters list of the attached Configuration.
      get
      {
        if ( counterNumber1 == 255 )
          return "";
        else
          return ConfigListItem.GetListItemName
          ( configuration.Counters, counterNumber1 );
      }
      // An empty or null name resets the slot to 255. Otherwise the looked-up number is cast to
      // byte, keeping only its low 8 bits, so 300 would be stored as 44.
      set
      {
        if ( String.IsNullOrEmpty( value ) )
          counterNumber1 = 255;
        else
          counterNumber1 = (byte)ConfigListItem.GetListItemNumber
          ( configuration.Counters, value );
      }
      }

    /// <summary>
    /// Capability, Security, Reserved, Basic, Generic and Specific are filled by Decode from block
    /// offsets 1 to 6. They are hidden from the grid and saved as XML attributes, and Encode never
    /// writes them back.
    /// </summary>
    [ Browsable( false ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int Capability
    {
      get => capability;
      set => capability=value;
    }

    [ Browsable( false ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int Security
    {
      get => security;
      set => security=value;
    }

    [ Browsable( false ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int Reserved
    {
      get => reserved;
      set => reserved=value;
    }

    [ Browsable( false ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int Basic
    {
      get{ return basic;}
      set{ basic = value;}
    }

    [ Browsable( false ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int Generic
    {
      get{ return generic;}
      set{ generic = value;}
    }

    [ Browsable( false ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int Specific
    {
      get{ return specific;}
      set{ specific = value;}
    }

    /// <summary>
    /// Read by the DynamicPropertyFilter on the counter-2 pair, which is shown only while this
    /// returns true. With channelCount 3, for example, pairs 2 and 3 appear and pairs 4 to 8 stay
    /// hidden.
    /// </summary>
    [ Browsable( false ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public bool ShowCounter2
    {
      get{ return channelCount >= 2;}
    }

    /// <summary>
    /// Shown only when ShowCounter2 is true. Encode stores it at block offset 9.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter2", "True" ) ]
    [ SortedProperty( 12 ) ]
    [ SRDisplayName( "CounterNumber2" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ] 
    [ ListableAttribute( false ) ]
    [ ReadOnly( true ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int CounterNumber2
    {
      get{ return counterNumber2;}
      set{ counterNumber2 = value;}
    }
    
    /// <summary>
    /// Same rules as CounterName, applied to counterNumber2: 255 reads as empty, and an empty value
    /// writes back 255.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter2", "True" ) ]
    [ SortedProperty( 13 ) ]
    [ SRDisplayName( "CounterName2" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ]
    [ PropertyFeel(  "list" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
		public string CounterName2
		{
      // Skips the configuration lookup for the unassigned value.
      get
      {
        if ( counterNumber2 == 255 )
          return "";
        else
          return ConfigListItem.GetListItemName
          ( configuration.Counters, counterNumber2 );
      }
      set
      {
        if ( String.IsNullOrEmpty( value ) )
          counterNumber2 = 255;
        else
          counterNumber2 = (byte)ConfigListItem.GetListItemNumber
          ( configuration.Counters, value );
      }
      }

    /// <summary>
    /// True from two channels upward, so pairs 2 and 3 appear together when channelCount is 3.
    /// </summary>
    [ Browsable( false ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public bool ShowCounter3
    {
      get{ return channelCount >= 3;}
    }

    /// <summary>
    /// Stored by Encode at block offset 10.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter3", "True" ) ]
    [ SortedProperty( 14 ) ]
    [ SRDisplayName( "CounterNumber3" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ] 
    [ ListableAttribute( false ) ]
    [ ReadOnly( true ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int CounterNumber3
    {
      get{ return counterNumber3;}
      set{ counterNumber3 = value;}
    }
    
    /// <summary>
    /// Same name-to-number mapping as CounterName2, applied to counterNumber3.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter3", "True" ) ]
    [ SortedProperty( 15 ) ]
    [ SRDisplayName( "CounterName3" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ]
    [ PropertyFeel(  "list" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
		public string CounterName3
		{
      get
      {
        if ( counterNumber3 == 255 )
          return "";
        else
          return ConfigListItem.GetListItemName
          ( configuration.Counters, counterNumber3 );
      }
      set
      {
        if ( String.IsNullOrEmpty( value ) )
          counterNumber3 = 255;
        else
          counterNumber3 = (byte)ConfigListItem.GetListItemNumber
          ( configuration.Counters, value );
      }
      }

    /// <summary>
    /// Gates the counter-4 pair, which needs at least four channels.
    /// </summary>
    [ Browsable( false ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public bool ShowCounter4
    {
      get{ return channelCount >= 4;}
    }

    /// <summary>
    /// Stored by Encode at block offset 11.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter4", "True" ) ]
    [ SortedProperty( 16 ) ]
    [ SRDisplayName( "CounterNumber4" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ] 
    [ ListableAttribute( false ) ]
    [ ReadOnly( true ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int CounterNumber4
    {
      get{ return counterNumber4;}
      set{ counterNumber4 = value;}
    }
    
    /// <summary>
    /// Maps counterNumber4 to and from a name in the same way as the other CounterName properties.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter4", "True" ) ]
    [ SortedProperty( 17 ) ]
    [ SRDisplayName( "CounterName4" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ]
    [ PropertyFeel(  "list" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
		public string CounterName4
		{
      get
      {
        if ( counterNumber4 == 255 )
          return "";
        else
          return ConfigListItem.GetListItemName
          ( configuration.Counters, counterNumber4 );
      }
      set
      {
        if ( String.IsNullOrEmpty( value ) )
          counterNumber4 = 255;
        else
          counterNumber4 = (byte)ConfigListItem.GetListItemNumber
          ( configuration.Counters, value );
      }
      }

    /// <summary>
    /// Gates the counter-5 pair, which needs at least five channels.
    /// </summary>
    [ Browsable( false ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public bool ShowCounter5
    {
      get{ return channelCount >= 5;}
    }

    /// <summary>
    /// Stored by Encode at block offset 12.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter5", "True" ) ]
    [ SortedProperty( 18 ) ]
    [ SRDisplayName( "CounterNumber2" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ] 
    [ ListableAttribute( false ) ]
    [ ReadOnly( true ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int CounterNumber5
    {
      get{ return counterNumber5;}
      set{ counterNumber5 = value;}
    }
    
    /// <summary>
    /// Maps counterNumber5 to and from a name in the same way as the other CounterName properties.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter5", "True" ) ]
    [ SortedProperty( 19 ) ]
    [ SRDisplayName( "CounterName5" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ]
    [ PropertyFeel(  "list" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
		public string CounterName5
		{
      get
      {
        if ( counterNumber5 == 255 )
          return "";
        else
          return ConfigListItem.GetListItemName
          ( configuration.Counters, counterNumber5 );
      }
      set
      {
        if ( String.IsNullOrEmpty( value ) )
          counterNumber5 = 255;
        else
          counterNumber5 = (byte)ConfigListItem.GetListItemNumber
          ( configuration.Counters, value );
      }
      }

    /// <summary>
    /// Gates the counter-6 pair, which needs at least six channels.
    /// </summary>
    [ Browsable( false ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public bool ShowCounter6
    {
      get{ return channelCount >= 6;}
    }

    /// <summary>
    /// Stored by Encode at block offset 13.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter6", "True" ) ]
    [ SortedProperty( 20 ) ]
    [ SRDisplayName( "CounterNumber6" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ] 
    [ ListableAttribute( false ) ]
    [ ReadOnly( true ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int CounterNumber6
    {
      get{ return counterNumber6;}
      set{ counterNumber6 = value;}
    }
    
    /// <summary>
    /// Maps counterNumber6 to and from a name in the same way as the other CounterName properties.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter6", "True" ) ]
    [ SortedProperty( 21 ) ]
    [ SRDisplayName( "CounterName6" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ]
    [ PropertyFeel(  "list" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
		public string CounterName6
		{
      get
      {
        if ( counterNumber6 == 255 )
          return "";
        else
          return ConfigListItem.GetListItemName
          ( configuration.Counters, counterNumber6 );
      }
      set
      {
        if ( String.IsNullOrEmpty( value ) )
          counterNumber6 = 255;
        else
          counterNumber6 = (byte)ConfigListItem.GetListItemNumber
          ( configuration.Counters, value );
      }
      }

    /// <summary>
    /// Gates the counter-7 pair, which needs at least seven channels.
    /// </summary>
    [ Browsable( false ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public bool ShowCounter7
    {
      get{ return channelCount >= 7;}
    }

    /// <summary>
    /// Stored by Encode at block offset 14.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter7", "True" ) ]
    [ SortedProperty( 22 ) ]
    [ SRDisplayName( "CounterNumber7" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ] 
    [ ListableAttribute( false ) ]
    [ ReadOnly( true ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int CounterNumber7
    {
      get{ return counterNumber7;}
      set{ counterNumber7 = value;}
    }
    
    /// <summary>
    /// Maps counterNumber7 to and from a name in the same way as the other CounterName properties.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter7", "True" ) ]
    [ SortedProperty( 23 ) ]
    [ SRDisplayName( "CounterName7" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ]
    [ PropertyFeel(  "list" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
		public string CounterName7
		{
      get
      {
        if ( counterNumber7 == 255 )
          return "";
        else
          return ConfigListItem.GetListItemName
          ( configuration.Counters, counterNumber7 );
      }
      set
      {
        if ( String.IsNullOrEmpty( value ) )
          counterNumber7 = 255;
        else
          counterNumber7 = (byte)ConfigListItem.GetListItemNumber
          ( configuration.Counters, value );
      }
      }

    /// <summary>
    /// Gates the counter-8 pair, which is visible only when channelCount reaches the cap of 8.
    /// </summary>
    [ Browsable( false ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public bool ShowCounter8
    {
      get{ return channelCount >= 8;}
    }

    /// <summary>
    /// Stored by Encode at block offset 15, the last byte of the block.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter8", "True" ) ]
    [ SortedProperty( 24 ) ]
    [ SRDisplayName( "CounterNumber8" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ] 
    [ ListableAttribute( false ) ]
    [ ReadOnly( true ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int CounterNumber8
    {
      get{ return counterNumber8;}
      set{ counterNumber8 = value;}
    }
    
    /// <summary>
    /// Maps counterNumber8 to and from a name in the same way as the other CounterName properties.
    /// </summary>
    [ DynamicPropertyFilter( "ShowCounter8", "True" ) ]
    [ SortedProperty( 25 ) ]
    [ SRDisplayName( "CounterName8" ) ]
    [ SRDescription( "_ComfortCounter_ZWave" ) ]
    [ PropertyFeel(  "list" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
		public string CounterName8
		{
      get
      {
        if ( counterNumber8 == 255 )
          return "";
        else
          return ConfigListItem.GetListItemName
          ( configuration.Counters, counterNumber8 );
      }
      set
      {
        if ( String.IsNullOrEmpty( value ) )
          counterNumber8 = 255;
        else
          counterNumber8 = (byte)ConfigListItem.GetListItemNumber
          ( configuration.Counters, value );
      }
      }
      
    /// <summary>
    /// The grid shows this as a full-width button labeled On. The setter only stores the flag, and
    /// XmlIgnore keeps it out of saved XML.
    /// </summary>
    [ SRDisplayName( "SwitchDeviceOn" ) ]
    [ SRDescription( "_ZWaveSwitchDeviceOn" ) ]
    [ ListableAttribute( false ) ]
    [ SortedProperty( 34 ) ]
    [ ButtonSettings( "On", true ) ]
    [ PropertyLook( typeof( PropertyFullWidthButtonLook ) ) ]
    [ PropertyFeel( "button" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public bool SwitchOn
    {
      get{ return switchOn;}
      set{ switchOn = value;}
    }

    /// <summary>
    /// The counterpart to SwitchOn, shown as an Off button. Its setter also only stores the flag.
    /// </summary>
    [ SRDisplayName( "SwitchDeviceOff" ) ]
    [ SRDescription( "_ZWaveSwitchDeviceOff" ) ]
    [ ListableAttribute( false ) ]
    [ SortedProperty( 35 ) ]
    [ ButtonSettings( "Off", true ) ]
    [ PropertyLook( typeof( PropertyFullWidthButtonLook ) ) ]
    [ PropertyFeel( "button" ) ]
    [ SRCategory( "ZWaveCounterProperties" ) ]
    [ System.Xml.Serialization.XmlIgnore ]
    public bool SwitchOff
    {
      get{ return switchOff;}
      set{ switchOff = value;}
    }
    
    /// <summary>
    /// Hidden and not saved. Set it when building a record outside Decode, before any name property
    /// looks up a counter.
    /// </summary>
    [ Browsable( false ) ]
    [ System.Xml.Serialization.XmlIgnore ]
		public Configuration Configuration
		{
      get{ return configuration;}
      set{ configuration = value;}
    }
    
 
    /// <summary>
    /// Writes each record's counter numbers into its 16-byte block. Record i starts at 16 * (i +
    /// 1), so record 0 covers addresses 16 to 31 and record 1 covers 32 to 47.
    /// </summary>
    public static void Encode( UcmZWave ucmZWave )
    {
      // The first block starts one block-size into the image.
      int address = baseAddress;
      for ( int i=0; i < ucmZWave.UcmZWaveCounters.Length; i++ )
      {
        // Counter 1 goes to block offset 0. The cast to byte keeps only the low 8 bits of the int.
        ucmZWave.Image[ address ] = (byte)ucmZWave.UcmZWaveCounters[ i ].
          counterNumber1;
        // Counters 2 to 8 go to offsets 9 to 15 whatever ChannelCount is. After Decode, slots
        // beyond the channel count hold 255, so 255 is written there. Offsets 1 to 8 are never
        // written.
        ucmZWave.Image[ address + 9 ] = (byte)ucmZWave.UcmZWaveCounters[ i ].
          counterNumber2;
        ucmZWave.Image[ address + 10 ] = (byte)ucmZWave.UcmZWaveCounters[ i ].
          counterNumber3;
        ucmZWave.Image[ address + 11 ] = (byte)ucmZWave.UcmZWaveCounters[ i ].
          counterNumber4;
        ucmZWave.Image[ address + 12 ] = (byte)ucmZWave.UcmZWaveCounters[ i ].
          counterNumber5;
        ucmZWave.Image[ address + 13 ] = (byte)ucmZWave.UcmZWaveCounters[ i ].
          counterNumber6;
        ucmZWave.Image[ address + 14 ] = (byte)ucmZWave.UcmZWaveCounters[ i ].
          counterNumber7;
        ucmZWave.Image[ address + 15 ] = (byte)ucmZWave.UcmZWaveCounters[ i ].
          counterNumber8;
        
        // Steps to the next block: 16, 32, 48, and so on.
        address += baseAddress;
      }
    }

    /// <summary>
    /// Reads each record from its 16-byte block, mirroring the layout Encode uses. A separate
    /// cursor advances byte by byte through the first eight offsets.
    /// </summary>
    public static void Decode( UcmZWave ucmZWave )
    {
      int address = baseAddress;
      for ( int i=0; i < ucmZWave.UcmZWaveCounters.Length; i++ )
      {
        // The parent Configuration is attached first so the name properties can resolve numbers as
        // soon as the grid reads them.
        ucmZWave.UcmZWaveCounters[ i ].configuration = ucmZWave.Parent;
        // Each address++ advances one byte, so offsets 0 to 7 are consumed in order: counter 1,
        // capability, security, reserved, basic, generic, specific, then the command byte.
        ucmZWave.UcmZWaveCounters[ i ].counterNumber1 = 
          ucmZWave.Image[ address++ ];
        ucmZWave.UcmZWaveCounters[ i ].Capability = ucmZWave.Image[ address++ ];
        ucmZWave.UcmZWaveCounters[ i ].Security = ucmZWave.Image[ address++ ];
        ucmZWave.UcmZWaveCounters[ i ].Reserved = ucmZWave.Image[ address++ ];
        ucmZWave.UcmZWaveCounters[ i ].Basic = ucmZWave.Image[ address++ ];
        ucmZWave.UcmZWaveCounters[ i ].Generic = ucmZWave.Image[ address++ ];
        ucmZWave.UcmZWaveCounters[ i ].Specific = ucmZWave.Image[ address++ ];
        // The command byte at offset 7 is compared with 0x60. After this read, address points at
        // block offset 8.
        ucmZWave.UcmZWaveCounters[ i ].CommandSupported =
          ucmZWave.Image[ address++ ] == 0x60;
        
        // Counters 2 to 8 are reset before the channel check. Slots the device does not provide
        // then read as unassigned rather than keeping earlier values, and Encode later writes 255
        // into them.
        ucmZWave.UcmZWaveCounters[ i ].counterNumber2 = 255;
        ucmZWave.UcmZWaveCounters[ i ].counterNumber3 = 255;
        ucmZWave.UcmZWaveCounters[ i ].counterNumber4 = 255;
        ucmZWave.UcmZWaveCounters[ i ].counterNumber5 = 255;
        ucmZWave.UcmZWaveCounters[ i ].counterNumber6 = 255;
        ucmZWave.UcmZWaveCounters[ i ].counterNumber7 = 255;
        ucmZWave.UcmZWaveCounters[ i ].counterNumber8 = 255;
        
        // Without the 0x60 byte, offsets 8 to 15 are ignored and only counter 1 is kept.
        if ( ! ucmZWave.UcmZWaveCounters[ i ].CommandSupported )
          ucmZWave.UcmZWaveCounters[ i ].ChannelCount = 1;
        else
        {
          // Offset 8 holds the channel count, capped at 8 so reads stay within the block. A value
          // of 12 becomes 8, and 3 stays 3.
          int channelCount = Math.Min( ucmZWave.Image[ address ], (byte)8 );
          ucmZWave.UcmZWaveCounters[ i ].ChannelCount = channelCount;
          // Each test reads one more offset. With a channel count of 3, offsets 9 and 10 fill
          // counters 2 and 3, and counters 4 to 8 keep 255.
          if ( channelCount > 1 ) 
            ucmZWave.UcmZWaveCounters[ i ].counterNumber2 = 
              ucmZWave.Image[ address +  1 ];
          if ( channelCount > 2 )
            ucmZWave.UcmZWaveCounters[ i ].counterNumber3 = 
              ucmZWave.Image[ address +  2 ];
          if ( channelCount > 3 )
            ucmZWave.UcmZWaveCounters[ i ].counterNumber4 = 
              ucmZWave.Image[ address +  3 ];
          if ( channelCount > 4 )
            ucmZWave.UcmZWaveCounters[ i ].counterNumber5 = 
              ucmZWave.Image[ address +  4 ];
          if ( channelCount > 5 )
            ucmZWave.UcmZWaveCounters[ i ].counterNumber6 = 
              ucmZWave.Image[ address +  5 ];
          if ( channelCount > 6 )
            ucmZWave.UcmZWaveCounters[ i ].counterNumber7 = 
              ucmZWave.Image[ address +  6 ];
          if ( channelCount > 7 )
            ucmZWave.UcmZWaveCounters[ i ].counterNumber8 = 
              ucmZWave.Image[ address +  7 ];
        }
        
        // The cursor was at block offset 8, so adding 8 lands on the next block start, matching
        // Encode's stride of 16.
        address += 8;
      }
    }
    
    /// <summary>
    /// Lists the image areas to read: a fixed 232 blocks starting at 16, whatever the length of
    /// UcmZWaveCounters. The last block starts at 16 * 232 = 3712.
    /// </summary>
    public static void GetReadIoMapRange( List<IoMapRange> rangeList )
    {
      int address = baseAddress;
      for ( int i=0; i < 232; i++ )
      {
				// Each range is given the block's start and the block size, so the descriptor
				// bytes Decode needs are read along with the counter bytes.
				rangeList.Add( new IoMapRange( address, baseAddress ) );
        address += baseAddress;
      }
    }
    
    /// <summary>
    /// Lists the image areas to write: two ranges per block, one byte at the block start and seven
    /// starting at offset 9. These are exactly the bytes Encode fills, so descriptor offsets 1 to 8
    /// are left out.
    /// </summary>
    public static void GetWriteIoMapRange( List<IoMapRange> rangeList )
    {
      int address = baseAddress;
      for ( int i=0; i < 232; i++ )
      {
				rangeList.Add( new IoMapRange( address, 1 ) );
				// Offsets 9 to 15 hold counters 2 to 8, which is why the length is 7.
				rangeList.Add( new IoMapRange( address + 9, 7 ) );
        address += baseAddress;
      }
    }
  }
  
  /// <summary>
  /// Plain holder of version and type numbers. Each is shown read-only in the grid under
  /// SystemProperties in sort order 1 to 13 and saved as an XML attribute, with no validation or
  /// derived values.
  /// </summary>
  [ Serializable ]
  public class SystemInfo
  {
    private int comfortFileSystem;
    private int comfortFirmware;
    private int comfortVersion;
    private int comfortRevision;
    private int comfortVocab;
    /// <summary>
    /// The only flag in the class. Every other member is an int.
    /// </summary>
    private bool comfortVocabCustom;
    private int sysVocabVersion;
    private int userVocabVersion;
    private int lcdTextVersion;
    private int lcdKpMinVersion;
    private int ucmType;
    private int ucmVersion;
    private int ucmRevision;
    
    [ SortedProperty   (   1 ) ]
    [ SRDisplayName   ( "ComfortFileSystem" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int ComfortFileSystem
    {
      get{ return comfortFileSystem;}
      set{ comfortFileSystem = value;}
    }

    [ SortedProperty   (   2 ) ]
    [ SRDisplayName   ( "ComfortFirmware" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int ComfortFirmware
    {
      get{ return comfortFirmware;}
      set{ comfortFirmware = value;}
    }

    [ SortedProperty   (   3 ) ]
    [ SRDisplayName   ( "ComfortVersion" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int ComfortVersion
    {
      get{ return comfortVersion;}
      set{ comfortVersion = value;}
    }

    [ SortedProperty   (   4 ) ]
    [ SRDisplayName   ( "ComfortRevision" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int ComfortRevision
    {
      get{ return comfortRevision;}
      set{ comfortRevision = value;}
    }

    [ SortedProperty   (   5 ) ]
    [ SRDisplayName   ( "ComfortVocab" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int ComfortVocab
    {
      get{ return comfortVocab;}
      set{ comfortVocab = value;}
    }

    [ SortedProperty   (   6 ) ]
    [ SRDisplayName   ( "ComfortVocabCustom" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public bool ComfortVocabCustom
    {
      get{ return comfortVocabCustom;}
      set{ comfortVocabCustom = value;}
    }

    [ SortedProperty   (   7 ) ]
    [ SRDisplayName   ( "SysVocabVersion" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int SysVocabVersion
    {
      get{ return sysVocabVersion;}
      set{ sysVocabVersion = value;}
    }

    [ SortedProperty   (   8 ) ]
    [ SRDisplayName   ( "UserVocabVersion" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int UserVocabVersion
    {
      get{ return userVocabVersion;}
      set{ userVocabVersion = value;}
    }

    [ SortedProperty   (   9 ) ]
    [ SRDisplayName   ( "LcdTextVersion" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int LcdTextVersion
    {
      get{ return lcdTextVersion;}
      set{ lcdTextVersion = value;}
    }

    [ SortedProperty   (   10 ) ]
    [ SRDisplayName   ( "LcdKpMinVersion" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int LcdKpMinVersion
    {
      get{ return lcdKpMinVersion;}
      set{ lcdKpMinVersion = value;}
    }

    [ SortedProperty   (   11 ) ]
    [ SRDisplayName   ( "UcmType" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int UcmType
    {
      get{ return ucmType;}
      set{ ucmType = value;}
    }

    [ SortedProperty   (   12 ) ]
    [ SRDisplayName   ( "UcmVersion" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int UcmVersion
    {
      get{ return ucmVersion;}
      set{ ucmVersion = value;}
    }

    [ SortedProperty   (   13 ) ]
    [ SRDisplayName   ( "UcmRevision" ) ]
    [ SRCategory   ( "SystemProperties" ) ]
    [ ReadOnly   ( true ) ]
    [System.Xml.Serialization.XmlAttribute]
    public int UcmRevision
    {
      get{ return ucmRevision;}
      set{ ucmRevision = value;}
    }
  }
}
