/*
 * Represents one Dynalite command as an editable response action and converts it between three
 * forms: source-text parameters, an object whose fields appear in a property grid, and a byte
 * frame. Compile checks an already split parameter list, both its count for the chosen operation
 * and each value's range, and fills a new instance. ToSource writes the same values back in that
 * order. Encode builds the frame and Decode reads one back into a new instance. All four share the
 * private fields and the static command table, whose positions must follow the order of
 * DynaliteOperationType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Fields for every operation exist side by side. Encode and ToSource read only those that
    /// belong to the current DynaliteAction, and the rest keep their defaults or earlier values.
    /// </summary>
    [Serializable]
    public class ActionDynalite : ResponseAction
    {

        private String description = "";
        [SortedPropertyAttribute(100)]
        [SRDisplayName("Description"), SRDescription("_ResponseDescription"), SRCategory("DynaliteAction")]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Declaration order matters. Encode indexes the command table with the numeric value of
        /// the operation, and Decode casts a table position back to this enum, so adding or
        /// reordering members must be mirrored in that table.
        /// </summary>
        public enum DynaliteOperationType { LinearCA1Min, LinearCA1Sec, LinearCA100ms, LinearPreset, PanelDisable, PanelEnable, Panic,
                                   PresetOffset, ProgramCurrentPreset, RampDownCA, RampUpCA, RecallPreset, RecordCurrentPreset,
                                   ResetPreset, StopRampCA, UnPanic };
        private DynaliteOperationType operation = DynaliteOperationType.LinearCA100ms;
        /// <summary>
        /// The displayed-as list repeats the member names in the same order as the enum
        /// declaration.
        /// </summary>
        [SRDescription("_DynaliteAction"), SortedProperty(1)]
        [SRDisplayName("DynaliteAction"), SRCategory("DynaliteAction"), SRPropertyValueDisplayedAs("LinearCA1Min", "LinearCA1Sec", "LinearCA100ms", "LinearPreset", "PanelDisable", "PanelEnable", "Panic",
                                   "PresetOffset", "ProgramCurrentPreset", "RampDownCA", "RampUpCA", "RecallPreset", "RecordCurrentPreset",
                                   "ResetPreset", "StopRampCA", "UnPanic")]
        public DynaliteOperationType DynaliteAction
        {
            get { return operation; }
            set { operation = value; }
        }

        private byte area = 0;

        /// <summary>
        /// UCM number, 1 to 8 after Compile or Decode. UcmName maps it to and from a name in
        /// configuration.UCMs; configuration is not declared in this class.
        /// </summary>
        private byte ucmNumber;
        [SortedProperty(2),
        SRCategory("DynaliteAction"), SRDisplayName("UcmName"), SRDescription("_UcmName"),
        PropertyFeel("list")]
        public String UcmName
        {
            get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
            // The number found for the chosen name is cast to a byte.
            set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
        }

        [PropertyFeel("editupdown")]
        [SortedProperty(3),
        SRCategory("DynaliteAction"), SRDisplayName("Area"), SRDescription("_DynaliteArea"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
        public byte Area
        {
            get { return area; }
            set { area = value; }
        }

        /// <summary>
        /// Join defaults to 255 and is written as the last operand, at index 8, for every
        /// operation.
        /// </summary>
        private byte join = 255;
        [SortedProperty(4),
        SRCategory("DynaliteAction"), SRDisplayName("Join"), SRDescription("_DynaliteJoin"),
        PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
        public byte Join
        {
            get { return join; }
            set { join = value; }
        }

        /// <summary>
        /// Stored one-based (1 to 255, as the validator allows), while source text and the frame
        /// use channel minus one. A source channel of 0 is stored as 1 and encoded as byte 0.
        /// </summary>
        private byte channel = 1;
        [SortedProperty(5),
        SRCategory("DynaliteAction"), SRDisplayName("Channel"), SRDescription("_DynaliteChannel"),
        DynamicPropertyFilter("DynaliteAction", "LinearCA1Min,LinearCA1Sec,LinearCA100ms,RampDownCA,RampUpCA,StopRampCA"),
        PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)255)]
        public byte Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        private byte channelLevel = 1;
        [SortedProperty(6),
        SRCategory("DynaliteAction"), SRDisplayName("ChannelLevel"), SRDescription("_DynaliteChannelLevel"),
        PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)255),
        DynamicPropertyFilter("DynaliteAction", "LinearCA1Min,LinearCA1Sec,LinearCA100ms")]
        public byte ChannelLevel
        {
            get { return channelLevel; }
            set { channelLevel = value; }
        }

        private byte fadeTime = 0;
        [SortedProperty(7),
        SRCategory("DynaliteAction"), SRDisplayName("FadeTime"), SRDescription("_DynaliteFadeTime"),
        PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255),
        DynamicPropertyFilter("DynaliteAction", "LinearCA1Min,LinearCA1Sec,LinearCA100ms")]
        public byte FadeTime
        {
            get { return fadeTime; }
            set { fadeTime = value; }
        }

        /// <summary>
        /// Used only by RecallPreset, as a single byte. FadeShort below has the same display name,
        /// but their filter lists share no operation, so the operation decides which one is shown.
        /// </summary>
        private byte fadeByte = 0;
        [SortedProperty(8),
        SRCategory("DynaliteAction"), SRDisplayName("Fade"), SRDescription("_DynaliteFade"),
        PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255),
        DynamicPropertyFilter("DynaliteAction", "RecallPreset")]
        public byte FadeByte
        {
            get { return fadeByte; }
            set { fadeByte = value; }
        }

        /// <summary>
        /// Used by LinearPreset, Panic, ResetPreset and UnPanic. Encode splits it into a low and a
        /// high byte, at positions that depend on the operation.
        /// </summary>
        private short fadeShort = 0;
        [SortedProperty(9),
        SRCategory("DynaliteAction"), SRDisplayName("Fade"), SRDescription("_DynaliteFade"),
        PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (short)0, (short)32767),
        DynamicPropertyFilter("DynaliteAction", "LinearPreset,Panic,ResetPreset,UnPanic")]
        public short FadeShort
        {
            get { return fadeShort; }
            set { fadeShort = value; }
        }

        /// <summary>
        /// Encode sets the high bit of this value in the frame, and Decode clears it again.
        /// </summary>
        private byte offset = 1;
        [SortedProperty(10),
        SRCategory("DynaliteAction"), SRDisplayName("Offset"), SRDescription("_DynaliteOffset"),
        PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)255),
        DynamicPropertyFilter("DynaliteAction", "PresetOffset")]
        public byte Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// Stored one-based like channel: a source preset of 0 is stored as 1 and encoded as byte
        /// 0.
        /// </summary>
        private byte preset = 1;
        [SortedProperty(11),
        SRCategory("DynaliteAction"), SRDisplayName("Preset"), SRDescription("_DynalitePreset"),
        PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)255),
        DynamicPropertyFilter("DynaliteAction", "LinearPreset")]
        public byte Preset
        {
            get { return preset; }
            set { preset = value; }
        }

        private byte rampRate = 0;
        [SortedProperty(12),
        SRCategory("DynaliteAction"), SRDisplayName("RampRate"), SRDescription("_DynaliteRampRate"),
        PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255),
        DynamicPropertyFilter("DynaliteAction", "RampDownCA,RampUpCA")]
        public byte RampRate
        {
            get { return rampRate; }
            set { rampRate = value; }
        }

        /// <summary>
        /// Returns the same id whatever the operation is.
        /// </summary>
        public override string GetDescriptionId()
        {
            return "Dynalite";
        }

        /// <summary>
        /// Command byte per operation, indexed by the enum's numeric value, so LinearPreset uses
        /// command[3]. Decode searches this table linearly, so each byte must stay unique for the
        /// lookup to return the right operation.
        /// </summary>
        private static byte[] command = new byte[] { 0x73, 0x72, 0x71, 0x65, 0x15,  0x16, 0x17,  0x64,  0x08,  0x68,  0x69,  0x67, 0x66, 0x0F, 0x76, 0x18 };
        /// <summary>
        /// Written by Encode as the first byte of every frame.
        /// </summary>
        public static byte ActionCode = 0xC5;
        private static string template = "Dynalite {0} {1} +";
        /// <summary>
        /// Builds a new instance from parameters whose first item is the operation name, followed
        /// by UCM number, area and the operation's own values. line is used only in error messages.
        /// Every failure throws a plain Exception quoting line, so a caller never receives a
        /// half-filled instance.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionDynalite ad = new ActionDynalite();
            try
            {
                // Parsing ignores case, so "recallpreset" selects RecallPreset. An empty
                // parameters array also ends in the catch below, because the index access is
                // inside the try.
                ad.operation = (DynaliteOperationType)Enum.Parse(typeof(DynaliteOperationType), parameters[0], true);
            }
            catch
            {
                throw new Exception(String.Format("Invalid Dynalite action: {0}", line));
            }

            int correct;

            // Expected parameter count, including the operation name. LinearCA1Sec needs
            // operation, UCM, area, channel, level, fade time and join, which is 7; PanelEnable
            // needs only operation, UCM, area and join, which is 4.
            if (ad.operation == DynaliteOperationType.LinearCA100ms || ad.operation == DynaliteOperationType.LinearCA1Sec
                 || ad.operation == DynaliteOperationType.LinearCA1Min)
                correct = 7;
            else if (ad.operation == DynaliteOperationType.LinearPreset || ad.operation == DynaliteOperationType.RampDownCA
                || ad.operation == DynaliteOperationType.RampUpCA || ad.operation == DynaliteOperationType.StopRampCA)
                correct = 6;
            else if (ad.operation == DynaliteOperationType.RecallPreset || ad.operation == DynaliteOperationType.ResetPreset
                    || ad.operation == DynaliteOperationType.PresetOffset || ad.operation == DynaliteOperationType.Panic
                    || ad.operation == DynaliteOperationType.UnPanic)
                correct = 5;
            else correct = 4;

            // Checking the count before any indexed read keeps the accesses to parameters[3]
            // through parameters[6] below in range.
            if (parameters.Length != correct)
                throw new Exception(String.Format("Invalid syntax: {0}", line));

            int v;
            // v is reused for every field. Each check rejects text that is not an integer, and
            // values outside the field's range, before the cast to byte or short.
            if (!int.TryParse(parameters[1], out v) || v < 1 || v > 8)
                throw new Exception(String.Format("Invalid UCM number: {0}", line));
            ad.ucmNumber = (byte)v;

            if (!int.TryParse(parameters[2], out v) || v < 0 || v > 255)
                throw new Exception(String.Format("Invalid Area: {0}", line));
            ad.area = (byte)v;

            if (ad.operation == DynaliteOperationType.LinearCA100ms || ad.operation == DynaliteOperationType.LinearCA1Sec
                 || ad.operation == DynaliteOperationType.LinearCA1Min)
            {
                // Source channels run 0 to 254 and are stored plus one, which keeps the stored
                // value within 1 to 255 without wrapping.
                if (!int.TryParse(parameters[3], out v) || v < 0 || v > 254)
                    throw new Exception(String.Format("Invalid Channel: {0}", line));
                ad.channel = (byte)(v+1);

                if (!int.TryParse(parameters[4], out v) || v < 1 || v > 255)
                    throw new Exception(String.Format("Invalid Channel Level: {0}", line));
                ad.channelLevel = (byte)v;

                if (!int.TryParse(parameters[5], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Fade Time: {0}", line));
                ad.fadeTime = (byte)v;

                if (!int.TryParse(parameters[6], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Join: {0}", line));
                ad.join = (byte)v;
            }
            else if (ad.operation == DynaliteOperationType.LinearPreset)
            {
                // Same plus-one rule as channel: source presets 0 to 254 become stored 1 to 255.
                if (!int.TryParse(parameters[3], out v) || v < 0 || v > 254)
                    throw new Exception(String.Format("Invalid Preset: {0}", line));
                ad.preset = (byte)(v+1);

                // Fade is limited to 32767 so it fits the short field without going negative.
                if (!int.TryParse(parameters[4], out v) || v < 0 || v > 32767)
                    throw new Exception(String.Format("Invalid Fade: {0}", line));
                ad.fadeShort = (short)v;

                if (!int.TryParse(parameters[5], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Join: {0}", line));
                ad.join = (byte)v;
            }
            else if (ad.operation == DynaliteOperationType.PanelDisable || ad.operation == DynaliteOperationType.PanelEnable
                   || ad.operation == DynaliteOperationType.ProgramCurrentPreset || ad.operation == DynaliteOperationType.RecordCurrentPreset)
            {
                if (!int.TryParse(parameters[3], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Join: {0}", line));
                ad.join = (byte)v;
            }
            else if (ad.operation == DynaliteOperationType.Panic || ad.operation == DynaliteOperationType.ResetPreset || ad.operation == DynaliteOperationType.UnPanic)
            {
                if (!int.TryParse(parameters[3], out v) || v < 0 || v > 32767)
                    throw new Exception(String.Format("Invalid Fade: {0}", line));
                ad.fadeShort = (short)v;

                if (!int.TryParse(parameters[4], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Join: {0}", line));
                ad.join = (byte)v;
            }
            else if (ad.operation == DynaliteOperationType.RecallPreset)
            {
                if (!int.TryParse(parameters[3], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Fade: {0}", line));
                ad.fadeByte = (byte)v;

                if (!int.TryParse(parameters[4], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Join: {0}", line));
                ad.join = (byte)v;
            }

            else if (ad.operation == DynaliteOperationType.PresetOffset)
            {
                // Offset must be at least 1 here, matching its property validator, and is stored
                // unshifted.
                if (!int.TryParse(parameters[3], out v) || v < 1 || v > 255)
                    throw new Exception(String.Format("Invalid Offset: {0}", line));
                ad.offset = (byte)v;

                if (!int.TryParse(parameters[4], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Join: {0}", line));
                ad.join = (byte)v;
            }
            else if (ad.operation == DynaliteOperationType.RampDownCA || ad.operation == DynaliteOperationType.RampUpCA || ad.operation == DynaliteOperationType.StopRampCA)
            {
                // Ramp operations take the channel with the same zero-based input and plus-one
                // storage as the linear ones.
                if (!int.TryParse(parameters[3], out v) || v < 0 || v > 254)
                    throw new Exception(String.Format("Invalid Channel: {0}", line));
                ad.channel = (byte)(v + 1);

                if (!int.TryParse(parameters[4], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Ramp Rate: {0}", line));
                ad.rampRate = (byte)v;

                if (!int.TryParse(parameters[5], out v) || v < 0 || v > 255)
                    throw new Exception(String.Format("Invalid Join: {0}", line));
                ad.join = (byte)v;
            }

            return ad;
        }

        /// <summary>
        /// Produces the frame: action code, UCM byte, fixed 0x1C, area, then five
        /// operation-specific bytes, then a checksum. The command byte is always at index 5 and
        /// join at index 8. For example UCM 3 gives a second byte of 0x13.
        /// </summary>
        public override byte[] Encode()
        {

            List<byte> a = new List<byte>();

            a.Add(ActionCode);
            a.Add((byte)(ucmNumber + 0x10));
            a.Add(0x1C);
            a.Add(area);
            // Each of the sixteen enum members has a case, and every case adds exactly five bytes,
            // so the checksum loop below can read indexes 2 to 8.
            switch (operation)
            {
                case DynaliteOperationType.LinearCA1Min:
                case DynaliteOperationType.LinearCA1Sec:
                case DynaliteOperationType.LinearCA100ms:
                    // The stored one-based channel is sent zero-based.
                    a.Add((byte)(channel - 1));
                    a.Add(command[(int)operation]);
                    a.Add(channelLevel);
                    a.Add(fadeTime);
                    a.Add(join);
                    break;
                case DynaliteOperationType.LinearPreset:
                    a.Add((byte)(preset - 1));
                    a.Add(command[(int)operation]);
                    // Little-endian split of the fade: 1000 gives 232 (1000 % 256), then 3 (1000 /
                    // 256).
                    a.Add((byte)(fadeShort % 256));
                    a.Add((byte)(fadeShort / 256));
                    a.Add(join);
                    break;
                case DynaliteOperationType.PanelDisable:
                case DynaliteOperationType.PanelEnable:
                case DynaliteOperationType.ProgramCurrentPreset:
                case DynaliteOperationType.RecordCurrentPreset:
                    // These operations carry no operand besides join, so the other positions are
                    // written as zero.
                    a.Add(0x00);
                    a.Add(command[(int)operation]);
                    a.Add(0x00);
                    a.Add(0x00);
                    a.Add(join);
                    break;
                case DynaliteOperationType.Panic:
                case DynaliteOperationType.ResetPreset:
                case DynaliteOperationType.UnPanic:
                    // Here the fade's low byte comes before the command byte and the high byte
                    // after it, unlike LinearPreset. Decode reads the same positions, 4 and 6.
                    a.Add((byte)(fadeShort % 256));
                    a.Add(command[(int)operation]);
                    a.Add((byte)(fadeShort / 256));
                    a.Add(0x00);
                    a.Add(join);
                    break;
                case DynaliteOperationType.PresetOffset:
                    // Offsets up to 127 come back unchanged through Decode, which masks this bit
                    // off.
                    a.Add((byte)(offset | 0x80));
                    a.Add(command[(int)operation]);
                    a.Add(0x00);
                    a.Add(0x00);
                    a.Add(join);
                    break;
                case DynaliteOperationType.RampDownCA:
                case DynaliteOperationType.RampUpCA:
                case DynaliteOperationType.StopRampCA:
                    a.Add((byte)(channel - 1));
                    a.Add(command[(int)operation]);
                    a.Add(0x00);
                    a.Add(rampRate);
                    a.Add(join);
                    break;
                case DynaliteOperationType.RecallPreset:
                    a.Add(0x00);
                    a.Add(command[(int)operation]);
                    a.Add(0x00);
                    a.Add(fadeByte);
                    a.Add(join);
                    break;
            }

            // Sums the seven bytes from index 2 (the 0x1C byte) through index 8 (join). The action
            // code and UCM byte are left out.
            uint checkSum = 0;
            for (int i = 0; i < 7; ++i)
            {
                checkSum += (uint)a[i + 2];
            }
            // Negating the uint widens it to long, and the negative remainder wraps in the byte
            // cast. The result brings the seven bytes plus checksum to a multiple of 256: a sum of
            // 304 gives -304 % 256 = -48, cast to 208, and 304 + 208 = 512.
            a.Add((byte)((-checkSum) % 256));

            // Called only after the checksum is appended, so the checksum is computed over the
            // bytes as they were before this call.
            ActionUtil.ReplaceFFAndTerminate(a);

            return a.ToArray();
        }

        /// <summary>
        /// Writes the operation name, UCM, area and the operation's values in the same order
        /// Compile reads them. Channel and preset are printed minus one to undo the plus one
        /// Compile applied, while offset and the fades are printed as stored.
        /// </summary>
        public override String ToSource()
        {
            StringBuilder src = new StringBuilder();

            src.Append("Dynalite ");
            src.Append(operation.ToString());
            src.Append(" ");
            src.Append(ucmNumber.ToString());
            src.Append(" ");
            src.Append(area.ToString());
            src.Append(" ");
            
            switch (operation)
            {
                case DynaliteOperationType.LinearCA1Min:
                case DynaliteOperationType.LinearCA1Sec:
                case DynaliteOperationType.LinearCA100ms:
                    // A stored channel of 1 prints as 0, the value Compile accepts back.
                    src.Append((channel-1).ToString());
                    src.Append(" ");
                    src.Append(channelLevel.ToString());
                    src.Append(" ");
                    src.Append(fadeTime.ToString());
                    src.Append(" ");
                    src.Append(join.ToString());
                    break;
                case DynaliteOperationType.LinearPreset:
                    src.Append((preset - 1).ToString());
                    src.Append(" ");
                    src.Append(fadeShort.ToString());
                    src.Append(" ");
                    src.Append(join.ToString());
                    break;
                case DynaliteOperationType.PanelDisable:
                case DynaliteOperationType.PanelEnable:
                case DynaliteOperationType.ProgramCurrentPreset:
                case DynaliteOperationType.RecordCurrentPreset:
                    // Only join is written for these operations, matching the four-item count
                    // Compile expects.
                    src.Append(join.ToString());
                    break;
                case DynaliteOperationType.Panic:
                case DynaliteOperationType.ResetPreset:
                case DynaliteOperationType.UnPanic:
                    src.Append(fadeShort.ToString());
                    src.Append(" ");
                    src.Append(join.ToString());
                    break;
                case DynaliteOperationType.PresetOffset:
                    src.Append(offset.ToString());
                    src.Append(" ");
                    src.Append(join.ToString());
                    break;
                case DynaliteOperationType.RampDownCA:
                case DynaliteOperationType.RampUpCA:
                case DynaliteOperationType.StopRampCA:
                    src.Append((channel-1).ToString());
                    src.Append(" ");
                    src.Append(rampRate.ToString());
                    src.Append(" ");
                    src.Append(join.ToString());
                    break;
                case DynaliteOperationType.RecallPreset:
                    src.Append(fadeByte.ToString());
                    src.Append(" ");
                    src.Append(join.ToString());
                    break;
            }
            // Appended after the last operand for every operation.
            src.Append(DescriptionSuffix);
            return src.ToString();
        }

        /// <summary>
        /// Reads one frame starting at index in actionCodes and returns a new instance. On success
        /// index moves to where ActionUtil.Unescape left start. Any exception leaves index
        /// unchanged, because it is assigned only at the end.
        /// </summary>
        public static ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
        {
            int start = index;

            // All positions read below refer to this unescaped array, not to actionCodes.
            byte[] actions = ActionUtil.Unescape(actionCodes, index, ref start);

            if (actions.Length < 8)
                throw new Exception("Invalid Dynalite command");

            ActionDynalite ad = new ActionDynalite();

            // Reverses the 0x10 that Encode added: 0x13 gives UCM 3. Anything outside 1 to 8 is
            // rejected.
            int ucmNumber = (actions[1] - (byte)0x10);
            if (ucmNumber < 1 || ucmNumber > 8)
                throw new Exception(String.Format("Invalid UCM value: {0}", actions[1]));

            // Unlike Compile, decoding also requires the UCM to exist in the configuration and to
            // be of Dynalite type.
            UCM ucm = ConfigListItem.GetUcm(configuration.UCMs, ucmNumber);
            if (ucm == null || ucm.Type != UCM.UcmType.Dynalite)
                throw new Exception(String.Format("Not a Dynalite UCM: {0}", ucmNumber));
            ad.ucmNumber = (byte)ucmNumber;
            // The byte at index 2 must equal the fixed value that Encode writes there.
            if (actions[2] != 0x1C)
                throw new Exception("Invalid Dynalite command");

            ad.area = actions[3];

            // Join sits at index 8 for every operation, so it is read before the operation is
            // known.
            ad.join = actions[8];

            // Finds the operation by searching for the command byte at index 5. The matching table
            // position is cast to the enum, so 0x65 at position 3 becomes LinearPreset.
            bool found = false;
            for (int j = 0; j < command.Length; ++j)
            {
                if (actions[5] == command[j])
                {
                    ad.operation = (DynaliteOperationType)j;
                    found = true;
                    break;
                }
            }

            if (!found) throw new Exception("Invalid Dynalite command");

            // The panel, program and record operations have no case here: the join already read is
            // all they carry, and their other fields keep their initial values.
            switch (ad.operation)
            {
                case DynaliteOperationType.LinearCA1Min:
                case DynaliteOperationType.LinearCA1Sec:
                case DynaliteOperationType.LinearCA100ms:
                    // Wire channels are zero-based, so byte 0 becomes stored channel 1.
                    ad.channel = (byte)(actions[4] + 1);
                    ad.channelLevel = actions[6];
                    ad.fadeTime = actions[7];
                    break;
                case DynaliteOperationType.LinearPreset:
                    ad.preset = (byte)(actions[4] + 1);
                    // Rebuilds the short from the little-endian pair Encode wrote at indexes 6 and
                    // 7: bytes 232 and 3 give 3 * 256 + 232 = 1000.
                    ad.fadeShort = (short)((actions[7]*256) + actions[6]);
                    break;
                case DynaliteOperationType.Panic:
                case DynaliteOperationType.ResetPreset:
                case DynaliteOperationType.UnPanic:
                    // Low byte at index 4 and high byte at index 6, mirroring Encode's layout for
                    // these operations.
                    ad.fadeShort = (short)((actions[6] * 256) + actions[4]);
                    break;
                case DynaliteOperationType.PresetOffset:
                    // Clears the high bit that Encode set.
                    ad.offset = (byte)(actions[4] & 0x7F);
                    break;
                case DynaliteOperationType.RampDownCA:
                case DynaliteOperationType.RampUpCA:
                case DynaliteOperationType.StopRampCA:
                    ad.channel = (byte)(actions[4] + 1);
                    // The ramp rate is read from index 7, where Encode placed it after a zero
                    // byte.
                    ad.rampRate = actions[7];
                    break;
                case DynaliteOperationType.RecallPreset:
                    ad.fadeByte = actions[7];
                    break;
            }

            // Moves the caller's position past the bytes that Unescape consumed.
            index = start;

            return ad;
        }
    }
}
