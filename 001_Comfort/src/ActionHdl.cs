/*
 * Holds one HDL response action and converts it between three forms: a source line, a byte
 * sequence for the I/O map, and an object edited in a property grid. Compile parses the split
 * source tokens into fields, and ToSource writes them back in the same order. Encode packs the
 * fields behind ActionCode with a command word looked up by operation, and Decode reverses Encode
 * after unescaping the bytes. The operation decides which optional fields (area, scene, channel,
 * brightness, ramp time, sequence number) are parsed, written or shown. Fields the operation does
 * not use keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Class for HDL action
    /// </summary>
    [Serializable]
    public class ActionHdl : ResponseAction
    {
        /// <summary>
        /// Preset these operations to match the enumerated list
        /// </summary>
        public enum HdlOperationType
        {
            /// <summary>
            /// Member order matters: Encode and Decode use the ordinal of each member as an index
            /// into the command table. Reordering or inserting members changes the bytes produced
            /// and decoded.
            /// </summary>
            ReadStatus,
            SceneControl,
            SequenceOff,
            SequenceOn,
            SingleChannelControl
        }

        private HdlOperationType operation;
        /// <summary>
        /// Compile and Decode both accept only 1 to 8 here. Encode writes the value plus 0x10.
        /// </summary>
        private byte ucmNumber;
        private byte subnetAddress;
        private byte deviceAddress;
        private string description = "";
        private byte area = 0;
        private byte scene = 0;
        private byte channel = 0;
        private byte brightness = 0;
        private ushort rampTime = 0;
        private byte sequenceNumber = 0;

        /// <summary>
        /// Make the description zero length initially for display
        /// </summary>
        [SRCategory("HdlAction"),
        SRDisplayName("Description"),
        SRDescription("_ResponseDescription"),
        SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// The action to perform
        /// </summary>
        [SRPropertyValueDisplayedAs("ReadStatus", "SceneControl", "SequenceOff", "SequenceOn", "SingleChannelControl"),
        SRDisplayName("HdlAction"),
        SRDescription("_HdlAction"),
        SRCategory("HdlAction"),
        SortedProperty(1)]
        public HdlOperationType HdlAction
        {
            get { return operation; }
            set { operation = value; }
        }

        /// <summary>
        /// Name of UCM to communicate through, get value from parent Configuration.
        /// </summary>
        [SRCategory("HdlAction"),
        SRDisplayName("UcmName"),
        SRDescription("_UcmName"),
        PropertyFeel("list"),
        SortedProperty(2)]
        public string UcmName
        {
            // Converts between the stored UCM number and its name in the configuration's UCM list,
            // using the configuration reference held by the base class. The setter truncates the
            // number returned by the lookup to a byte.
            get { return ConfigListItem.GetListItemName(configuration.UCMs, (int)ucmNumber); }
            set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
        }

        /// <summary>
        /// Address of HDL subnet the device is on
        /// </summary>
        [SRDescription("_HdlSubnet"),
        SRDisplayName("SubnetAddress"),
        SRCategory("HdlAction"),
        PropertyFeel("editupdown"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)00, (byte)255),
        SortedProperty(3)]
        public byte SubnetAddress
        {
            get { return subnetAddress; }
            set { subnetAddress = value; }
        }

        /// <summary>
        /// HDL device address
        /// </summary>
        [SRCategory("HdlAction"),
        SRDisplayName("DeviceAddress"),
        SRDescription("_HdlDeviceAddress"),
        PropertyFeel("editupdown"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)00, (byte)255),
        SortedProperty(4)]
        public byte DeviceAddress
        {
            get { return deviceAddress; }
            set { deviceAddress = value; }
        }

        /// <summary>
        /// HDL area
        /// </summary>
        [SRDisplayName("Area"),
        SRDescription("_HdlArea"),
        PropertyFeel("editupdown"),
        SRCategory("HdlAction"),
        DynamicPropertyFilter("HdlAction", "SceneControl,SequenceOn,SequenceOff"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)00, (byte)255),
        SortedProperty(5)]
        public byte Area
        {
            get { return area; }
            set { area = value; }
        }

        /// <summary>
        /// Scene number
        /// </summary>
        [SRDisplayName("Scene"),
        SRDescription("_HdlScene"),
        PropertyFeel("editupdown"),
        SRCategory("HdlAction"),
        DynamicPropertyFilter("HdlAction", "SceneControl"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)00, (byte)254),
        SortedProperty(6)]
        public byte Scene
        {
            // The editor limit of 254 matches the range Compile accepts for the scene number.
            get { return scene; }
            set { scene = value; }
        }

        /// <summary>
        /// Channel number
        /// </summary>
        [SRCategory("HdlAction"),
        SRDisplayName("Channel"),
        SRDescription("_HdlChannel"),
        PropertyFeel("editupdown"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)01, (byte)255),
        DynamicPropertyFilter("HdlAction", "SingleChannelControl"),
        SortedProperty(7)]
        public byte Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>
        /// Brightness from 0-100%
        /// </summary>
        [SRDisplayName("Brightness"),
        SRCategory("HdlAction"),
        SRDescription("_HdlBrightness"),
        PropertyFeel("editupdown"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)00, (byte)100),
        DynamicPropertyFilter("HdlAction", "SingleChannelControl"),
        SortedProperty(8)]
        public byte Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }

        /// <summary>
        /// Ramp time (fade) in seconds
        /// </summary>
        [SRDisplayName("RampTime"),
        SRDescription("_HdlRampTime"),
        PropertyFeel("editupdown"),
        SRCategory("HdlAction"),
        DynamicPropertyFilter("HdlAction", "SingleChannelControl"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (ushort)00, (ushort)65535),
        SortedProperty(9)]
        public ushort RampTime
        {
            get { return rampTime; }
            set { rampTime = value; }
        }

        /// <summary>
        /// Sequence number
        /// </summary>
        [SRDisplayName("SequenceNumber"),
        SRCategory("HdlAction"),
        SRDescription("_HdlSequenceNumber"),
        PropertyFeel("editupdown"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)00, (byte)255),
        DynamicPropertyFilter("HdlAction", "SequenceOn,SequenceOff"),
        SortedProperty(10)]
        public byte SequenceNumber
        {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        /// <summary>
        /// Get the string key in the Resource file describing this type
        /// </summary>
        /// <returns> The resource key</returns>
        public override string GetDescriptionId()
        {
            // Returns a key into the resource strings, not display text.
            return "HDL";
        }

        /// <summary>
        /// Compile the source into an ResponseAction
        /// </summary>
        /// <param name="line">The entire source line</param>
        /// <param name="parameters">Parameters following the action specifier</param>
        /// <param name="configuration">Configuration to reference for UCM</param>
        /// <returns>>A compiled ResponseAction</returns>
        /// <remarks>Throws exception to be handled by calling routine</remarks>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            // The parameters start with the operation name and do not include the leading "Hdl"
            // keyword. Each failure throws an Exception whose message carries the whole source
            // line, and the calling routine is expected to catch it.
            ActionHdl r = new ActionHdl();

            try
            {
                // The name is matched without regard to case. Any failure is rethrown with the
                // source line, including an empty parameters array, because the index access is
                // inside the try.
                r.operation = (HdlOperationType)Enum.Parse(typeof(HdlOperationType), parameters[0], true);
            }
            catch
            {
                throw new Exception(String.Format("Invalid HDL action: {0}", line));
            }

            // The count includes the operation name. ReadStatus takes the name, UCM, subnet and
            // device (4 tokens). Scene and sequence operations add two more (6).
            // SingleChannelControl adds channel, brightness and ramp time (7), for example
            // "SingleChannelControl 1 2 3 4 50 10".
            int requiredParams = 4;

            if (r.operation == HdlOperationType.SceneControl ||
                r.operation == HdlOperationType.SequenceOn ||
                r.operation == HdlOperationType.SequenceOff)
                requiredParams = 6;
            else if (r.operation == HdlOperationType.SingleChannelControl)
                requiredParams = 7;

            // The count must match exactly, so extra trailing tokens are rejected as well as
            // missing ones.
            if (parameters.Length != requiredParams)
                throw new Exception(String.Format("Invalid syntax: {0}", line));

            int num;
            // Values are range-checked as int before the cast to byte, so the cast never wraps.
            if (!int.TryParse(parameters[1], out num) || num < 1 || num > 8)
                throw new Exception(String.Format("Invalid UCM number: {0}", line));
            r.ucmNumber = (byte)num;
            if (!int.TryParse(parameters[2], out num) || num < 0 || num > 255)
                throw new Exception(String.Format("Invalid Subnet Id: {0}", line));
            r.subnetAddress = (byte)num;
            if (!int.TryParse(parameters[3], out num) || num < 0 || num > 255)
                throw new Exception(String.Format("Invalid Device Id: {0}", line));
            r.deviceAddress = (byte)num;
            // ReadStatus matches none of these branches and carries only the UCM, subnet and
            // device.
            if (r.operation == HdlOperationType.SceneControl)
            {
                if (!int.TryParse(parameters[4], out num) || num < 0 || num > 255)
                    throw new Exception(String.Format("Invalid Area: {0}", line));
                r.area = (byte)num;
                if (!int.TryParse(parameters[5], out num) || num < 0 || num > 254)
                    throw new Exception(String.Format("Invalid Scene Number: {0}", line));
                r.scene = (byte)num;
            }
            else if (r.operation == HdlOperationType.SingleChannelControl)
            {
                if (!int.TryParse(parameters[4], out num) || num < 0 || num > 255)
                    throw new Exception(String.Format("Invalid Channel: {0}", line));
                r.channel = (byte)num;
                if (!int.TryParse(parameters[5], out num) || num < 0 || num > 100)
                    throw new Exception(String.Format("Invalid Brightness: {0}", line));
                r.brightness = (byte)num;
                // Source text limits the ramp time to 0x7FFF (32767), although the ushort field
                // can hold up to 65535.
                if (!int.TryParse(parameters[6], out num) || num < 0 || num > 0x7FFF)
                    throw new Exception(String.Format("Invalid Ramp Time: {0}", line));
                r.rampTime = (ushort)num;
            }
            else if (r.operation == HdlOperationType.SequenceOn || r.operation == HdlOperationType.SequenceOff)
            {
                if (!int.TryParse(parameters[4], out num) || num < 0 || num > 255)
                    throw new Exception(String.Format("Invalid Area: {0}", line));
                r.area = (byte)num;
                // The sequence number has the same 0 to 254 range as a scene number.
                if (!int.TryParse(parameters[5], out num) || num < 0 || num > 254)
                    throw new Exception(String.Format("Invalid Sequence Number: {0}", line));
                r.sequenceNumber = (byte)num;
            }

            return r;
        }

        /// <summary>
        /// Byte value for the Hdl action type
        /// </summary>
        static short[] command = { 0x0033, 0x0002, 0x001B, 0x001A, 0x0031 };
        /// <summary>
        /// Encode writes this as the first byte of every HDL action. Decode starts at the index of
        /// this byte but does not check its value.
        /// </summary>
        public static byte ActionCode = 0xC5;
        static string template = "Hdl {0} {1} +";

        /// <summary>
        /// Convert the action to IO Map array representation
        /// </summary>
        /// <returns>The actions</returns>
        public override byte[] Encode()
        {
            // The layout is: ActionCode, UCM+0x10, 0x43, command high byte, command low byte,
            // subnet, device, then operation-specific bytes. For example, SceneControl on UCM 2
            // with subnet 1, device 5, area 3 and scene 7 gives C5 12 43 00 02 01 05 03 07 before
            // the final processing step.
            List<byte> list = new List<byte>();
            list.Add(ActionCode);
            // UCM 1 becomes 0x11. Decode subtracts 0x10 and rejects results outside 1 to 8.
            list.Add((byte)(ucmNumber + 0x10));
            list.Add((byte)0x43);
            // The operation must be a defined enum member, or the table index goes out of range.
            short c = command[(int)operation];
            // The command word is written high byte first, so 0x0031 gives 0x00 then 0x31. Every
            // table entry is positive, so the division and remainder give non-negative bytes.
            list.Add((byte)(c / 256));
            list.Add((byte)(c % 256));
            list.Add(subnetAddress);
            list.Add(deviceAddress);
            switch (operation)
            {
                case HdlOperationType.SceneControl: list.Add(area); list.Add(scene); break;
                // Ramp time is also written high byte first, so 300 gives 0x01 then 0x2C.
                case HdlOperationType.SingleChannelControl: list.Add(channel); list.Add(brightness); list.Add((byte)(rampTime / 256)); list.Add((byte)(rampTime % 256)); break;
                case HdlOperationType.SequenceOff:
                case HdlOperationType.SequenceOn: list.Add(area); list.Add(sequenceNumber); break;
            }
            // Decode reads fields only after ActionUtil.Unescape, so the bytes leave here in the
            // form that step expects.
            ActionUtil.ReplaceFFAndTerminate(list);
            return list.ToArray();
        }

        /// <summary>
        /// Converts the class to an equivalent source string.
        /// </summary>
        /// <returns>Text to be written to a file containing the source</returns>
        public override string ToSource()
        {
            // Writes the tokens in the order Compile reads them, with one space between tokens. A
            // compiled action therefore comes back from source to an equal action.
            StringBuilder s = new StringBuilder();
            s.Append("Hdl ");
            s.Append(operation.ToString());
            s.Append(" ");
            s.Append(ucmNumber.ToString());
            s.Append(" ");
            s.Append(subnetAddress.ToString());
            s.Append(" ");
            s.Append(deviceAddress.ToString());
            switch (operation)
            {
                case HdlOperationType.SceneControl: s.Append(" "); s.Append(area.ToString()); s.Append(" "); s.Append(scene.ToString()); break;
                case HdlOperationType.SingleChannelControl: s.Append(" "); s.Append(channel.ToString()); s.Append(" "); s.Append(brightness.ToString());
                    s.Append(" "); s.Append(rampTime.ToString()); break;
                case HdlOperationType.SequenceOff: 
                case HdlOperationType.SequenceOn: s.Append(" "); s.Append(area.ToString()); s.Append(" "); s.Append(sequenceNumber.ToString()); break;
            }
            // The description suffix comes from the base class and follows the operation-specific
            // fields.
            s.Append(DescriptionSuffix);
            return s.ToString();
        }

        /// <summary>
        /// Converts the action to the equivalent class
        /// </summary>
        /// <param name="actionCodes">A byte array of the actions</param>
        /// <param name="index">An index pointing to the HDL action type (returns next after decoded)</param>
        /// <returns>An array of ResponseAction corresponding to the actions</returns>
        public static ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
        {
            // iEnd receives the end position from Unescape. The caller's index moves only on
            // success, so after an exception it still points at the start of this action.
            int iEnd = index;
            // b is an unescaped copy that starts at the action code, so b[1] is the UCM byte.
            byte[] b = ActionUtil.Unescape(actionCodes, index, ref iEnd);
            // Seven bytes are the minimum for ReadStatus: code, UCM, 0x43, two command bytes,
            // subnet and device.
            if (b.Length < 7)
                throw new Exception("Invalid HDL command");
            ActionHdl r = new ActionHdl();
            int ucm = (int)b[1] - 0x10;
            if (ucm < 1 || ucm > 8)
                throw new Exception(String.Format("Invalid UCM value: {0}", b[1]));
            // The UCM number must name an existing UCM of HDL type in the configuration. Other UCM
            // types are rejected even when the number is in range.
            UCM u = ConfigListItem.GetUcm(configuration.UCMs, ucm);
            if (u == null || u.Type != UCM.UcmType.HDL)
                throw new Exception(String.Format("Not an HDL UCM: {0}", ucm));
            r.ucmNumber = (byte)ucm;
            if (b[2] != (byte)0x43)
                throw new Exception("Invalid HDL command");
            bool found = false;
            // Rebuilds the command word high byte first and searches the table. The matching index
            // is the enum ordinal, so bytes 00 31 give 0x0031, which is index 4,
            // SingleChannelControl.
            short c = (short)((b[3] << 8) + b[4]);
            for (int i = 0; i < command.Length; i++)
            {
                if (c == command[i])
                {
                    r.operation = (HdlOperationType)i;
                    found = true;
                    break;
                }
            }
            if (!found)
                throw new Exception("Invalid HDL command");
            r.subnetAddress = b[5];
            r.deviceAddress = b[6];
            switch (r.operation)
            {
                // Each case checks that its extra bytes are present: 9 is 7 plus area and scene,
                // and 11 is 7 plus channel, brightness and two ramp bytes.
                case HdlOperationType.SceneControl: 
                    if (b.Length < 9)
                        throw new Exception("Invalid HDL command");
                    r.area = b[7]; 
                    r.scene = b[8]; 
                    break;
                case HdlOperationType.SingleChannelControl: 
                    if (b.Length < 11)
                        throw new Exception("Invalid HDL command");
                    r.channel = b[7];
                    r.brightness = b[8];
                    r.rampTime = (ushort)((b[9] << 8) + b[10]);
                    break;
                case HdlOperationType.SequenceOff:
                case HdlOperationType.SequenceOn:
                    if (b.Length < 9)
                        throw new Exception("Invalid HDL command");
                    r.area = b[7];
                    r.sequenceNumber = b[8]; 
                    break;
            }
            // Advances the caller past this action only after every check has passed.
            index = iEnd;
            return r;
        }
    }
}
