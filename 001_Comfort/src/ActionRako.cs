/*
 * Represents a response action that sends a two-letter Rako command, with an optional decimal
 * argument, to a numbered UCM. It converts the action among four forms: script tokens parsed by
 * Compile, script text rebuilt by ToSource, a byte sequence built by Encode, and that sequence
 * read back by Decode. The operation chooses which one byte field carries the argument, and the
 * property grid shows only that field through the DynamicPropertyFilter attributes. Every path
 * treats Off and Store as the two operations with no argument.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;

using VisualHint.SmartPropertyGrid;
using System.Windows.Forms.Design;

namespace Comfort
{
    [Serializable]
    public class ActionRako : ResponseAction
    {
        /// <summary>
        /// Each value's position is its index into commands: Encode uses it to pick the letters and
        /// Decode uses it to map letters back. Reordering or inserting a value here without the
        /// same change in commands corrupts both directions.
        /// </summary>
        public enum RakoOperationType { Channel, House, Command, Off, Level, Room, Scene, Address, Store, Data };
        private string description = "";
        private RakoOperationType operation = RakoOperationType.Channel;
        /// <summary>
        /// UCM number from 1 to 8, the range Compile and Decode accept. Encode sends it offset by
        /// 0x10, and the UcmName property maps it to a name in configuration.UCMs.
        /// </summary>
        private byte ucmNumber;
        /// <summary>
        /// House and scene default to 1 because their validators and Compile both reject 0. The
        /// other argument fields start at 0, the bottom of their ranges.
        /// </summary>
        private byte houseNumber = 0x01;
        private byte roomNumber = 0x00;
        private byte channelNumber = 0x00;
        private byte sceneNumber = 0x01;
        private byte powerLevel = 0x00;
        private byte commandNumber = 0x00;
        private byte eepromAddress = 0x00;
        private byte eepromData = 0x00;

        /// <summary>
        /// Two ASCII letters per operation, in enum order, so Channel is CH and Data is DA.
        /// </summary>
        static string[] commands = {
        "CH", "HO", "CO", "OF", "LE", "RO", "SC", "AD", "ST", "DA"
        };
        /// <summary>
        /// Written as the first byte of every sequence Encode produces.
        /// </summary>
        public static byte ActionCode = 197;
        static string template = "Rako {0} {1} +";

        #region Serialized properties
        [SRDisplayName("Description")]
        [SRCategory("RakoAction")]
        [SRDescription("_ResponseDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [SRDescription("_RakoAction")]
        [SRCategory("RakoAction")]
        [SRDisplayName("RakoAction")]
        [SortedProperty(1)]
        [SRPropertyValueDisplayedAs("ChannelAddress", "HouseAddress", "IssueCommand", "LightsOff", "PowerLevel", "RoomAddress", "SceneNumber", "SetEepromAddress", "StorePowerLevel", "TransmitEepromData")]
        public RakoOperationType RakoAction
        {
            get { return operation; }
            set { operation = value; }
        }

        /// <summary>
        /// The grid edits the UCM by name. The getter maps the stored number to its name in
        /// configuration.UCMs, and the setter maps a chosen name back to its number, cast to a
        /// byte.
        /// </summary>
        [SortedProperty(2)]
        [SRCategory("RakoAction")]
        [SRDisplayName("UcmName")]
        [SRDescription("_UcmName")]
        [PropertyFeel("list")]
        public string UcmName
        {
            get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
            set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
        }

        /// <summary>
        /// Each argument property is shown only while RakoAction equals the named operation. Its
        /// validator range matches the check Compile applies to the same field, so a range change
        /// must be made in both places.
        /// </summary>
        [SRDisplayName("HouseNumber")]
        [SRCategory("RakoAction")]
        [SRDescription("_RakoHouseNumber")]
        [DynamicPropertyFilter("RakoAction", "House")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)0xff)]
        [SortedProperty(3)]
        public byte HouseNumber
        {
            get { return houseNumber; }
            set { houseNumber = value; }
        }

        [SortedProperty(4)]
        [SRCategory("RakoAction")]
        [SRDisplayName("RoomNumber")]
        [SRDescription("_RakoRoomNumber")]
        [DynamicPropertyFilter("RakoAction", "Room")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0xff)]
        public byte RoomNumber
        {
            get { return roomNumber; }
            set { roomNumber = value; }
        }

        [SRDescription("_RakoChannelNumber")]
        [SRCategory("RakoAction")]
        [SRDisplayName("ChannelNumber")]
        [SortedProperty(5)]
        [DynamicPropertyFilter("RakoAction", "Channel")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0x0f)]
        public byte ChannelNumber
        {
            get { return channelNumber; }
            set { channelNumber = value; }
        }

        [SortedProperty(6)]
        [SRCategory("RakoAction")]
        [SRDisplayName("SceneNumber")]
        [SRDescription("_RakoSceneNumber")]
        [DynamicPropertyFilter("RakoAction", "Scene")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)0x04)]
        public byte SceneNumber
        {
            get { return sceneNumber; }
            set { sceneNumber = value; }
        }

        [PropertyFeel("editupdown")]
        [SRCategory("RakoAction")]
        [SRDisplayName("PowerLevel")]
        [SRDescription("_RakoPowerLevel")]
        [DynamicPropertyFilter("RakoAction", "Level")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0xff)]
        [SortedProperty(7)]
        public byte PowerLevel
        {
            get { return powerLevel; }
            set { powerLevel = value; }
        }

        [SRCategory("RakoAction")]
        [SRDisplayName("CommandNumber")]
        [SRDescription("_RakoCommandNumber")]
        [DynamicPropertyFilter("RakoAction", "Command")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0x0f)]
        [SortedProperty(8)]
        public byte CommandNumber
        {
            get { return commandNumber; }
            set { commandNumber = value; }
        }

        [SRCategory("RakoAction")]
        [SRDisplayName("EepromAddress")]
        [SRDescription("_RakoEepromAddress")]
        [DynamicPropertyFilter("RakoAction", "Address")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0x7F)]
        [SortedProperty(9)]
        public byte EepromAddress
        {
            get { return eepromAddress; }
            set { eepromAddress = value; }
        }

        [SRCategory("RakoAction")]
        [SRDisplayName("EepromData")]
        [SRDescription("_RakoEepromData")]
        [DynamicPropertyFilter("RakoAction", "Data")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0xff)]
        [SortedProperty(9)]
        public byte EepromData
        {
            get { return eepromData; }
            set { eepromData = value; }
        }
        #endregion

        public override string GetDescriptionId()
        {
            return "Rako";
        }

        /// <summary>
        /// Builds an action from script tokens: parameters[0] names the operation as a
        /// case-insensitive enum name, parameters[1] gives the UCM and, except for Off and Store,
        /// parameters[2] gives the argument. Every failure, including an empty array that makes
        /// parameters[0] throw inside the try, surfaces as an Exception carrying the whole line.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionRako action = new ActionRako();
            try
            {
                action.operation = (RakoOperationType)Enum.Parse(typeof(RakoOperationType), parameters[0], true);
            }
            catch
            {
                throw new Exception(String.Format("Invalid Rako action: {0}", line));
            }
            // Off and Store need exactly two tokens and all other operations exactly three, so an
            // extra token is rejected rather than ignored.
            int parameterNumber = 3;
            if (action.operation == RakoOperationType.Off || action.operation == RakoOperationType.Store)
                parameterNumber = 2;
            if (parameters.Length != parameterNumber)
                throw new Exception(String.Format("Invalid syntax: {0}", line));
            int x;
            // The UCM must parse as an integer from 1 to 8, the same range Decode enforces after
            // removing the 0x10 offset.
            if (!int.TryParse(parameters[1], out x) || x < 1 || x > 8)
                throw new Exception(String.Format("Invalid UCM number: {0}", line));
            action.ucmNumber = (byte)x;

            // Only the field matching the operation is set, and the others keep their defaults.
            // Off and Store have no case here.
            switch (action.operation)
            {
                case RakoOperationType.House:
                    if (!int.TryParse(parameters[2], out x) || x < 1 || x > 0xff)
                        throw new Exception(String.Format("Invalid house number: {0}", line));
                    action.houseNumber = (byte)x;
                    break;
                case RakoOperationType.Room:
                    if (!int.TryParse(parameters[2], out x) || x < 0 || x > 0xff)
                        throw new Exception(String.Format("Invalid room number: {0}", line));
                    action.roomNumber = (byte)x;
                    break;
                case RakoOperationType.Channel:
                    if (!int.TryParse(parameters[2], out x) || x < 0 || x > 0xf)
                        throw new Exception(String.Format("Invalid channel number: {0}", line));
                    action.channelNumber = (byte)x;
                    break;
                case RakoOperationType.Scene:
                    if (!int.TryParse(parameters[2], out x) || x < 1 || x > 4)
                        throw new Exception(String.Format("Invalid scene number: {0}", line));
                    action.sceneNumber = (byte)x;
                    break;
                case RakoOperationType.Level:
                    if (!int.TryParse(parameters[2], out x) || x < 0 || x > 0xff)
                        throw new Exception(String.Format("Invalid power level: {0}", line));
                    action.powerLevel = (byte)x;
                    break;
                case RakoOperationType.Command:
                    if (!int.TryParse(parameters[2], out x) || x < 0 || x > 0x0f)
                        throw new Exception(String.Format("Invalid command number: {0}", line));
                    action.commandNumber = (byte)x;
                    break;
                case RakoOperationType.Address:
                    if (!int.TryParse(parameters[2], out x) || x < 0 || x > 127)
                        throw new Exception(String.Format("Invalid EEPROM address: {0}", line));
                    action.eepromAddress = (byte)x;
                    break;
                case RakoOperationType.Data:
                    if (!int.TryParse(parameters[2], out x) || x < 0 || x > 0xff)
                        throw new Exception(String.Format("Invalid EEPROM data: {0}", line));
                    action.eepromData = (byte)x;
                    break;
            }
            return action;
        }

        /// <summary>
        /// Builds the byte sequence: ActionCode, then UCM plus 0x10, then the two command letters,
        /// then for argument-taking operations a colon and the argument in decimal ASCII digits,
        /// and finally carriage return 13. Level 200 on UCM 2 gives 197, 0x12, 'L', 'E', ':', '2',
        /// '0', '0', 13 before ActionUtil.ReplaceFFAndTerminate processes the list. Off on UCM 2
        /// gives 197, 0x12, 'O', 'F', 13.
        /// </summary>
        public override byte[] Encode()
        {
            List<byte> list = new List<byte>();
            list.Add(ActionCode);
            list.Add((byte)(ucmNumber + 0x10));

            string s;
            char c;
            s = commands[(int)operation];
            for (int i = 0; i < s.Length; i++)
            {
                c = s[i];
                list.Add((byte)c);
            }
            if (operation != RakoOperationType.Off && operation != RakoOperationType.Store)
            {
                // The colon separates the letters from the number, and Decode requires byte 58 at
                // exactly this position for every operation except Off and Store.
                list.Add((byte)':');
                s = "";
                switch (operation)
                {
                    case RakoOperationType.House:
                        s = String.Format("{0}", houseNumber);
                        break;
                    case RakoOperationType.Room:
                        s = String.Format("{0}", roomNumber);
                        break;
                    case RakoOperationType.Channel:
                        s = String.Format("{0}", channelNumber);
                        break;
                    case RakoOperationType.Scene:
                        s = String.Format("{0}", sceneNumber);
                        break;
                    case RakoOperationType.Level:
                        s = String.Format("{0}", powerLevel);
                        break;
                    case RakoOperationType.Command:
                        s = String.Format("{0}", commandNumber);
                        break;
                    case RakoOperationType.Address:
                        s = String.Format("{0}", eepromAddress);
                        break;
                    case RakoOperationType.Data:
                        s = String.Format("{0}", eepromData);
                        break;
                }
                for (int i = 0; i < s.Length; i++)
                {
                    c = s[i];
                    list.Add((byte)c);
                }
            }
            // Carriage return ends the command, and Decode collects digits up to this byte, so it
            // must follow the last digit.
            list.Add((byte)13);

            ActionUtil.ReplaceFFAndTerminate(list);

            return list.ToArray();
        }

        /// <summary>
        /// Rebuilds the script text in the token order Compile reads: operation name, UCM number
        /// and, except for Off and Store, the argument in decimal. For Level 200 on UCM 2, the text
        /// before DescriptionSuffix is "Rako Level 2 200". The enum name from operation.ToString()
        /// is what Enum.Parse in Compile accepts.
        /// </summary>
        public override string ToSource()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Rako ");
            sb.Append(operation.ToString());
            sb.Append(" ");
            sb.Append(ucmNumber.ToString());
            if (operation != RakoOperationType.Off && operation != RakoOperationType.Store)
            {
                sb.Append(" ");
                switch (operation)
                {
                    case RakoOperationType.House:
                        sb.Append(houseNumber.ToString());
                        break;
                    case RakoOperationType.Room:
                        sb.Append(roomNumber.ToString());
                        break;
                    case RakoOperationType.Channel:
                        sb.Append(channelNumber.ToString());
                        break;
                    case RakoOperationType.Scene:
                        sb.Append(sceneNumber.ToString());
                        break;
                    case RakoOperationType.Level:
                        sb.Append(powerLevel.ToString());
                        break;
                    case RakoOperationType.Command:
                        sb.Append(commandNumber.ToString());
                        break;
                    case RakoOperationType.Address:
                        sb.Append(eepromAddress.ToString());
                        break;
                    case RakoOperationType.Data:
                        sb.Append(eepromData.ToString());
                        break;
                }
            }

            sb.Append(DescriptionSuffix);

            return sb.ToString();
        }

        /// <summary>
        /// Reads one action from an encoded sequence. ActionUtil.Unescape yields the bytes starting
        /// at index and sets resetIndex, which becomes the caller's index on success so reading
        /// continues after this action. Byte 1 is the UCM plus 0x10, bytes 2 and 3 are the letters,
        /// byte 4 is 13 or a colon, and decimal digits follow up to 13. If an exception is thrown,
        /// index is left unchanged.
        /// </summary>
        static public ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
        {
            int resetIndex = index;
            byte[] unescaped = ActionUtil.Unescape(actionCodes, index, ref resetIndex);
            ActionRako action = new ActionRako();

            // Rako command
            int ucmNumber = unescaped[1] - 0x10;
            if (ucmNumber < 1 || ucmNumber > 8)
                throw new Exception(String.Format("Invalid UCM value: {0}", unescaped[1]));
            UCM ucm = ConfigListItem.GetUcm(configuration.UCMs, ucmNumber);
            // Unlike Compile, Decode checks the configuration: the UCM must exist there and be of
            // Rako type, or the sequence is rejected.
            if (ucm == null || ucm.Type != UCM.UcmType.Rako)
                throw new Exception(String.Format("Not a Rako UCM: {0}", ucmNumber));
            action.ucmNumber = (byte)ucmNumber;

            StringBuilder command = new StringBuilder();
            command.Append((Char)unescaped[2]);
            command.Append((Char)unescaped[3]);
            // Compares the two letters against commands. A pair with no match leaves operation at
            // the constructor default, Channel.
            for (int i = 0; i < commands.Length; i++)
            {
                if (command.ToString() == commands[i])
                {
                    action.operation = (RakoOperationType)i;
                    break;
                }
            }
            StringBuilder sb = new StringBuilder();
            if (action.operation == RakoOperationType.Off || action.operation == RakoOperationType.Store)
            {
                // Off and Store must end directly at byte 4 with carriage return. Every other
                // operation needs the colon (58) there before its digits.
                if (unescaped[4] != 13)
                    throw new Exception("Invalid Rako command");
            }
            else
            {
                if (unescaped[4] != 58)
                    throw new Exception("Invalid Rako command");
                sb.Length = 0;
                int i = 5;
                while (unescaped[i] != 13)
                {
                    sb.Append((Char)unescaped[i++]);
                }
                // int.Parse throws if no digits come before the carriage return. The result is
                // cast to byte with no range check, so 300 would be stored as 44.
                int n = int.Parse(sb.ToString());
                switch (action.operation)
                {
                    case RakoOperationType.House:
                        action.houseNumber = (byte)n;
                        break;
                    case RakoOperationType.Room:
                        action.roomNumber = (byte)n;
                        break;
                    case RakoOperationType.Channel:
                        action.channelNumber = (byte)n;
                        break;
                    case RakoOperationType.Scene:
                        action.sceneNumber = (byte)n;
                        break;
                    case RakoOperationType.Level:
                        action.powerLevel = (byte)n;
                        break;
                    case RakoOperationType.Command:
                        action.commandNumber = (byte)n;
                        break;
                    case RakoOperationType.Address:
                        action.eepromAddress = (byte)n;
                        break;
                    case RakoOperationType.Data:
                        action.eepromData = (byte)n;
                        break;
                }
            }
            index = resetIndex;
            return action;
        }
    }
}
