/*
 * Defines a response action that sends one command to a Velbus module through a numbered UCM, and
 * converts it between source text, an editable property-grid object and a byte sequence. Compile
 * builds an instance from parsed text tokens, ToSource writes the same tokens back, Encode
 * produces the byte form, and Decode rebuilds an instance from those bytes. The module type
 * decides which of five per-family command bytes is active and which numeric arguments apply. The
 * grid uses the Command and TimeoutRequired properties to show only the fields that fit the chosen
 * module and command. The channel bitmask is one byte shared by several typed views.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// One instance holds every possible argument for every supported module family, but only the
    /// fields that fit the current moduleType and its command are read by Encode and ToSource; the
    /// rest keep their defaults or earlier values.
    /// </summary>
    [Serializable]
    public class ActionVelbus : ResponseAction
    {
        /// <summary>
        /// Values are the command bytes Encode writes after the length byte and Decode matches at
        /// bytes[5]; the five command enums use disjoint values, so Decode can tell the module
        /// family from this one byte.
        /// </summary>
        public enum VelbusBlindCommand : int
        {
            SwitchBlindOff = 0x04,
            SwitchBlindUp = 0x05,
            SwitchBlindDown = 0x06,
        };
        /// <summary>
        /// Dimmer command bytes; both carry a fixed channel byte and three argument bytes in
        /// Encode.
        /// </summary>
        public enum VelbusDimmerCommand : int
        {
            SetDimValue = 0x07,
            StartDimmerTimer = 0x08,
        };
        /// <summary>
        /// Relay command bytes; Off and On carry only a channel bitmask, the two timers also carry
        /// a 24-bit delay.
        /// </summary>
        public enum VelbusRelayCommand : int
        {
            SwitchRelayOff = 0x01,
            SwitchRelayOn = 0x02,
            StartRelayTimer = 0x03,
            StartRelayBlinkingTimer = 0x0D,
        };
        /// <summary>
        /// LED command bytes for the push-button, input and timer-panel modules; each carries only
        /// a channel bitmask.
        /// </summary>
        public enum VelbusLedCommand : int
        {
            ClearLED = 0xF5,
            SetLED = 0xF6,
            SlowBlinkLED = 0xF7,
            FastBlinkLED = 0xF8,
            VFastBlinkLED = 0xF9,
        };
        /// <summary>
        /// Thermostat command bytes; the argument count differs per command, from one zero byte for
        /// heating/cooling mode up to variable plus temperature for SetTemp.
        /// </summary>
        public enum VelbusTempCommand : int
        {
            SetHeatingMode = 0xE0,
            SetCoolingMode = 0xDF,
            SwitchComfortMode = 0xDB,
            SwitchDayMode = 0xDC,
            SwitchNightMode = 0xDD,
            SwitchSafeMode = 0xDE,
            SetSensorZone = 0xC5,
            SetTemp = 0xE4,
        };
        /// <summary>
        /// Variable indexes 0 to 20, matching the 0..20 range Compile accepts and the 21 labels
        /// TempVariable shows in the grid; stored as an int and written as one byte.
        /// </summary>
        public enum VelbusTempVar : int
        {
            V0 = 0,
            V1,
            V2,
            V3,
            V4,
            V5,
            V6,
            V7,
            V8,
            V9,
            V10,
            V11,
            V12,
            V13,
            V14,
            V15,
            V16,
            V17,
            V18,
            V19,
            V20,
        };

        /// <summary>
        /// One stored command byte per module family; the defaults give each family a valid command
        /// before Compile, Decode or the grid sets one.
        /// </summary>
        byte blindAction = (byte)VelbusBlindCommand.SwitchBlindUp;
        byte dimmerAction = (byte)VelbusDimmerCommand.SetDimValue;
        byte relayAction = (byte)VelbusRelayCommand.SwitchRelayOff;
        byte ledAction = (byte)VelbusLedCommand.ClearLED;
        byte tempAction = (byte)VelbusTempCommand.SetCoolingMode;
        UcmVelbus.ModuleType moduleType;
        /// <summary>
        /// UCM number, kept in 1..8 by Compile and Decode; on the wire it is sent as the number
        /// plus 0x10.
        /// </summary>
        byte ucmNumber;
        byte address = 0;
        /// <summary>
        /// Blind channel, 1 or 2; Encode maps 2 to 0x0C and anything else to 0x03.
        /// </summary>
        byte channel = 1;
        /// <summary>
        /// Channel bitmask shared by relay and LED commands; ChannelMap, ChannelMap4, ChannelMap6
        /// and ChannelMap8 all read and write this same byte.
        /// </summary>
        byte channelMap;
        /// <summary>
        /// Blind run time, limited to 0..0xFFFFFF by Compile so it fits the three bytes Encode
        /// writes.
        /// </summary>
        int timeout;
        int dimLevel;
        int dimSpeed;
        /// <summary>
        /// Shared by the dimmer timer and both relay timers; also limited to 24 bits.
        /// </summary>
        int delayTime;
        int sleepTime;
        /// <summary>
        /// Starts at 1 because the allowed zone range is 1..7.
        /// </summary>
        int sensorZone = 1;
        int tempVariable;
        /// <summary>
        /// Sent as a whole number of half degrees, so only 0.5 steps survive Encode and Decode.
        /// </summary>
        float temperature;
        string description = "";

        [SortedPropertyAttribute(100)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("Description")]
        [SRDescription("_ResponseDescription")]
        public override string Description 
        { 
            get { return description; } 
            set { description = value; } 
        }

        /// <summary>
        /// The DynamicPropertyFilter attributes on the action and channel properties name this
        /// property, so changing it swaps which of those rows the grid offers; setting it does not
        /// clear values held for other families.
        /// </summary>
        [SRDescription("_VelbusModuleType")]
        [SRCategory("VelbusAction")]
        [SRDisplayName("VelbusModuleType")]
        [SortedProperty(1)]
        [SRPropertyValueDisplayedAs("VMB1BL Blind Control 1 Channel", "VMB2BL Blind Control 2 Channel", "VMB1RY Relay 1 Channel", "VMB4RY Relay 4 Channel", "VMB1DM Dimmer 1 Channel", "VMB4PD 4 Button Timer Panel", "VMB6IN 6 Channel Input", "VMB8PB 8 Channel Pustbutton", "VMB1TS Temp Sensor 1 Channel")]
        public UcmVelbus.ModuleType ModuleType 
        { 
            get { return moduleType; } 
            set { moduleType = value; } 
        }

        /// <summary>
        /// The five action properties share order 2 and the display name VelbusAction, and each is
        /// filtered to its own module types, so one action row is offered per module type; each
        /// getter casts the stored byte back to its enum.
        /// </summary>
        [SortedProperty(2)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("VelbusAction")]
        [SRDescription("_VelbusAction")]
        [DynamicPropertyFilter("ModuleType", "VMB1BL,VMB2BL")]
        public VelbusBlindCommand VelbusBlindAction
        {
            get { return (ActionVelbus.VelbusBlindCommand)blindAction; }
            set { blindAction = (byte)value; }
        }

        [SortedProperty(2)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("VelbusAction")]
        [SRDescription("_VelbusAction")]
        [DynamicPropertyFilter("ModuleType", "VMB1DM")]
        public VelbusDimmerCommand VelbusDimmerAction
        {
            get { return (ActionVelbus.VelbusDimmerCommand)dimmerAction; }
            set { dimmerAction = (byte)value; }
        }

        [SortedProperty(2)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("VelbusAction")]
        [SRDescription("_VelbusAction")]
        [DynamicPropertyFilter("ModuleType", "VMB1RY,VMB4RY")]
        public VelbusRelayCommand VelbusRelayAction
        {
            get { return (ActionVelbus.VelbusRelayCommand)relayAction; }
            set { relayAction = (byte)value; }
        }

        [SortedProperty(2)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("VelbusAction")]
        [SRDescription("_VelbusAction")]
        [DynamicPropertyFilter("ModuleType", "VMB4PD,VMB6IN,VMB8PB")]
        public VelbusLedCommand VelbusLedAction
        {
            get { return (ActionVelbus.VelbusLedCommand)ledAction; }
            set { ledAction = (byte)value; }
        }

        [SortedProperty(2)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("VelbusAction")]
        [SRDescription("_VelbusAction")]
        [DynamicPropertyFilter("ModuleType", "VMB1TS")]
        public VelbusTempCommand VelbusTempAction
        {
            get { return (ActionVelbus.VelbusTempCommand)tempAction; }
            set { tempAction = (byte)value; }
        }
        /// <summary>
        /// Flat numbering of every command across all families, used as the value grid filters
        /// match by name; Encode and Decode use the per-family bytes, not these values.
        /// </summary>
        public enum VelbusCommand : int
        {
            SwitchBlindOff = 0x00,
            SwitchBlindUp = 0x01,
            SwitchBlindDown = 0x02,
            SetDimValue = 0x03,
            StartDimmerTimer = 0x04,
            SwitchRelayOff = 0x05,
            SwitchRelayOn = 0x06,
            StartRelayTimer = 0x07,
            StartRelayBlinkingTimer = 0x08,
            ClearLED = 0x09,
            SetLED = 0x0A,
            SlowBlinkLED = 0x0B,
            FastBlinkLED = 0x0C,
            VFastBlinkLED = 0x0D,
            SetHeatingMode = 0x0E,
            SetCoolingMode = 0x0F,
            SwitchComfortMode = 0x10,
            SwitchDayMode = 0x11,
            SwitchNightMode = 0x12,
            SwitchSafeMode = 0x13,
            SetSensorZone = 0x14,
            SetTemp = 0x15,
        };

        /// <summary>
        /// Translates the per-family command byte selected by moduleType into the flat
        /// VelbusCommand, which the filters on DimLevel, DimSpeed, DelayTime, SleepTime,
        /// SensorZone, TempVariable and Temperature test.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public VelbusCommand Command
        {
            get
            {
                switch (moduleType)
                {
                    case UcmVelbus.ModuleType.VMB1BL:
                    case UcmVelbus.ModuleType.VMB2BL:
                        // Off and Down are tested; every other blind byte falls through to
                        // SwitchBlindUp.
                        if (VelbusBlindAction == VelbusBlindCommand.SwitchBlindOff)
                            return VelbusCommand.SwitchBlindOff;
                        if (VelbusBlindAction == VelbusBlindCommand.SwitchBlindDown)
                            return VelbusCommand.SwitchBlindDown;
                        return VelbusCommand.SwitchBlindUp;
                    case UcmVelbus.ModuleType.VMB1DM:
                        // Only SetDimValue is tested, so any other dimmer byte reports
                        // StartDimmerTimer.
                        if (VelbusDimmerAction == VelbusDimmerCommand.SetDimValue)
                            return VelbusCommand.SetDimValue;
                        return VelbusCommand.StartDimmerTimer;
                    case UcmVelbus.ModuleType.VMB1RY:
                    case UcmVelbus.ModuleType.VMB4RY:
                        // The first three relay commands are tested in turn; anything else reports
                        // StartRelayBlinkingTimer.
                        if (VelbusRelayAction == VelbusRelayCommand.SwitchRelayOff)
                            return VelbusCommand.SwitchRelayOff;
                        if (VelbusRelayAction == VelbusRelayCommand.SwitchRelayOn)
                            return VelbusCommand.SwitchRelayOn;
                        if (VelbusRelayAction == VelbusRelayCommand.StartRelayTimer)
                            return VelbusCommand.StartRelayTimer;
                        return VelbusCommand.StartRelayBlinkingTimer;
                    case UcmVelbus.ModuleType.VMB4PD:
                    case UcmVelbus.ModuleType.VMB6IN:
                    case UcmVelbus.ModuleType.VMB8PB:
                        // Four LED commands are tested; anything else reports VFastBlinkLED.
                        if (VelbusLedAction == VelbusLedCommand.ClearLED)
                            return VelbusCommand.ClearLED;
                        if (VelbusLedAction == VelbusLedCommand.SetLED)
                            return VelbusCommand.SetLED;
                        if (VelbusLedAction == VelbusLedCommand.SlowBlinkLED)
                            return VelbusCommand.SlowBlinkLED;
                        if (VelbusLedAction == VelbusLedCommand.FastBlinkLED)
                            return VelbusCommand.FastBlinkLED;
                        return VelbusCommand.VFastBlinkLED;
                    case UcmVelbus.ModuleType.VMB1TS:
                        // Seven thermostat commands are tested in turn; anything else reports
                        // SetTemp.
                        if (VelbusTempAction == VelbusTempCommand.SetHeatingMode)
                            return VelbusCommand.SetHeatingMode;
                        if (VelbusTempAction == VelbusTempCommand.SetCoolingMode)
                            return VelbusCommand.SetCoolingMode;
                        if (VelbusTempAction == VelbusTempCommand.SwitchComfortMode)
                            return VelbusCommand.SwitchComfortMode;
                        if (VelbusTempAction == VelbusTempCommand.SwitchDayMode)
                            return VelbusCommand.SwitchDayMode;
                        if (VelbusTempAction == VelbusTempCommand.SwitchNightMode)
                            return VelbusCommand.SwitchNightMode;
                        if (VelbusTempAction == VelbusTempCommand.SwitchSafeMode)
                            return VelbusCommand.SwitchSafeMode;
                        if (VelbusTempAction == VelbusTempCommand.SetSensorZone)
                            return VelbusCommand.SetSensorZone;
                        return VelbusCommand.SetTemp;
                }
                // Reached only when moduleType matches none of the cases above.
                return VelbusCommand.SwitchBlindDown;
            }
        }

        /// <summary>
        /// Shows the UCM by its configured name while storing only its number; both directions look
        /// the name or number up in configuration.UCMs through ConfigListItem.
        /// </summary>
        [SortedProperty(3)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("UcmName")]
        [SRDescription("_UcmName")]
        [PropertyFeel("list")]
        public string UcmName
        {
            get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
            // The number found for the chosen name is narrowed to a byte before storing.
            set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
        }

        /// <summary>
        /// The validator range 0..255 covers the whole byte, so any module address can be entered.
        /// </summary>
        [SortedProperty(4)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("Address")]
        [SRDescription("_VelbusAddress")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
        [PropertyFeel("editupdown")]
        public byte Address 
        { 
            get { return address; } 
            set { address = value; } 
        }

        /// <summary>
        /// Offered only for VMB2BL, since VMB1BL has just channel 1, which is also the field's
        /// starting value.
        /// </summary>
        [SortedProperty(4)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("Channel")]
        [SRDescription("_VelbusChannel")]
        [PropertyFeel("editupdown")]
        [DynamicPropertyFilter("ModuleType", "VMB2BL")]
        public byte Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>
        /// Hidden in the grid but, unlike the typed views below, not XmlIgnore, so this is the
        /// property through which the shared channel bitmask is serialized.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public byte ChannelMap
        {
            get { return channelMap; }
            set { channelMap = value; }
        }

        /// <summary>
        /// Bit n-1 selects channel n; for example C1 | C3 is 0x05.
        /// </summary>
        [Flags]
        public enum Channel4 : int
        {
            C1 = 0x0001,
            C2 = 0x02,
            C3 = 0x04,
            C4 = 0x08,
        }

        /// <summary>
        /// Four-checkbox view of channelMap for VMB4RY; a write replaces the whole byte.
        /// </summary>
        [SortedProperty(4)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("Channels")]
        [SRDescription("_VelbusChannels")]
        [PropertyFeel("checkbox")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SRPropertyValueDisplayedAs("1", "2", "3", "4")]
        [XmlIgnore()]
        [DynamicPropertyFilter("ModuleType", "VMB4RY")]
        public Channel4 ChannelMap4
        {
            // Bits above the four flags are kept in the cast and pass through unchanged.
            get { return (Channel4)channelMap; }
            set { channelMap = (byte)value; }
        }

        /// <summary>
        /// Six-channel flags for VMB6IN, bits 0 to 5, giving a maximum mask of 0x3F.
        /// </summary>
        [Flags]
        public enum Channel6 : int
        {
            C1 = 0x0001,
            C2 = 0x02,
            C3 = 0x04,
            C4 = 0x08,
            C5 = 0x10,
            C6 = 0x20,
        }

        /// <summary>
        /// Six-checkbox view of the same channelMap byte, offered only for VMB6IN.
        /// </summary>
        [SortedProperty(4)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("Channels")]
        [SRDescription("_VelbusChannels")]
        [PropertyFeel("checkbox")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SRPropertyValueDisplayedAs("1", "2", "3", "4", "5", "6")]
        [XmlIgnore()]
        [DynamicPropertyFilter("ModuleType", "VMB6IN")]
        public Channel6 ChannelMap6
        {
            get { return (Channel6)channelMap; }
            set { channelMap = (byte)value; }
        }

        /// <summary>
        /// Eight-channel flags using every bit of the byte; C1 | C8 is 0x81.
        /// </summary>
        [Flags]
        public enum Channel8 : int
        {
            C1 = 0x0001,
            C2 = 0x02,
            C3 = 0x04,
            C4 = 0x08,
            C5 = 0x10,
            C6 = 0x20,
            C7 = 0x40,
            C8 = 0x0080,
        }

        /// <summary>
        /// Eight-checkbox view of channelMap, offered for both VMB4PD and VMB8PB.
        /// </summary>
        [SortedProperty(4)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("Channels")]
        [SRDescription("_VelbusChannels")]
        [PropertyFeel("checkbox")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SRPropertyValueDisplayedAs("1", "2", "3", "4", "5", "6", "7", "8")]
        [XmlIgnore()]
        [DynamicPropertyFilter("ModuleType", "VMB4PD,VMB8PB")]
        public Channel8 ChannelMap8
        {
            get { return (Channel8)channelMap; }
            set { channelMap = (byte)value; }
        }

        /// <summary>
        /// Offered only while TimeoutRequired is true; the 0..0xFFFFFF range matches the three
        /// bytes Encode sends.
        /// </summary>
        [SortedProperty(8)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("Timeout")]
        [SRDescription("_VelbusTimeout")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 0xFFFFFF)]
        [DynamicPropertyFilter("TimeoutRequired", "True")]
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// True only for a blind module with an Up or Down command, the two blind commands whose
        /// Encode output and source text include a timeout; Off does not.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [XmlIgnore()]
        public bool TimeoutRequired
        {
            get
            {
                return (moduleType == UcmVelbus.ModuleType.VMB1BL ||
                        moduleType == UcmVelbus.ModuleType.VMB2BL) &&
                        (blindAction == (byte)VelbusBlindCommand.SwitchBlindUp ||
                         blindAction == (byte)VelbusBlindCommand.SwitchBlindDown);
            }
        }

        /// <summary>
        /// Filtered on Command, so it appears only when a VMB1DM module has SetDimValue selected;
        /// range 0..100 fits the single byte Encode writes.
        /// </summary>
        [SortedProperty(9)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("DimLevel")]
        [SRDescription("_VelbusDimLevel")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 100)]
        [DynamicPropertyFilter("Command", "SetDimValue")]
        public int DimLevel
        {
            get { return dimLevel; }
            set { dimLevel = value; }
        }

        /// <summary>
        /// Sent as two bytes, high byte first, hence the 0..65535 range.
        /// </summary>
        [SortedProperty(10)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("DimSpeed")]
        [SRDescription("_VelbusDimSpeed")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 65535)]
        [DynamicPropertyFilter("Command", "SetDimValue")]
        public int DimSpeed
        {
            get { return dimSpeed; }
            set { dimSpeed = value; }
        }

        /// <summary>
        /// One field serves the dimmer timer and both relay timers, so switching between those
        /// commands keeps the same delay value.
        /// </summary>
        [SortedProperty(11)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("DelayTime")]
        [SRDescription("_VelbusDelayTime")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 0xFFFFFF)]
        [DynamicPropertyFilter("Command", "StartDimmerTimer,StartRelayTimer,StartRelayBlinkingTimer")]
        public int DelayTime
        {
            get { return delayTime; }
            set { delayTime = value; }
        }

        /// <summary>
        /// Offered for the four thermostat mode switches; Encode sends it as two bytes, high first.
        /// </summary>
        [SortedProperty(12)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("SleepTime")]
        [SRDescription("_VelbusSleepTime")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 65535)]
        [DynamicPropertyFilter("Command", "SwitchComfortMode,SwitchDayMode,SwitchNightMode,SwitchSafeMode")]
        public int SleepTime
        {
            get { return sleepTime; }
            set { sleepTime = value; }
        }

        /// <summary>
        /// Offered only for SetSensorZone; range 1..7 matches the check Compile applies.
        /// </summary>
        [SortedProperty(13)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("SensorZone")]
        [SRDescription("_VelbusSensorZone")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 7)]
        [DynamicPropertyFilter("Command", "SetSensorZone")]
        public int SensorZone
        {
            get { return sensorZone; }
            set { sensorZone = value; }
        }

        /// <summary>
        /// Labels are listed in enum order, so V0 shows as the first label and V20 as the last.
        /// </summary>
        [SortedProperty(14)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("TempVariable")]
        [SRDescription("_VelbusTempVariable")]
        [SRPropertyValueDisplayedAs(
	        "0 Current temperature set",
	        "1 Comfort temperature set for heating",
	        "2 Day temperature set for heating",
	        "3 Night temperature set for heating",
	        "4 Safe temperature set for heating",
	        "5 Temperature difference for turbo output",
	        "6 Hysteresis (0.5°…3.5°C)",
	        "7 Comfort temperature set for cooling",
	        "8 Day temperature set for cooling",
	        "9 Night temperature set for cooling",
	        "10 Safe temperature set for cooling",
	        "11 Calibration factor (-8°…+7.5°C)",
	        "12 Reset minimum/maximum temperature",
	        "13 Reset time statistics",
	        "14 Enable/disable anti-block valve/pump",
	        "15 Low temperature alarm set",
	        "16 High temperature alarm set",
	        "17 Lower temperature range cool mode",
	        "18 Upper temperature range heat mode",
	        "19 Differential sensor address",
	        "20 Target temperature set for differential sensor"
        )]
        [DynamicPropertyFilter("Command", "SetTemp")]
        public VelbusTempVar TempVariable
        {
            get { return (VelbusTempVar)tempVariable; }
            set { tempVariable = (int)value; }
        }

        /// <summary>
        /// The limits -55.0 and 63.5 become -110 and 127 after doubling, both within the signed
        /// byte Decode reads back.
        /// </summary>
        [SortedProperty(15)]
        [SRCategory("VelbusAction")]
        [SRDisplayName("Temperature")]
        [SRDescription("_VelbusTemperature")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMaxFloat), -55.0f, 63.5f)]
        [DynamicPropertyFilter("Command", "SetTemp")]
        public float Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }

        /// <summary>
        /// Key under which this action type is identified in descriptions.
        /// </summary>
        public override string GetDescriptionId()
        {
            return "Velbus";
        }

        /// <summary>
        /// First byte of every encoded Velbus action.
        /// </summary>
        public static byte ActionCode = 0xC5;

        /// <summary>
        /// Builds an action from tokens in this order: command name, UCM number, module type,
        /// address, then up to two command-specific arguments. Every failure throws an Exception
        /// whose message includes the whole source line. Example: tokens SetDimValue 2 VMB1DM 12 80
        /// 500 give UCM 2, address 12, dim level 80 and dim speed 500.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionVelbus action = new ActionVelbus();

            // Only the count of three is checked here; the address and later arguments are read by
            // index further down.
            if (parameters.Length < 3)
                     throw (new Exception(string.Format("Invalid syntax: {0}", line)));

            try
            {
                // Module type is parsed first, ignoring case, because it decides which command
                // enum parameters[0] is parsed against.
                action.moduleType = (UcmVelbus.ModuleType)Enum.Parse(typeof(UcmVelbus.ModuleType), parameters[2], true);
            }
            catch
            {
                // Any parse failure, including an unknown name, becomes one invalid module type
                // error.
                throw (new Exception(string.Format("Invalid Velbus module type: {0}", line)));
            }

            // Command names are parsed case-sensitively, unlike the module type, and each family
            // stores into its own byte field.
            switch (action.moduleType)
            {
                case UcmVelbus.ModuleType.VMB1BL:
                case UcmVelbus.ModuleType.VMB2BL:
                    {
                        try
                        {
                            VelbusBlindCommand value = (VelbusBlindCommand)Enum.Parse(typeof(VelbusBlindCommand), parameters[0]);
                            action.blindAction = (byte)value;
                        }
                        catch (Exception)
                        {
                            throw (new Exception(string.Format("Invalid blind command: {0}", line)));
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB1DM:
                    {
                        try
                        {
                            VelbusDimmerCommand value = (VelbusDimmerCommand)Enum.Parse(typeof(VelbusDimmerCommand), parameters[0]);
                            action.dimmerAction = (byte)value;
                        }
                        catch (Exception)
                        {
                            throw (new Exception(string.Format("Invalid dimmer command: {0}", line)));
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB1RY:
                case UcmVelbus.ModuleType.VMB4RY:
                    {
                        try
                        {
                            VelbusRelayCommand value = (VelbusRelayCommand)Enum.Parse(typeof(VelbusRelayCommand), parameters[0]);
                            action.relayAction = (byte)value;
                        }
                        catch (Exception)
                        {
                            throw (new Exception(string.Format("Invalid relay command: {0}", line)));
                        }
                    }
                      break;
                case UcmVelbus.ModuleType.VMB4PD:
                case UcmVelbus.ModuleType.VMB6IN:
                case UcmVelbus.ModuleType.VMB8PB:
                    {
                        try
                        {
                            VelbusLedCommand value = (VelbusLedCommand)Enum.Parse(typeof(VelbusLedCommand), parameters[0]);
                            action.ledAction = (byte)value;
                        }
                        catch (Exception)
                        {
                            throw (new Exception(string.Format("Invalid LED command: {0}", line)));
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB1TS:
                    {
                        try
                        {
                            VelbusTempCommand value = (VelbusTempCommand)Enum.Parse(typeof(VelbusTempCommand), parameters[0]);
                            action.tempAction = (byte)value;
                        }
                        catch (Exception)
                        {
                            throw (new Exception(string.Format("Invalid Temp command: {0}", line)));
                        }
                    }
                    break;
            }

            int value2;
            // UCM number must be an integer from 1 to 8; the same range is enforced again by
            // Decode.
            if (!int.TryParse(parameters[1], out value2) || value2 < 1 || value2 > 8)
                throw (new Exception(string.Format("Invalid UCM number: {0}", line)));

            action.ucmNumber = (byte)value2;

            // Address must fit a byte, 0..255, before it is assigned through the Address property.
            if (!int.TryParse(parameters[3], out value2) || value2 < 0 || value2 > 255)
                throw (new Exception(string.Format("Invalid Address: {0}", line)));

            action.Address = (byte)value2;

            // Every blind command takes a channel; only Up and Down also take a timeout in
            // parameters[5].
            if ((action.moduleType == UcmVelbus.ModuleType.VMB1BL || action.moduleType == UcmVelbus.ModuleType.VMB2BL) &&
                (action.blindAction == (int)VelbusBlindCommand.SwitchBlindOff ||
                 action.blindAction == (int)VelbusBlindCommand.SwitchBlindUp ||
                 action.blindAction == (int)VelbusBlindCommand.SwitchBlindDown))
            {
                // Channel 1 or 2 is allowed, and 2 is refused for the single-channel VMB1BL.
                if (!int.TryParse(parameters[4], out value2) || value2 < 1 || value2 > 2 ||
                    (value2 == 2 && action.moduleType == UcmVelbus.ModuleType.VMB1BL))
                    throw (new Exception(string.Format("Invalid Channel: {0}", line)));

                action.channel = (byte)value2;
                if (action.blindAction == (int)VelbusBlindCommand.SwitchBlindUp ||
                    action.blindAction == (int)VelbusBlindCommand.SwitchBlindDown)
                {
                    // Timeout is limited to 24 bits so Encode can split it into three bytes.
                    if (!int.TryParse(parameters[5], out value2) || value2 < 0 || value2 > 0xffffff)
                        throw (new Exception(string.Format("Invalid Timeout: {0}", line)));

                    action.timeout = value2;
                }
            }
            else if (action.moduleType == UcmVelbus.ModuleType.VMB1DM &&
                     action.dimmerAction == (int)VelbusDimmerCommand.SetDimValue)
            {
                // Dim level 0..100 in parameters[4] and dim speed 0..65535 in parameters[5].
                if (!int.TryParse(parameters[4], out value2) || value2 < 0 || value2 > 100)
                    throw (new Exception(string.Format("Invalid Dim Value: {0}", line)));

                action.dimLevel = value2;

                if (!int.TryParse(parameters[5], out value2) || value2 < 0 || value2 > 65535)
                    throw (new Exception(string.Format("Invalid Dim Speed: {0}", line)));

                action.dimSpeed = value2;
            }
            else if (action.moduleType == UcmVelbus.ModuleType.VMB1DM &&
                     action.dimmerAction == (int)VelbusDimmerCommand.StartDimmerTimer)
            {
                // The dimmer timer takes a single 24-bit delay in parameters[4].
                if (!int.TryParse(parameters[4], out value2) || value2 < 0 || value2 > 0xffffff)
                    throw (new Exception(string.Format("Invalid Dimmer Timer: {0}", line)));

                action.delayTime = value2;
            }
            else if ((action.moduleType == UcmVelbus.ModuleType.VMB1RY ||
                      action.moduleType == UcmVelbus.ModuleType.VMB4RY) &&
                     (action.relayAction == (int)VelbusRelayCommand.SwitchRelayOff ||
                      action.relayAction == (int)VelbusRelayCommand.SwitchRelayOn))
            {
                // The relay argument is a channel bitmask 0..15 rather than a channel number; for
                // example 5 selects channels 1 and 3 on a VMB4RY.
                if (!int.TryParse(parameters[4], out value2) || value2 < 0 || value2 > 15)
                    throw (new Exception(string.Format("Invalid Channel: {0}", line)));

                // A VMB1RY accepts only 0 or 1, its only channel bit.
                if (action.moduleType == UcmVelbus.ModuleType.VMB1RY && value2 > 1)
                    throw (new Exception(string.Format("Invalid Channel: {0}", line)));

                action.channelMap = (byte)value2;
            }
            else if ((action.moduleType == UcmVelbus.ModuleType.VMB1RY ||
                      action.moduleType == UcmVelbus.ModuleType.VMB4RY) &&
                     (action.relayAction == (int)VelbusRelayCommand.StartRelayTimer ||
                      action.relayAction == (int)VelbusRelayCommand.StartRelayBlinkingTimer))
            {
                // Timer commands take the same bitmask rules as Off and On, followed by a 24-bit
                // delay in parameters[5].
                if (!int.TryParse(parameters[4], out value2) || value2 < 0 || value2 > 15)
                    throw (new Exception(string.Format("Invalid Channel: {0}", line)));

                if (action.moduleType == UcmVelbus.ModuleType.VMB1RY && value2 > 1)
                    throw (new Exception(string.Format("Invalid Channel: {0}", line)));

                action.channelMap = (byte)value2;

                if (!int.TryParse(parameters[5], out value2) || value2 < 0 || value2 > 0xffffff)
                    throw (new Exception(string.Format("Invalid Delay Time: {0}", line)));

                action.delayTime = value2;
            }
            else if ((action.moduleType == UcmVelbus.ModuleType.VMB4PD ||
                      action.moduleType == UcmVelbus.ModuleType.VMB6IN ||
                      action.moduleType == UcmVelbus.ModuleType.VMB8PB) &&
                     (action.ledAction == (int)VelbusLedCommand.ClearLED ||
                      action.ledAction == (int)VelbusLedCommand.SetLED ||
                      action.ledAction == (int)VelbusLedCommand.SlowBlinkLED ||
                      action.ledAction == (int)VelbusLedCommand.FastBlinkLED ||
                      action.ledAction == (int)VelbusLedCommand.VFastBlinkLED))
            {
                // LED commands take a channel bitmask of up to 255; VMB6IN is further limited to
                // 63, its six bits.
                if (!int.TryParse(parameters[4], out value2) || value2 < 0 || value2 > 255)
                    throw (new Exception(string.Format("Invalid Channel: {0}", line)));

                if (action.moduleType == UcmVelbus.ModuleType.VMB6IN && value2 > 63)
                    throw (new Exception(string.Format("Invalid Channel: {0}", line)));

                action.channelMap = (byte)value2;
            }
            else if (action.moduleType == UcmVelbus.ModuleType.VMB1TS &&
                      (action.tempAction == (int)VelbusTempCommand.SwitchComfortMode ||
                       action.tempAction == (int)VelbusTempCommand.SwitchDayMode ||
                       action.tempAction == (int)VelbusTempCommand.SwitchNightMode ||
                       action.tempAction == (int)VelbusTempCommand.SwitchSafeMode))
            {
                // Each mode switch takes a sleep time of 0..65535 that Encode sends as two bytes.
                if (!int.TryParse(parameters[4], out value2) || value2 < 0 || value2 > 65535)
                    throw (new Exception(string.Format("Invalid Sleep Time: {0}", line)));

                action.sleepTime = value2;
            }
            else if (action.moduleType == UcmVelbus.ModuleType.VMB1TS &&
                     action.tempAction == (int)VelbusTempCommand.SetSensorZone)
            {
                // Zone must be 1..7, the same range as the SensorZone validator.
                if (!int.TryParse(parameters[4], out value2) || value2 < 1 || value2 > 7)
                    throw (new Exception(string.Format("Invalid Sensor Zone Number: {0}", line)));

                action.sensorZone = value2;
            }
            else if (action.moduleType == UcmVelbus.ModuleType.VMB1TS &&
                     action.tempAction == (int)VelbusTempCommand.SetTemp)
            {
                // Variable index 0..20 first, then the temperature as a float between -55.0 and
                // 63.5.
                if (!int.TryParse(parameters[4], out value2) || value2 < 0 || value2 > 20)
                    throw (new Exception(string.Format("Invalid Temp Variable: {0}", line)));

                action.tempVariable = value2;

                float fValue;
                // float.TryParse uses the current culture, the same culture ToSource uses when
                // writing the temperature.
                if (!float.TryParse(parameters[5], out fValue) || fValue < -55.0 || fValue > 63.5)
                    throw (new Exception(string.Format("Invalid Temperature: {0}", line)));

                action.temperature = fValue;
            }

            // SetHeatingMode and SetCoolingMode match no branch above and take no further
            // arguments.
            return action;
        }

        static string template = "Velbus {0} {1} +";

        /// <summary>
        /// Lays out ActionCode, UCM number plus 0x10, an operation byte, the address, a length
        /// byte, the command byte and its arguments. The length byte counts the command byte plus
        /// its argument bytes, which Decode checks against the total. Example: SwitchBlindUp, UCM
        /// 1, address 5, channel 1, timeout 300 gives C5 11 F8 05 05 05 03 00 01 2C before the
        /// final ActionUtil step.
        /// </summary>
        public override byte[] Encode()
        {
            List<byte> actions = new List<byte>();

            actions.Add(ActionCode);
            actions.Add((byte)(ucmNumber + 0x10));
            // 0xFB is kept for the LED and thermostat families; the five module types below switch
            // it to 0xF8.
            byte operationType = 0xfb;

            if (moduleType == UcmVelbus.ModuleType.VMB1BL ||
                moduleType == UcmVelbus.ModuleType.VMB2BL ||
                moduleType == UcmVelbus.ModuleType.VMB1DM ||
                moduleType == UcmVelbus.ModuleType.VMB1RY ||
                moduleType == UcmVelbus.ModuleType.VMB4RY)
            {
                operationType = 0xF8;
            }

            actions.Add(operationType);
            actions.Add(address);

            switch (moduleType)
            {
                case UcmVelbus.ModuleType.VMB1BL:
                case UcmVelbus.ModuleType.VMB2BL:
                    {
                        // Off sends only the command and channel byte; Up and Down add the 24-bit
                        // timeout.
                        if (VelbusBlindAction == VelbusBlindCommand.SwitchBlindOff)
                        {
                            actions.Add(2);
                            actions.Add(blindAction);
                            // Channel 2 becomes 0x0C and any other channel 0x03; Decode maps these
                            // two bytes back to channel and module type.
                            actions.Add((byte)(channel == 2 ? 0x0C : 0x03));
                        }
                        else
                        {
                            actions.Add(5);
                            actions.Add(blindAction);
                            actions.Add((byte)(channel == 2 ? 0x0C : 0x03));
                            // Timeout is sent high byte first: 70000 is 0x011170, giving 0x01,
                            // 0x11, 0x70.
                            actions.Add((byte)(timeout >> 16));
                            actions.Add((byte)((timeout >> 8) & 0xff));
                            actions.Add((byte)(timeout & 0xff));
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB1DM:
                     {
                        // Both dimmer commands send length 5: command, fixed 0x01 channel byte,
                        // then three argument bytes.
                        if (VelbusDimmerAction == VelbusDimmerCommand.SetDimValue)
                        {
                            actions.Add(5);
                            actions.Add(dimmerAction);
                            actions.Add(0x01);
                            // SetDimValue sends the level byte followed by the speed high and low
                            // bytes; speed 1000 is 0x03E8, giving 0x03, 0xE8.
                            actions.Add((byte)dimLevel);
                            actions.Add((byte)(dimSpeed >> 8));
                            actions.Add((byte)(dimSpeed & 0xff));
                        }
                        else if (VelbusDimmerAction == VelbusDimmerCommand.StartDimmerTimer)
                        {
                            actions.Add(5);
                            actions.Add(dimmerAction);
                            actions.Add(0x01);
                            // The delay is sent as three bytes, high first, with the same layout
                            // as the blind timeout.
                            actions.Add((byte)(delayTime >> 16));
                            actions.Add((byte)((delayTime >> 8) & 0xff));
                            actions.Add((byte)(delayTime & 0xff));
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB1RY:
                case UcmVelbus.ModuleType.VMB4RY:
                    {
                        // Off and On send the command with the channel bitmask; the timers add a
                        // 24-bit delay after the mask.
                        if (VelbusRelayAction == VelbusRelayCommand.SwitchRelayOff ||
                            VelbusRelayAction == VelbusRelayCommand.SwitchRelayOn)
                        {
                            actions.Add(2);
                            actions.Add(relayAction);
                            actions.Add(channelMap);
                        }
                        else if (VelbusRelayAction == VelbusRelayCommand.StartRelayTimer ||
                            VelbusRelayAction == VelbusRelayCommand.StartRelayBlinkingTimer)
                        {
                            actions.Add(5);
                            actions.Add(relayAction);
                            actions.Add(channelMap);
                            actions.Add((byte)(delayTime >> 16));
                            actions.Add((byte)((delayTime >> 8) & 0xff));
                            actions.Add((byte)(delayTime & 0xff));
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB4PD:
                case UcmVelbus.ModuleType.VMB6IN:
                case UcmVelbus.ModuleType.VMB8PB:
                    {
                        // Each of the five LED commands sends the command and the channel bitmask,
                        // with length 2.
                        if (VelbusLedAction == VelbusLedCommand.ClearLED ||
                            VelbusLedAction == VelbusLedCommand.SetLED ||
                            VelbusLedAction == VelbusLedCommand.SlowBlinkLED ||
                            VelbusLedAction == VelbusLedCommand.FastBlinkLED ||
                            VelbusLedAction == VelbusLedCommand.VFastBlinkLED)
                        {
                            actions.Add(2);
                            actions.Add(ledAction);
                            actions.Add(channelMap);
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB1TS:
                    {
                        // Heating and cooling mode carry a single zero argument byte so the length
                        // is 2.
                        if (VelbusTempAction == VelbusTempCommand.SetHeatingMode ||
                            VelbusTempAction == VelbusTempCommand.SetCoolingMode)
                        {
                            actions.Add(2);
                            actions.Add(tempAction);
                            actions.Add(0x00);
                        }
                        else if (VelbusTempAction == VelbusTempCommand.SwitchComfortMode ||
                                    VelbusTempAction == VelbusTempCommand.SwitchDayMode ||
                                    VelbusTempAction == VelbusTempCommand.SwitchNightMode ||
                                    VelbusTempAction == VelbusTempCommand.SwitchSafeMode)
                        {
                            // Mode switches send length 3: command plus sleep time high and low
                            // bytes; 600 becomes 0x02, 0x58.
                            actions.Add(3);
                            actions.Add(tempAction);
                            actions.Add((byte)(sleepTime >> 8));
                            actions.Add((byte)(sleepTime & 0xff));
                        }
                        else if (VelbusTempAction == VelbusTempCommand.SetSensorZone)
                        {
                            // The zone number is sent as one byte.
                            actions.Add(2);
                            actions.Add(tempAction);
                            actions.Add((byte)sensorZone);
                        }
                        else if (VelbusTempAction == VelbusTempCommand.SetTemp)
                        {
                            // SetTemp sends the variable index and the temperature in half
                            // degrees; 21.5 becomes 43.
                            actions.Add(3);
                            actions.Add(tempAction);
                            actions.Add((byte)tempVariable);
                            actions.Add((byte)(temperature * 2.0));
                        }
                    }
                    break;
            }
            // The finished list is passed to ActionUtil.ReplaceFFAndTerminate before being turned
            // into the result array; Decode reads bytes through ActionUtil.Unescape.
            ActionUtil.ReplaceFFAndTerminate(actions);

            return (actions.ToArray());
        }

        /// <summary>
        /// Writes the action back as source text in the token order Compile reads: command name,
        /// UCM number, module type, address, then the same command-specific arguments, followed by
        /// DescriptionSuffix. Example: a VMB1RY StartRelayTimer on UCM 1, address 20, mask 1, delay
        /// 60 gives Velbus StartRelayTimer 1 VMB1RY 20 1 60.
        /// </summary>
        public override string ToSource()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Velbus ");

            switch (moduleType)
            {
                case UcmVelbus.ModuleType.VMB1BL:
                case UcmVelbus.ModuleType.VMB2BL:
                    {
                        sb.Append(VelbusBlindAction.ToString());
                        sb.Append(" ");
                        sb.Append(ucmNumber.ToString());
                        sb.Append(" ");
                        sb.Append(moduleType.ToString());
                        sb.Append(" ");
                        sb.Append(address.ToString());
                        sb.Append(" ");
                        sb.Append(channel.ToString());
                        // Timeout is written only for Up and Down, matching the arguments Compile
                        // reads for those commands.
                        if (VelbusBlindAction == VelbusBlindCommand.SwitchBlindUp ||
                            VelbusBlindAction == VelbusBlindCommand.SwitchBlindDown)
                        {
                            sb.Append(" ");
                            sb.Append(timeout.ToString());
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB1DM:
                    {
                        sb.Append(VelbusDimmerAction.ToString());
                        sb.Append(" ");
                        sb.Append(ucmNumber.ToString());
                        sb.Append(" ");
                        sb.Append(moduleType.ToString());
                        sb.Append(" ");
                        sb.Append(address.ToString());
                        sb.Append(" ");
                        // The dimmer arguments are level and speed for SetDimValue, or the single
                        // delay for the timer.
                        if (VelbusDimmerAction == VelbusDimmerCommand.SetDimValue)
                        {
                            sb.Append(dimLevel.ToString());
                            sb.Append(" ");
                            sb.Append(dimSpeed.ToString());
                        }
                        else if (VelbusDimmerAction == VelbusDimmerCommand.StartDimmerTimer)
                        {
                            sb.Append(delayTime.ToString());
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB1RY:
                case UcmVelbus.ModuleType.VMB4RY:
                    {
                        sb.Append(VelbusRelayAction.ToString());
                        sb.Append(" ");
                        sb.Append(ucmNumber.ToString());
                        sb.Append(" ");
                        sb.Append(moduleType.ToString());
                        sb.Append(" ");
                        sb.Append(address.ToString());
                        sb.Append(" ");
                        // Relay output is the channel mask, plus the delay for the two timer
                        // commands.
                        if (VelbusRelayAction == VelbusRelayCommand.SwitchRelayOff ||
                            VelbusRelayAction == VelbusRelayCommand.SwitchRelayOn)
                        {
                            sb.Append(channelMap.ToString());
                        }
                        else if (VelbusRelayAction == VelbusRelayCommand.StartRelayTimer ||
                            VelbusRelayAction == VelbusRelayCommand.StartRelayBlinkingTimer)
                        {
                            sb.Append(channelMap.ToString());
                            sb.Append(" ");
                            sb.Append(delayTime.ToString());
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB4PD:
                case UcmVelbus.ModuleType.VMB6IN:
                case UcmVelbus.ModuleType.VMB8PB:
                    {
                        sb.Append(VelbusLedAction.ToString());
                        sb.Append(" ");
                        sb.Append(ucmNumber.ToString());
                        sb.Append(" ");
                        sb.Append(moduleType.ToString());
                        sb.Append(" ");
                        sb.Append(address.ToString());
                        sb.Append(" ");
                        // LED commands write only the channel mask after the address.
                        if (VelbusLedAction == VelbusLedCommand.ClearLED ||
                            VelbusLedAction == VelbusLedCommand.SetLED ||
                            VelbusLedAction == VelbusLedCommand.SlowBlinkLED ||
                            VelbusLedAction == VelbusLedCommand.FastBlinkLED ||
                            VelbusLedAction == VelbusLedCommand.VFastBlinkLED)
                        {
                            sb.Append(channelMap.ToString());
                        }
                    }
                    break;
                case UcmVelbus.ModuleType.VMB1TS:
                    {
                        sb.Append(VelbusTempAction.ToString());
                        sb.Append(" ");
                        sb.Append(ucmNumber.ToString());
                        sb.Append(" ");
                        sb.Append(moduleType.ToString());
                        sb.Append(" ");
                        sb.Append(address.ToString());
                        // Heating and cooling mode write nothing after the address, matching
                        // Compile, which reads no further arguments for them.
                        if (VelbusTempAction == VelbusTempCommand.SetHeatingMode ||
                            VelbusTempAction == VelbusTempCommand.SetCoolingMode)
                        {
                        }
                        else if (VelbusTempAction == VelbusTempCommand.SwitchComfortMode ||
                                    VelbusTempAction == VelbusTempCommand.SwitchDayMode ||
                                    VelbusTempAction == VelbusTempCommand.SwitchNightMode ||
                                    VelbusTempAction == VelbusTempCommand.SwitchSafeMode)
                        {
                            sb.Append(" ");
                            sb.Append(sleepTime.ToString());
                        }
                        else if (VelbusTempAction == VelbusTempCommand.SetSensorZone)
                        {
                            sb.Append(" ");
                            sb.Append(sensorZone.ToString());
                        }
                        else if (VelbusTempAction == VelbusTempCommand.SetTemp)
                        {
                            sb.Append(" ");
                            sb.Append(tempVariable.ToString());
                            sb.Append(" ");
                            // float.ToString uses the current culture, which is the culture
                            // Compile's float.TryParse expects when reading it back.
                            sb.Append(temperature.ToString());
                        }
                    }
                    break;
            }
            // Appends the description suffix provided by the base class, as the final part of the
            // line.
            sb.Append(DescriptionSuffix);
            return sb.ToString();
        }

        /// <summary>
        /// Rebuilds an action from encoded bytes, inferring the module type from the command byte
        /// and its channel data because the module type itself is not sent. On success the caller's
        /// index is moved past the consumed bytes; on any exception it is left unchanged.
        /// </summary>
        public static ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
        {
            int orgindex = index;
            // Unescape works from index and advances orgindex; the caller's index is only updated
            // at the end.
            byte[] bytes = ActionUtil.Unescape(actionCodes, index, ref orgindex);

            // Fewer than six bytes cannot hold the five header bytes plus a command byte.
            if (bytes.Length < 6)
                throw (new Exception("Invalid Velbus command"));

            ActionVelbus action = new ActionVelbus();

            // Reverses Encode's offset: 0x13 becomes UCM 3, and results outside 1..8 are rejected.
            int value = bytes[1] - 0x10;

            if (value < 1 || value > 8)
                throw (new Exception(String.Format("Invalid UCM value: {0}", bytes[1])));

            // The number must also refer to a configured UCM whose type is Velbus, not just fall
            // within range.
            UCM ucm = ConfigListItem.GetUcm(configuration.UCMs, value);

            if (ucm == null || ucm.Type != UCM.UcmType.Velbus)
                throw (new Exception(String.Format("Not a Velbus UCM: {0}", value)));

            action.ucmNumber = (byte)value;

            // Bytes 0 and 2, the action code and operation byte, are not read here; byte 3 is the
            // address.
            action.address = bytes[3];

            value = bytes[4];

            // Byte 4 counts the command byte and its arguments, so five header bytes plus that
            // count must equal the unescaped length; for SwitchBlindOff, 2 + 5 = 7.
            if (value + 5 != bytes.Length)
                throw (new Exception("Invalid length"));

            // Because the family enums use disjoint values, the first IsDefined test that succeeds
            // identifies the family.
            if (Enum.IsDefined(typeof(ActionVelbus.VelbusBlindCommand), (int)bytes[5]))
            {
                action.blindAction = bytes[5];
                action.moduleType = UcmVelbus.ModuleType.VMB1BL;
                // 0x03 means channel 1 and is taken as VMB1BL; 0x0C means channel 2 and VMB2BL. A
                // VMB2BL action on channel 1 therefore decodes as VMB1BL.
                if (bytes[6] == 0x03)
                {
                    action.channel = 0x01;
                }
                else if (bytes[6] == 0x0C)
                {
                    action.channel = 0x02;
                    action.moduleType = UcmVelbus.ModuleType.VMB2BL;
                }
                else
                    throw (new Exception("Invalid channel"));

                if (action.blindAction == (byte)ActionVelbus.VelbusBlindCommand.SwitchBlindUp ||
                    action.blindAction == (byte)ActionVelbus.VelbusBlindCommand.SwitchBlindDown)
                {
                    // Rebuilds the 24-bit timeout; 0x01, 0x11, 0x70 gives 70000.
                    action.timeout = (int)((bytes[7] << 16) + (bytes[8] << 8) + bytes[9]);
                }
            }
            else if (Enum.IsDefined(typeof(ActionVelbus.VelbusDimmerCommand), (int)bytes[5]))
            {
                action.dimmerAction = bytes[5];
                action.moduleType = UcmVelbus.ModuleType.VMB1DM;
                // Byte 6 is the fixed channel byte and is skipped; the arguments start at byte 7.
                if (action.VelbusDimmerAction == VelbusDimmerCommand.SetDimValue)
                {
                    action.dimLevel = bytes[7];
                    action.dimSpeed = (int)((bytes[8] << 8) + bytes[9]);
                }
                else if (action.VelbusDimmerAction == VelbusDimmerCommand.StartDimmerTimer)
                {
                    action.delayTime = (int)((bytes[7] << 16) + (bytes[8] << 8) + bytes[9]);
                }
            }
            else if (Enum.IsDefined(typeof(ActionVelbus.VelbusRelayCommand), (int)bytes[5]))
            {
                action.relayAction = bytes[5];
                // A mask of 0 or 1 decodes as VMB1RY and anything larger as VMB4RY, so a VMB4RY
                // action using only channel 1 comes back as VMB1RY.
                action.moduleType = UcmVelbus.ModuleType.VMB1RY;
                if (action.VelbusRelayAction == VelbusRelayCommand.SwitchRelayOff ||
                    action.VelbusRelayAction == VelbusRelayCommand.SwitchRelayOn)
                {
                    action.channelMap = bytes[6];
                    if (action.channelMap > 1)
                        action.moduleType = UcmVelbus.ModuleType.VMB4RY;
                }
                else if (action.VelbusRelayAction == VelbusRelayCommand.StartRelayTimer ||
                    action.VelbusRelayAction == VelbusRelayCommand.StartRelayBlinkingTimer)
                {
                    action.channelMap = bytes[6];
                    if (action.channelMap > 1)
                        action.moduleType = UcmVelbus.ModuleType.VMB4RY;
                    action.delayTime = (int)((bytes[7] << 16) + (bytes[8] << 8) + bytes[9]);
                }
            }
            else if (Enum.IsDefined(typeof(ActionVelbus.VelbusLedCommand), (int)bytes[5]))
            {
                action.ledAction = bytes[5];
                // Module type follows the highest bit used: masks above 63 give VMB8PB, 16..63
                // give VMB6IN, and 0..15 stay VMB4PD; for example 0x30 decodes as VMB6IN.
                action.moduleType = UcmVelbus.ModuleType.VMB4PD;
                action.channelMap = bytes[6];
                if (action.channelMap > 63)
                    action.moduleType = UcmVelbus.ModuleType.VMB8PB;
                else if (action.channelMap > 15)
                    action.moduleType = UcmVelbus.ModuleType.VMB6IN;
            }
            else if (Enum.IsDefined(typeof(ActionVelbus.VelbusTempCommand), (int)bytes[5]))
            {
                action.tempAction = bytes[5];
                action.moduleType = UcmVelbus.ModuleType.VMB1TS;
                // Heating and cooling mode have only the zero argument byte, so nothing more is
                // read.
                if (action.VelbusTempAction == VelbusTempCommand.SetHeatingMode ||
                    action.VelbusTempAction == VelbusTempCommand.SetCoolingMode)
                {
                }
                else if (action.VelbusTempAction == VelbusTempCommand.SwitchComfortMode ||
                         action.VelbusTempAction == VelbusTempCommand.SwitchDayMode ||
                         action.VelbusTempAction == VelbusTempCommand.SwitchNightMode ||
                         action.VelbusTempAction == VelbusTempCommand.SwitchSafeMode)
                {
                    // Sleep time is read high byte first: 0x02, 0x58 gives 600.
                    action.sleepTime = (bytes[6] << 8) + bytes[7];
                }
                else if (action.VelbusTempAction == VelbusTempCommand.SetSensorZone)
                {
                    action.sensorZone = (int)bytes[6];
                }
                else if (action.VelbusTempAction == VelbusTempCommand.SetTemp)
                {
                    action.tempVariable = (int)bytes[6];
                    // The byte is taken as signed before halving, so 43 gives 21.5 and 0x92 (-110)
                    // gives -55.0.
                    action.temperature = (int)(sbyte)bytes[7] / 2.0f;
                }
            }
            else
            {
                throw (new Exception("Invalid operation"));
            }
            // Only reached after all checks pass, so the caller's position advances past this
            // action only on success.
            index = orgindex;
            return action;
        }
    }
}
