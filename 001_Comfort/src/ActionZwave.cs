/*
 * Holds one Z-Wave action in forms that must agree: the text line parsed by Compile and written by
 * ToSource, the byte command built by Encode and read by Decode, and the properties edited in the
 * grid. A command has an operation, a UCM number, one or more device ids and, depending on the
 * operation, a level, a data byte list, or a channel and level. Encode finishes through
 * ActionUtil.ReplaceFFAndTerminate and Decode starts with ActionUtil.Unescape, so escape bytes
 * never reach the field parsing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;

namespace Comfort
{
    /// <summary>
    /// Representation of the ACTION_ZWAVE action code. It is used to control the ON/OFF or dimming
    /// level of the z-wave devices. It can be used to turn on a given device or dim it to a given
    /// level, or check the on/off or level status of a given device.
    /// The Zwave action is used to send z-wave commands to the UCM.
    /// </summary>
    [Serializable]
    public class ActionZwave : ResponseAction
    {
        /// <summary>
        /// High byte of the action code for Zwave actions.
        /// </summary>
        public static byte ActionCode = 0xC5;

        static string template = "Zwave {0} {1} +";

        /// <summary>
        /// Compile reads these names case-insensitively and ToSource writes them back; Encode maps
        /// them to bytes by comparison, not by their enum values.
        /// </summary>
        public enum ZwaveOperationType
        {
            BasicCommand,
            StatusRequest,
            DeviceCommand,
            MultiChannelCommand,
        }

        private string description = "";
        private ZwaveOperationType operation;
        /// <summary>
        /// Compile and Decode accept only 1 to 8. Encode sends the number as ucmNumber + 0x10, so
        /// UCM 3 is written as 0x13.
        /// </summary>
        private byte ucmNumber;
        /// <summary>
        /// Defaults: a single device id of 1 and a single zero data byte.
        /// </summary>
        private byte[] deviceIds = new byte[] { 1 };
        private byte[] dataList = new byte[1];
        private byte channel = 1;
        private byte level = 0;

        [SRDescription("_ResponseDescription"), SRCategory("ZwaveAction")]
        [SRDisplayName("Description")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [SRCategory("ZwaveAction"), SortedProperty(1)]
        [SRDisplayName("ZwaveAction"), SRDescription("_ZwaveAction")]
        [SRPropertyValueDisplayedAs("BasicCommand", "StatusRequest", "DeviceCommand",
            "MultiChannelCommand")]
        public ZwaveOperationType ZwaveAction
        {
            get { return operation; }
            set { operation = value; }
        }

        [SRCategory("ZwaveAction"), SortedProperty(2)]
        [SRDisplayName("UcmName"), SRDescription("_UcmName")]
        [PropertyFeel("list")]
        public string UcmName
        {
            // The grid shows the UCM by name but the action stores its number; both directions
            // look it up in the configuration's UCM list.
            get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
            set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
        }

        [SRCategory("ZwaveAction"), SortedProperty(3)]
        [SRDisplayName("DeviceIds"), SRDescription("_ZWaveDeviceId")]
        [PropertyValidator(typeof(PropertyValidatorDecimalByteList))]
        public string DeviceIds
        {
            get {
                StringBuilder sb = new StringBuilder();
                foreach(byte id in deviceIds) {
                    if(sb.Length > 0)
                        sb.Append(",");
                    sb.Append(string.Format("{0}", id));
                }
                return sb.ToString();
            }
            // Parses a comma list of decimal bytes such as "3, 7,12". Empty entries are skipped,
            // so "" gives no ids. Any entry outside 0–255 throws before assignment, leaving the
            // previous ids in place.
            set {
                List<byte> idlist = new List<byte>();
                string[] parameters = value.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);

                foreach (string s in parameters) {
                    byte id;
                    if (!byte.TryParse(s.Trim(), out id))
                        throw new Exception(SR.GetString("InvalidDecimalByteList"));
                    idlist.Add(id);
                }
                deviceIds = idlist.ToArray();
            }
        }

        [SRCategory("ZwaveAction"), SortedProperty(4)]
        [SRDisplayName("DataList"), SRDescription("_ZwaveDataList")]
        [DynamicPropertyFilter("ZwaveAction", "DeviceCommand")]
        [PropertyValidator(typeof(PropertyValidatorDecimalByteList))]
        public string DataList
        {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (byte data in dataList)
                {
                    if (sb.Length > 0)
                        sb.Append(",");
                    sb.Append(string.Format("{0}", data));
                }
                return sb.ToString();
            }
            // Same parsing rule as DeviceIds, applied to the data bytes that a DeviceCommand
            // sends.
            set {
                List<byte> datalist = new List<byte>();
                string[] parameters = value.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);

                foreach (string s in parameters) {
                    byte data;
                    if (!byte.TryParse(s.Trim(), out data))
                        throw new Exception(SR.GetString("InvalidDecimalByteList"));
                    datalist.Add(data);
                }
                dataList = datalist.ToArray();
            }
        }

        [SRCategory("ZwaveAction"), SortedProperty(5)]
        [SRDisplayName("Channel"), SRDescription("_ZwaveChannel")]
        [DynamicPropertyFilter("ZwaveAction", "MultiChannelCommand")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)8)]
        [PropertyFeel("editupdown")]
        public byte Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        [SRCategory("ZwaveAction"), SortedProperty(6)]
        [SRDisplayName("Level"), SRDescription("_ZwaveLevel")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
        [DynamicPropertyFilter("ZwaveAction", "BasicCommand,MultiChannelCommand")]
        public byte Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// Returns a string that can be passed to SR.GetString to get a section title for Descriptions.
        /// </summary>
        public override string GetDescriptionId()
        {
            return "Zwave";
        }

        /// <summary>
        /// 根据输入参数创建action
        /// </summary>
        /// <param name="line">完整语句未解析前的original，读出后不变</param>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionZwave action = new ActionZwave();
            try {
                // parameters[0] names the operation; any parse failure is reported together with
                // the whole line.
                action.operation = (ZwaveOperationType)Enum.Parse(typeof(ZwaveOperationType), parameters[0], true);
            } catch {
                throw new Exception(string.Format("Invalid Zwave action: {0}", line));
            }

            // Counts include the operation itself. StatusRequest needs operation, UCM and ids (3).
            // BasicCommand and DeviceCommand add a level or a data list (4). MultiChannelCommand
            // adds a channel and a level (5).
            int requiredParameters = 4;
            if (action.operation == ZwaveOperationType.StatusRequest)
                requiredParameters = 3;
            else if (action.operation == ZwaveOperationType.MultiChannelCommand)
                requiredParameters = 5;

            if (parameters.Length != requiredParameters)
                throw new Exception(string.Format("Invalid syntax: {0}", line));

            byte number;
            // Only UCM numbers 1 to 8 are accepted, the same range Decode enforces.
            if (!byte.TryParse(parameters[1], out number) || number < 1 || number > 8)
                throw new Exception(string.Format("Invalid UCM number: {0}", line));
            action.ucmNumber = number;

            // Unlike the property setters, empty entries are not removed here, so "3,,4" fails as
            // invalid syntax.
            string[] deviceList = parameters[2].Split(new char[] { ',' });
            List<byte> ucmList = new List<byte>();
            foreach (string s in deviceList)
            {
                if (!byte.TryParse(s.Trim(), out number))
                    throw new Exception(string.Format("Invalid syntax: {0}", line));
                ucmList.Add(number);
            }
            action.deviceIds = ucmList.ToArray();
            // StatusRequest carries nothing after the ids, so it has no branch here.
            if (action.operation == ZwaveOperationType.BasicCommand)
            {
                if (!byte.TryParse(parameters[3], out action.level))
                    throw new Exception(string.Format("Invalid syntax: {0}", line));
            }
            else if (action.operation == ZwaveOperationType.DeviceCommand)
            {
                deviceList = parameters[3].Split(new char[] { ',' });
                ucmList.Clear();
                foreach (string s in deviceList)
                {
                    if (!byte.TryParse(s.Trim(), out number))
                        throw new Exception(string.Format("Invalid syntax: {0}", line));
                    ucmList.Add(number);
                }
                action.dataList = ucmList.ToArray();
            }
            else if (action.operation == ZwaveOperationType.MultiChannelCommand)
            {
                // parameters[3] is the channel and parameters[4] the level, as in the parameters
                // "MultiChannelCommand 1 5 2 99".
                if (!byte.TryParse(parameters[3], out action.channel))
                    throw new Exception(string.Format("Invalid syntax: {0}", line));

                if (!byte.TryParse(parameters[4], out action.level))
                    throw new Exception(string.Format("Invalid syntax: {0}", line));
            }

            return action;
        }

        public override byte[] Encode()
        {
            // For BasicCommand on UCM 2 with device 5 at level 99, the result is C5 12 00 05 63,
            // followed by the 0F FE terminator.
            List<byte> codeList = new List<byte>();
            codeList.Add(ActionCode);
            codeList.Add((byte)(ucmNumber + (byte)0x10));

            // Base codes are 0 for basic, 2 for status, and 4 for both device and multi-channel
            // commands; Decode maps them back by range.
            byte code = 0;
            if (operation == ZwaveOperationType.BasicCommand)
                code = 0;
            else if (operation == ZwaveOperationType.StatusRequest)
                code = 2;
            else if (operation == ZwaveOperationType.DeviceCommand || operation == ZwaveOperationType.MultiChannelCommand)
                code = 4;

            // With more than one id, the code is made odd and a count byte follows. For example,
            // ids 3,4 on a StatusRequest give 03 02 03 04, and Decode reads the low bit to tell
            // the two forms apart.
            if (deviceIds.Length > 1)
            {
                code++;
                codeList.Add(code);
                codeList.Add((byte)deviceIds.Length);
            }
            else
            {
                codeList.Add(code);
            }

            foreach (byte id in deviceIds)
            {
                codeList.Add(id);
            }

            // StatusRequest adds nothing after the ids.
            if (operation == ZwaveOperationType.BasicCommand)
            {
                codeList.Add(level);
            }
            else if (operation == ZwaveOperationType.DeviceCommand)
            {
                // The data list is prefixed with its length as one byte.
                codeList.Add((byte)dataList.Length);
                foreach (byte data in dataList)
                {
                    codeList.Add(data);
                }
            }
            else if (operation == ZwaveOperationType.MultiChannelCommand)
            {
                // Uses the device-command layout: a length byte of 6, then six payload bytes.
                // Decode recognises this form by the leading 06 60 06.
                codeList.Add((byte)6); // length
                codeList.Add((byte)0x60); // multi channel command class
                codeList.Add((byte)0x06); // multi channel endpoint command
                codeList.Add(channel); // source endpoint (1-8)
                codeList.Add((byte)0x20); // basic command class
                codeList.Add((byte)0x01); // basic set command
                codeList.Add(level); // level
            }

            // Escaping runs last, over the whole list including the action code, so a level or id
            // of 255 is sent as 0x0F 0xFD.
            ActionUtil.ReplaceFFAndTerminate(codeList);

            return codeList.ToArray();
        }

        /// <summary>
        /// Writes the fields in the order Compile reads its parameters, for example "Zwave
        /// DeviceCommand 1 5,6 2,3", then appends the description suffix.
        /// </summary>
        public override string ToSource()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Zwave ");
            sb.Append(operation.ToString());
            sb.Append(" ");
            sb.Append(ucmNumber.ToString());
            sb.Append(" ");
            for (int i = 0; i < deviceIds.Length; i++)
            {
                byte id = deviceIds[i];
                if (i > 0)
                    sb.Append(",");
                sb.Append(id.ToString());
            }
            if (operation == ZwaveOperationType.BasicCommand)
            {
                sb.Append(" ");
                sb.Append(level.ToString());
            }
            else if (operation == ZwaveOperationType.DeviceCommand)
            {
                sb.Append(" ");
                for(int i = 0; i < dataList.Length; i++)
                {
                    byte data = dataList[i];
                    if (i > 0)
                        sb.Append(",");
                    sb.Append(data.ToString());
                }
            }
            else if (operation == ZwaveOperationType.MultiChannelCommand)
            {
                sb.Append(" ");
                sb.Append(channel.ToString());
                sb.Append(" ");
                sb.Append(level.ToString());
            }

            sb.Append(DescriptionSuffix);

            return sb.ToString();
        }

        /// <summary>
        /// Works on an unescaped copy in which byte 1 holds the UCM and byte 2 the operation code;
        /// byte 0 is not examined here.
        /// </summary>
        public static ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
        {
            int start = index;

            // start receives the position just past this action's terminator and becomes the
            // caller's index at the end.
            byte[] data = ActionUtil.Unescape(actionCodes, index, ref start);
            ActionZwave action = new ActionZwave();
            // For example, 0x12 gives UCM 2; bytes outside 0x11–0x18 are rejected.
            int ucmIndex = data[1] - 0x10;
            if (ucmIndex < 1 || ucmIndex > 8)
                throw new Exception(string.Format("Invalid UCM value: {0}", data[1]));

            // The UCM must exist in the configuration and be of Z-Wave type, otherwise decoding
            // stops with an exception.
            UCM ucm = ConfigListItem.GetUcm(configuration.UCMs, ucmIndex);
            if (ucm == null || ucm.Type != UCM.UcmType.ZWave)
                throw new Exception(string.Format("Not a Z-Wave UCM: {0}", ucmIndex));

            action.ucmNumber = (byte)ucmIndex;
            int index2 = 2;
            byte operationCode = data[index2++];
            if (operationCode > 5)
                throw new Exception("Invalid Z-Wave command");
            // A set low bit means a count byte comes before the ids. Codes 0–1 are basic, 2–3
            // status and 4–5 device commands.
            bool multipleIds = (operationCode & 0x01) == 0x01;
            if (operationCode < 2)
                action.operation = ZwaveOperationType.BasicCommand;
            else if (operationCode < 4)
                action.operation = ZwaveOperationType.StatusRequest;
            else
                action.operation = ZwaveOperationType.DeviceCommand;

            List<byte> bytes = new List<byte>();
            if (multipleIds)
            {
                int count = data[index2++];
                for (int i = 0; i < count; i++)
                {
                    bytes.Add(data[index2++]);
                }
            }
            else
            {
                bytes.Add(data[index2++]);
            }
            action.deviceIds = bytes.ToArray();

            if (action.operation == ZwaveOperationType.BasicCommand)
            {
                action.level = data[index2++];
            }
            else if (action.operation == ZwaveOperationType.DeviceCommand)
            {
                // check if this is a multi channel basic set command
                if (data[index2] == 0x06 && data[index2+1] == 0x60 && data[index2+2] == 0x06)
                {
                    // Payload layout is 06 60 06 channel 20 01 level. The channel is 3 bytes and
                    // the level 6 bytes after the length byte, and 7 bytes are consumed; bytes 4
                    // and 5 are not checked.
                    action.operation = ZwaveOperationType.MultiChannelCommand;
                    action.channel = data[index2 + 3];
                    action.level = data[index2 + 6];
                    index2 += 7;
                }
                else
                {
                    // Otherwise the first byte is the data count, and exactly that many bytes
                    // become the data list.
                    int count = data[index2++];
                    bytes.Clear();
                    for (int i = 0; i < count; i++)
                    {
                        bytes.Add(data[index2++]);
                    }
                    action.dataList = bytes.ToArray();
                }
            }

            // The caller continues reading the next action from just past this one's terminator.
            index = start;
            return action;
        }
    }
}
