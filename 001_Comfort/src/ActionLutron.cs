/*
 * Represents one Lutron lighting command as a response action and converts it among three forms: a
 * text line already split into parameters and parsed by Compile, the byte sequence built by Encode
 * and read back by Decode, and the text line written by ToSource. All four paths share the same
 * fields. The commands table, indexed by the Operation value, ties each operation to the letters
 * that begin its encoded body. Which fields matter depends on the operation: scenes and locks use
 * the control-unit bit set, raise and lower use one control unit plus a zone bit set, and preset
 * scenes and zone intensities use a control unit, a fade time and eight intensities. The public
 * properties expose these fields to a property grid, whose filter attributes show only those that
 * apply to the chosen operation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Comfort
{
    /// <summary>
    /// This class defines a Lutron action.
    /// </summary>
	[Serializable()]
    public class ActionLutron : ResponseAction
    {
        /// <summary>
        /// Free text shown in the response action list; Compile, Encode, Decode and ToSource in
        /// this class neither set nor read it.
        /// </summary>
        private string description = "";
        /// <summary>
        /// Chosen operation. Its integer value indexes the commands table in Encode and selects the
        /// branch in every conversion method. It stays at PresetScene, the first enum member, until
        /// Compile, Decode or the grid sets it.
        /// </summary>
        private Operation operation;
        /// <summary>
        /// Scene character for the Scene operation, stored as given; Encode writes it as one byte,
        /// and Decode accepts only '0' to '9' or 'A' to 'G'.
        /// </summary>
        private char scene = '0';
        /// <summary>
        /// Sign for SceneLock and ZoneLock: Add writes '+', Remove writes '-', and RemoveAll writes
        /// neither a sign nor any units.
        /// </summary>
        private AddRemoveAction addRemove = AddRemoveAction.Add;
        /// <summary>
        /// Bit set of control units for Scene and the lock operations, with unit n at bit n-1;
        /// Compile and Decode clear it to zero before OR-ing in each listed unit.
        /// </summary>
        private Units controlUnits = Units.Unit1;
        /// <summary>
        /// UCM number, 1 to 8 as checked by Compile and Decode, or 0 when a lock line gives no UCM;
        /// Encode adds 0x10 to it, so UCM 3 becomes byte 0x13.
        /// </summary>
        private byte ucmNumber;
        /// <summary>
        /// Single control unit from 1 to 8 for raise, lower, preset scene and zone intensities;
        /// Encode writes it as one ASCII digit.
        /// </summary>
        private byte controlUnit = 1;
        /// <summary>
        /// Bit set of zones for ZoneRaise and ZoneLower, with zone n at bit n-1.
        /// </summary>
        private Zones zoneNumbers = Zones.Zone1;
        /// <summary>
        /// Preset scene number from 0 to 16; Encode writes it in hex and ToSource in decimal.
        /// </summary>
        private byte sceneNumber = 0;
        /// <summary>
        /// Fade time, read together with fadeTimeUnits. A raw value below 60 is seconds and is kept
        /// as is. A raw value of 60 or more is stored minus 59 with Minutes, so raw 90 becomes 31
        /// Minutes and is written back as 31 + 59 = 90.
        /// </summary>
        private byte fadeTime = 0;
        private TimeUnits fadeTimeUnits = TimeUnits.Seconds;
        /// <summary>
        /// Eight intensities, one per zone, where -1 means no change; zone 1 starts at 0 and the
        /// rest at -1. Encode and ToSource drop trailing -1 entries, and Decode refills them with
        /// -1.
        /// </summary>
        private int[] zoneIntensities = new int[] { 0, -1, -1, -1, -1, -1, -1, -1 };

        /// <summary>
        /// First byte of every encoded Lutron action, written by Encode; Decode skips it by
        /// starting at index 1.
        /// </summary>
        public static byte ActionCode = 0xC5;

        /// <summary>
        /// Constructs a Lutron action.
        /// </summary>
        public ActionLutron()
            : base()
        {
        }

        /// <summary>
        /// Description that appears in the response action list.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Description")]
        [SRDescription("_ResponseDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Operation of the Lutron command.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("LutronAction")]
        [SRDescription("_LutronAction")]
        [SRPropertyValueDisplayedAsAttribute(
            new string[] { "ProgramPresetScene", "SceneLock", "SelectScene", "SetIntensities", "ZoneLock", "ZoneLower", "ZoneLowerStop", "ZoneRaise", "ZoneRaiseStop"})]
		[SortedProperty(1)]
		public Operation LutronAction
        {
            // The DynamicPropertyFilter attributes on the other properties test this property's
            // value, so setting it decides which of them the grid shows.
            get { return operation; }
            set { operation = value;}
        }

        /// <summary>
        /// Name of the UCM that receives the Lutron command.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("UcmName")]
        [SRDescription("_UcmName")]
        [PropertyFeel("list")]
		[SortedProperty(2)]
		public string UcmName
        {
            // Converts between the stored UCM number and its name through configuration.UCMs. The
            // grid edits the name, but the setter keeps only the number that the name maps to.
            get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
            set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
        }

        /// <summary>
        /// Scene (A-G).
        /// </summary>
        [PropertyFeel("list")]
        [SRCategory("LutronAction")]
        [SRDisplayName("Scene")]
        [SRDescription("_LutronScene")]
        [DynamicPropertyFilter("LutronAction", "Scene")]
		[SortedProperty(3)]
		public char LutronScene
        {
            // Any character is accepted here; only Decode checks the scene range.
            get { return scene; }
            set { scene = value; }
        }

        /// <summary>
        /// Grid-only flag, left out of XML and hidden from the grid, which the ControlUnits filter
        /// compares with "True".
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public bool DisplayControlUnits
        {
            get
            {
                // True for Scene, and for the two lock operations unless RemoveAll is chosen,
                // because RemoveAll writes no unit list.
                return operation == Operation.Scene ||
                    ((operation == Operation.SceneLock || operation == Operation.ZoneLock) && addRemove != AddRemoveAction.RemoveAll);
            }
        }

        /// <summary>
        /// Specifies whether to send a + or - to the Lutron.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("AddOrRemove")]
        [SRDescription("_LutronAddOrRemove")]
        [DynamicPropertyFilter("LutronAction", "SceneLock,ZoneLock")]
		[SortedProperty(4)]
		public AddRemoveAction AddRemove
        {
            // Shown only for the lock operations; choosing RemoveAll also hides ControlUnits
            // through DisplayControlUnits.
            get
            {
                return addRemove;
            }

            set
            {
                addRemove = value;
            }
        }

        /// <summary>
        /// Control units to control.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("ControlUnits")]
        [SRDescription("_LutronControlUnits")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [PropertyFeel("checkbox")]
        [PropertyValidator(typeof(PropertyValidatorNoCheckInvalid))]
        [DynamicPropertyFilter("DisplayControlUnits", "True")]
		[SortedProperty(5)]
		public Units ControlUnits
        {
            // Edited as one checkbox per Units flag, so the value may hold any combination of the
            // eight bits.
            get
            {
                return controlUnits;
            }

            set
            {
                controlUnits = value;
            }
        }

        /// <summary>
        /// Control unit to control.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("ControlUnit")]
        [SRDescription("_LutronControlUnit")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)8)]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneLower,ZoneRaise,ZoneIntensities")]
		[SortedProperty(6)]
		public byte ControlUnit
        {
            // The grid limits this to 1 through 8, the same range Compile and Decode enforce,
            // because Encode writes it as a single digit character.
            get
            {
                return controlUnit;
            }

            set
            {
                controlUnit = value;
            }
        }

        /// <summary>
        /// Which zone(s) to control.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Zones")]
        [SRDescription("_LutronZones")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [PropertyFeel("checkbox")]
        [PropertyValidator(typeof(PropertyValidatorNoCheckInvalid))]
        [DynamicPropertyFilter("LutronAction", "ZoneRaise,ZoneLower")]
		[SortedProperty(7)]
		public Zones ZoneNumbers
        {
            // Same bit layout as ControlUnits; Encode writes one digit per set bit, lowest zone
            // first.
            get
            {
                return zoneNumbers;
            }

            set
            {
                zoneNumbers = value;
            }
        }

        /// <summary>
        /// Scene number (0-16) to select.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("SceneNumber")]
        [SRDescription("_LutronSceneNumber")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)16)]
        [DynamicPropertyFilter("LutronAction", "PresetScene")]
		[SortedProperty(8)]
		public byte SceneNumber
        {
            // The grid range of 0 to 16 matches the check in Compile.
            get
            {
                return sceneNumber;
            }

            set
            {
                sceneNumber = value;
            }
        }

        /// <summary>
        /// Fade-time.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("FadeTime")]
        [SRDescription("_LutronFadeTime")]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)59)]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(9)]
		public byte FadeTime
        {
            // Holds the count in FadeTimeUnits, not the raw encoded value; the grid allows 0 to
            // 59.
            get
            {
                return fadeTime;
            }

            set
            {
                fadeTime = value;
            }
        }

        /// <summary>
        /// Units for the fade-time.
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("FadeTimeUnits")]
        [SRDescription("_LutronFadeTimeUnits")]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(10)]
		public TimeUnits FadeTimeUnits
        {
            // Minutes makes Encode and ToSource add 59 to FadeTime to rebuild the raw value.
            get
            {
                return fadeTimeUnits;
            }

            set
            {
                fadeTimeUnits = value;
            }
        }

        /// <summary>
        /// Intensity for zone1 (default is zero).
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Zone1Intensity")]
        [SRDescription("_LutronZoneIntensity")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(11)]
		public string Zone1Intensity
        {
            get
            {
                // The grid shows and edits intensities in decimal, with "*" for no change, while
                // the source text and encoded bytes carry them in hex. Each ZoneNIntensity
                // property maps to one slot of zoneIntensities.
                return IntensityToString(zoneIntensities[0]);
            }

            set
            {
                // An entry that is neither "*" nor a decimal integer makes IntensityToInt throw,
                // and the slot keeps its old value.
                zoneIntensities[0] = IntensityToInt(value);
            }
        }

        /// <summary>
        /// Intensity for zone2 (default is nochange).
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Zone2Intensity")]
        [SRDescription("_LutronZoneIntensity")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(12)]
		public string Zone2Intensity
        {
            get
            {
                // This slot starts at -1, so a new action shows "*" here.
                return IntensityToString(zoneIntensities[1]);
            }

            set
            {
                zoneIntensities[1] = IntensityToInt(value);
            }
        }

        /// <summary>
        /// Intensity for zone3 (default is nochange).
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Zone3Intensity")]
        [SRDescription("_LutronZoneIntensity")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(13)]
		public string Zone3Intensity
        {
            get
            {
                return IntensityToString(zoneIntensities[2]);
            }

            set
            {
                zoneIntensities[2] = IntensityToInt(value);
            }
        }

        /// <summary>
        /// Intensity for zone4 (default is nochange).
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Zone4Intensity")]
        [SRDescription("_LutronZoneIntensity")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(14)]
		public string Zone4Intensity
        {
            get
            {
                return IntensityToString(zoneIntensities[3]);
            }

            set
            {
                zoneIntensities[3] = IntensityToInt(value);
            }
        }

        /// <summary>
        /// Intensity for zone5 (default is nochange).
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Zone5Intensity")]
        [SRDescription("_LutronZoneIntensity")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(15)]
		public string Zone5Intensity
        {
            get
            {
                return IntensityToString(zoneIntensities[4]);
            }

            set
            {
                zoneIntensities[4] = IntensityToInt(value);
            }
        }

        /// <summary>
        /// Intensity for zone6 (default is nochange).
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Zone6Intensity")]
        [SRDescription("_LutronZoneIntensity")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(16)]
		public string Zone6Intensity
        {
            get
            {
                return IntensityToString(zoneIntensities[5]);
            }

            set
            {
                zoneIntensities[5] = IntensityToInt(value);
            }
        }

        /// <summary>
        /// Intensity for zone7 (default is nochange).
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Zone7Intensity")]
        [SRDescription("_LutronZoneIntensity")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(17)]
		public string Zone7Intensity
        {
            get
            {
                return IntensityToString(zoneIntensities[6]);
            }

            set
            {
                zoneIntensities[6] = IntensityToInt(value);
            }
        }

        /// <summary>
        /// Intensity for zone8 (default is nochange).
        /// </summary>
        [SRCategory("LutronAction")]
        [SRDisplayName("Zone8Intensity")]
        [SRDescription("_LutronZoneIntensity")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("LutronAction", "PresetScene,ZoneIntensities")]
		[SortedProperty(18)]
		public string Zone8Intensity
        {
            get
            {
                return IntensityToString(zoneIntensities[7]);
            }

            set
            {
                zoneIntensities[7] = IntensityToInt(value);
            }
        }

        /// <summary>
        /// The identifier used in resource tables.
        /// </summary>
        /// <returns>
        /// The identifier.
        /// </returns>
        public override string GetDescriptionId()
        {
            // Fixed key used to look up this action's texts in resource tables.
            return "Lutron";
        }

        /// <summary>
        /// Member order matters, because Encode indexes commands by the integer value; reordering
        /// or inserting members needs the same change in the commands table. ToSource writes the
        /// member name, and Compile parses it back without regard to case.
        /// </summary>
        public enum Operation
        {
            PresetScene,
            SceneLock,
            Scene,
            ZoneIntensities,
            ZoneLock,
            ZoneLower,
            ZoneLowerStop,
            ZoneRaise,
            ZoneRaiseStop
        }

        /// <summary>
        /// One bit per control unit, with unit n at 1 &lt;&lt; (n - 1); the conversion methods
        /// build and read values with that shift rather than by member name.
        /// </summary>
        [Flags]
        public enum Units
        {
            Unit1 = 0x1,
            Unit2 = 0x2,
            Unit3 = 0x4,
            Unit4 = 0x8,
            Unit5 = 0x10,
            Unit6 = 0x20,
            Unit7 = 0x40,
            Unit8 = 0x80,
        }

        /// <summary>
        /// Same layout as Units, with one bit per zone.
        /// </summary>
        [Flags]
        public enum Zones
        {
            Zone1 = 0x1,
            Zone2 = 0x2,
            Zone3 = 0x4,
            Zone4 = 0x8,
            Zone5 = 0x10,
            Zone6 = 0x20,
            Zone7 = 0x40,
            Zone8 = 0x80
        }

        /// <summary>
        /// Selects how FadeTime is read; in the raw form, Minutes values carry an offset of 59.
        /// </summary>
        public enum TimeUnits
        {
            Seconds,
            Minutes
        }

        /// <summary>
        /// RemoveAll is the lock form with no sign and no unit list; Compile picks it when a lock
        /// line has at most the operation and the UCM.
        /// </summary>
        public enum AddRemoveAction
        {
            Add,
            Remove,
            RemoveAll
        }

        /// <summary>
        /// Command letters for each Operation, in enum order: PresetScene "pps", SceneLock "SL",
        /// Scene "A", ZoneIntensities "szi", ZoneLock "ZL", ZoneLower "D", ZoneLowerStop "E",
        /// ZoneRaise "B" and ZoneRaiseStop "C". Decode recognises the same letters by their first
        /// character.
        /// </summary>
        private static string[] commands = new string[] { "pps", "SL", "A", "szi", "ZL", "D", "E", "B", "C"};
		private static string template = "Lutron {0} {1} +";

        /// <summary>
        /// Creates a Lutron action given its textual representation.
        /// </summary>
        /// <param name="line">The complete Lutron command (used for diagnostic).</param>
        /// <param name="parameters">The parameters of the Lutron commmand.</param>
        /// <param name="configuration">The current configuration.</param>
        /// <returns>The new Lutron action.</returns>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            // Expects parameters[0] to be the operation name and parameters[1] the UCM number,
            // followed by fields that depend on the operation. Each syntax or range failure throws
            // an Exception whose message carries the whole line.
            ActionLutron action = new ActionLutron();

            // Operation
            try
            {
                // Case-insensitive, so "presetscene" parses. An unknown name, or an empty
                // parameters array, ends in the catch below.
                action.operation = (Operation)Enum.Parse(typeof(Operation), parameters[0], true);
            }
            catch
            {
                // The message carries the full line, and the exception raised by Enum.Parse is
                // dropped.
                throw new Exception(string.Format("Invalid Lutron action: {0}", line));
            }

            int minSize;
            // Minimum token counts, including the operation itself. The stop operations need only
            // the UCM (2). PresetScene needs the unit, scene, fade and one intensity (6), and
            // ZoneIntensities the same without the scene (5). The rest need their third field plus
            // one unit or zone (4).
            if (action.operation == Operation.ZoneLowerStop || action.operation == Operation.ZoneRaiseStop)
                minSize = 2;
            else if (action.operation == Operation.PresetScene)
                minSize = 6;
            else if (action.operation == Operation.ZoneIntensities)
                minSize = 5;
            else
                minSize = 4;

            // The exception below means a lock line of three tokens, a sign with no units, still
            // fails here.
            if (parameters.Length < minSize)
            {
                // A lock operation with no sign and no units is still accepted and becomes
                // RemoveAll.
                if ((action.operation == Operation.SceneLock || action.operation == Operation.ZoneLock) && parameters.Length <= 2)
                {
                    // Backward compatible
                }
                else
                {
                    throw new Exception(string.Format("Invalid syntax: {0}", line));
                }
            }


            // UCM
            int number = 0;
            // When only the operation is given, the parse is skipped and number stays 0, so
            // ucmNumber becomes 0; otherwise the UCM must be 1 to 8. The same number variable is
            // reused by the later parses.
            if (parameters.Length > 1 && (!int.TryParse(parameters[1], out number) || number < 1 || number > 8))
                throw new Exception(string.Format("Invalid UCM number: {0}", line));
            action.ucmNumber = (byte)number;

            int i;
            // The stop operations have no case here and keep only the operation and the UCM.
            switch (action.operation)
            {
                case Operation.Scene:
                    // Only the first character of the third token is kept, so "Bx" gives scene
                    // 'B'; no range check is made here.
                    action.scene = parameters[2][0];
                    // Cleared because the field starts at Unit1; without this, unit 1 would be set
                    // even when it is not listed.
                    action.controlUnits = 0;
					// Start at 3, so that there's no error when there are no parameters.
					for (i = 3; i < parameters.Length; i++)
                    {
                        if (!int.TryParse(parameters[i], out number) || number < 1 || number > 8)
                            throw new Exception(string.Format("Invalid Control Unit: {0}", line));

                        // The unit bits start from zero and OR each listed unit into them. For
                        // example, units "3 5" give 0x4|0x10 = 0x14.
                        action.controlUnits = (ActionLutron.Units) action.controlUnits |(ActionLutron.Units)(1<<(number-1));
                    }
                    break;
                case Operation.SceneLock:
                case Operation.ZoneLock:
                    // This branch handles the RemoveAll lock form that was let through by the
                    // length check above.
                    if (parameters.Length <= 2)
                    {
                        action.addRemove = AddRemoveAction.RemoveAll;
                    }
                    else
                    {
                        // Only the first character of the sign token counts, and anything other
                        // than '+' or '-' is rejected.
                        if (parameters[2][0] == '-')
                            action.addRemove = AddRemoveAction.Remove;
                        else if (parameters[2][0] == '+')
                            action.addRemove = AddRemoveAction.Add;
                        else
                            throw new Exception(string.Format("Invalid syntax: {0}", line));
                        // Cleared for the same reason as in the Scene case, since the field starts
                        // at Unit1.
                        action.controlUnits = 0;

						// Start at 3, so that there's no error when there are no parameters.
						for (i = 3; i < parameters.Length; i++)
                        {
                            if (!int.TryParse(parameters[i], out number) || number < 1 || number > 8)
                                throw new Exception(string.Format("Invalid Control Unit: {0}", line));

                            action.controlUnits = (ActionLutron.Units)action.controlUnits | (ActionLutron.Units)(1 << (number - 1));
                        }

                    }
                    break;
                case Operation.ZoneLower:
                case Operation.ZoneRaise:
                    // Cleared so that zone 1, the field's starting value, is set only when it is
                    // listed.
                    action.zoneNumbers = 0;
                    // The third token is the single control unit, and the zones follow it.
                    if (!int.TryParse(parameters[2], out number) || number < 1 || number > 8)
                        throw new Exception(string.Format("Invalid Control unit: {0}", line));
                    action.controlUnit = (byte)number;

					// Start at 3, so that there's no error when there are no parameters.
					for (i = 3; i < parameters.Length; i++)
                    {
                        if (!int.TryParse(parameters[i], out number) || number < 1 || number > 8)
                            throw new Exception(string.Format("Invalid Zone Number: {0}", line));

                        // The zone bits start from zero and OR each listed zone into them. For
                        // example, zones "2 4" give 0x2|0x8 = 0x0A.
                        action.zoneNumbers = (ActionLutron.Zones)action.zoneNumbers | (ActionLutron.Zones)(1 << (number - 1));
                    }
                    break;
                case Operation.PresetScene:
                case Operation.ZoneIntensities:
                    if (!int.TryParse(parameters[2], out number) || number < 1 || number > 8)
                        throw new Exception(string.Format("Invalid Control unit: {0}", line));
                    action.controlUnit = (byte)number;

                    // curParameter walks the remaining fixed fields, so the optional scene number
                    // shifts the fade time and the intensities along by one position.
                    int curParameter = 3;

                    if (action.operation == Operation.PresetScene)
                    {
                        // The scene number is read in decimal here, although Encode writes it in
                        // hex.
                        if (!int.TryParse(parameters[curParameter++], out number) || number < 0 || number > 16)
                            throw new Exception(string.Format("Invalid Scene Number: {0}", line));
                        action.sceneNumber = (byte)number;
                    }

                    // In the text, the fade time is a decimal number from 0 to 120.
                    if (!int.TryParse(parameters[curParameter++], out number) || number < 0 || number > 120)
                        throw new Exception(string.Format("Invalid Fade Time: {0}", line));

                    // Values from 60 up are minutes plus 59, so 60 becomes 1 minute and 120
                    // becomes 61 minutes; values below 60 are seconds.
                    if (number < 60)
                    {
                        action.fadeTime = (byte)number;
                        action.fadeTimeUnits = TimeUnits.Seconds;
                    }
                    else
                    {
                        action.fadeTime = (byte)(number - 59);
                        action.fadeTimeUnits = TimeUnits.Minutes;
                    }

                    // j counts zone slots from zone 1, and zones with no token keep their defaults
                    // (0 for zone 1, -1 for the rest). Each token is "*" for no change or a hex
                    // value, so "FF" gives 255.
                    int j = 0;
                    for (i = curParameter; i < parameters.Length; i++, j++)
                    {
                        if (parameters[i] == "*")
                            action.zoneIntensities[j] = -1;
                        else
                            action.zoneIntensities[j] = int.Parse(parameters[i], System.Globalization.NumberStyles.HexNumber);
                    }
                    break;
            }

			return action;
        }

        /// <summary>
        /// Encodes the action into the binary format used by the Comfort programmer.
        /// </summary>
        /// <returns>The encoded Lutron action.</returns>
        public override byte[] Encode()
        {
            // Layout: ActionCode, UCM + 0x10, ':', the command letters, then the operation's
            // fields as ASCII. For example, Scene 'B' on UCM 2 with units 1 and 3 gives 0xC5,
            // 0x12, ':', 'A', 'B', '1', '3'.
            List<byte> code = new List<byte>();

            code.Add(ActionCode);

            code.Add((byte)(ucmNumber + 0x10));
            code.Add((byte)':');

            // The letters come from commands by operation number, which is why the enum and the
            // table must stay in the same order.
            foreach (char c in commands[(int)operation])
                code.Add((byte)c);

            switch (operation)
            {
                case Operation.Scene:
                    code.Add((byte)scene);
                    // Each unit is written as one digit, in ascending order whatever order the
                    // units were listed in, so units "5 3" encode as "35".
                    for (int i = 0; i < 8; i++)
                    {
                        if (((int)controlUnits & (1 << i)) != 0)
                        {
                            code.Add((byte)('1' + i));
                        }
                    }
                    break;

                case Operation.SceneLock:
                case Operation.ZoneLock:
                    // RemoveAll ends the body right after "SL" or "ZL"; Decode treats an empty
                    // remainder as RemoveAll.
                    if (addRemove == AddRemoveAction.RemoveAll)
                        break;

                    if (addRemove == AddRemoveAction.Add)
                        code.Add((byte)'+');
                    else
                        code.Add((byte)'-');

                    for (int i = 0; i < 8; i++)
                    {
                        if (((int)controlUnits & (1 << i)) != 0)
                        {
                            code.Add((byte)('1' + i));
                        }
                    }
                    break;

                case Operation.ZoneLower:
                case Operation.ZoneRaise:
                    // A single digit, which works because controlUnit is 1 to 8.
                    code.Add((byte)(controlUnit + '0'));

                    for (int i = 0; i < 8; i++)
                    {
                        if (((int)zoneNumbers & (1 << i)) != 0)
                        {
                            code.Add((byte)('1' + i));
                        }
                    }
                    break;

                case Operation.PresetScene:
                case Operation.ZoneIntensities:
                    // Unlike the other operations, these fields are separated by spaces because
                    // the hex values vary in length; Decode splits them on those spaces.
                    code.Add((byte)' ');
                    code.Add((byte)(controlUnit + '0'));
                    code.Add((byte)' ');
                    if (operation == Operation.PresetScene)
                    {
                        // The scene number is written in hex without padding, so 10 becomes "A".
                        foreach (char c in string.Format("{0:X}", sceneNumber))
                            code.Add((byte)c);
                        code.Add((byte)' ');
                    }

                    // For Minutes, 59 is added back to rebuild the raw value, so 31 minutes
                    // becomes 90, written as "5A".
                    string fmt = string.Format("{0:X}", fadeTimeUnits == TimeUnits.Seconds ? fadeTime : fadeTime + 59);
                    foreach (char c in fmt)
                        code.Add((byte)c);

                    // All eight slots are written, each preceded by a space, with "*" for no
                    // change.
                    foreach (int b in zoneIntensities)
                    {
                        code.Add((byte)' ');

                        if (b == -1)
                        {
                            code.Add((byte)'*');
                        }
                        else
                        {
                            string fmt2 = string.Format("{0:X}", b);
                            foreach (char c in fmt2)
                                code.Add((byte)c);
                        }
                    }

                    // Remove any trailing wildcards.
                    while (code[code.Count - 1] == '*')
                    {
                        // Each wildcard is a space plus '*', so two bytes go on each pass. The
                        // fade value always comes before the slots, so the loop stops there at the
                        // latest. With the default slots, " 0 * * * * * * *" shrinks to " 0".
                        code.RemoveRange(code.Count - 2, 2);
                    }

                    break;
            }

            // Called once the body is complete, so it sees every byte; Decode reads the result
            // back through ActionUtil.Unescape.
            ActionUtil.ReplaceFFAndTerminate(code);

            return code.ToArray();
        }

        /// <summary>
        /// Encodes the action into the textual format used by the pre-3 programmer.
        /// </summary>
        /// <returns>The textual Lutron command.</returns>
        public override string ToSource()
        {
            // Writes "Lutron", the operation name and the UCM number, then the fields in the
            // decimal or hex forms Compile reads. For example, PresetScene on UCM 2 with unit 1,
            // scene 10, raw fade 90 and default slots gives "Lutron PresetScene 2 1 10 90 0"
            // before the suffix.
            StringBuilder config = new StringBuilder();

            config.Append("Lutron ");
            config.Append(operation.ToString());
            config.Append(" ");
            config.Append(ucmNumber.ToString());
            config.Append(" ");

            switch (operation)
            {
                case Operation.Scene:
                    config.Append(scene);
                    config.Append(" ");
                    for (int i = 0; i < 8; i++)
                    {
                        if (((int)controlUnits & (1 << i)) != 0)
                        {
                            // Units are written as decimal numbers from 1 to 8, each followed by a
                            // space.
                            config.Append((i + 1).ToString() + " ");
                        }
                    }
                    break;

                case Operation.SceneLock:
                case Operation.ZoneLock:
                    // RemoveAll writes nothing after the UCM number, which matches the lock form
                    // that Compile accepts without a sign or units.
                    if (addRemove != AddRemoveAction.RemoveAll)
                    {
                        // Adds a second space before the sign, after the one that already follows
                        // the UCM number.
                        config.Append(" ");

                        if (addRemove == AddRemoveAction.Add)
                            config.Append("+ ");
                        else
                            config.Append("- ");

                        for (int i = 0; i < 8; i++)
                        {
                            if (((int)controlUnits & (1 << i)) != 0)
                            {
                                config.Append((i + 1).ToString() + " ");
                            }
                        }
                    }
                    break;

                case Operation.ZoneLower:
                case Operation.ZoneRaise:
                    config.Append(controlUnit.ToString());
                    config.Append(" ");

                    for (int i = 0; i < 8; i++)
                    {
                        if (((int)zoneNumbers & (1 << i)) != 0)
                        {
                            config.Append((i + 1).ToString() + " ");
                        }
                    }
                    break;

                case Operation.PresetScene:
                case Operation.ZoneIntensities:
                    // No space is added here, because one already follows the UCM number.
                    config.Append(controlUnit.ToString());
                    if (operation == Operation.PresetScene)
                    {
                        config.Append(" ");
                        // Decimal, matching the decimal parse in Compile.
                        config.Append(sceneNumber.ToString());
                    }

                    // The fade time is written in decimal, as Compile reads it, and the intensities
                    // in hex, with minutes folded back as fadeTime + 59, just as in Encode.
                    string fmt = string.Format(" {0}", fadeTimeUnits == TimeUnits.Seconds ? fadeTime : fadeTime + 59);
                    config.Append(fmt);

                    foreach (int b in zoneIntensities)
                    {
                        if (b == -1)
                            config.Append(" *");
                        else
                            config.Append(string.Format(" {0:X}", b));
                    }

                    // Remove any trailing wildcards.
                    while (config[config.Length-1] == '*')
                    {
                        // Removes a space and a '*' on each pass; the fade value ends the loop at
                        // the latest.
                        config.Remove(config.Length - 2, 2);
                    }
                    break;
            }

            // DescriptionSuffix comes from the base class and is appended for every operation.
            config.Append(DescriptionSuffix);

            return config.ToString();
        }

        /// <summary>
        /// Decodes the action.
        /// </summary>
        /// <param name="actionCodes">The encoded actions.</param>
        /// <param name="index">Offset within the array of actions.</param>
        /// <param name="configuration">The current configuration.</param>
        /// <returns>The decoded Lutron action.</returns>
        public static ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
        {
            // Any exception raised inside, including reading past the end of the unescaped bytes
            // or a bad hex number, is replaced by "Invalid Lutron command", and index is then left
            // where it was.
            try
            {
                int startIndex = index;
                // Unescape returns the bytes of this action and moves startIndex; index takes that
                // value only at the end, after a successful decode.
                byte[] code = ActionUtil.Unescape(actionCodes, index, ref startIndex);

                // Position 0 holds the action code, so reading starts at 1.
                int i = 1;

                ActionLutron lutron = new ActionLutron();

                // UCM
                int nUcm = code[i] - 0x10;
                // Undoes the +0x10 added by Encode; any result outside 1 to 8 is rejected.
                if (nUcm < 1 || nUcm > 8)
                    throw new Exception(string.Format("Invalid UCM value: {0}", code[i]));
                UCM ucm = ConfigListItem.GetUcm(configuration.UCMs, nUcm);
                // The UCM must exist in the configuration and be of Lutron type, so the bytes
                // decode only against a configuration that has that UCM.
                if (ucm == null || ucm.Type != UCM.UcmType.Lutron)
                    throw new Exception(string.Format("Not a Lutron UCM: {0}", nUcm));
                lutron.ucmNumber = (byte)nUcm;

                // Skip the UCM byte and the ':' separator written by Encode.
                i += 2;
                char c = (char)code[i++];
                // The first command letter picks the operation, matching the letters in commands.
                switch (c)
                {
                    case 'A':
                        lutron.operation = Operation.Scene;

                        lutron.scene = (char)code[i++];
                        lutron.controlUnits = 0;
                        // The scene must be a digit or a letter from A to G. Every remaining byte
                        // is a unit digit turned into a bit, so "13" gives 0x1|0x4 = 0x5.
                        if ((lutron.scene >= '0' && lutron.scene <= '9') || (lutron.scene >= 'A' && lutron.scene <= 'G'))
                        {
                            while (i < code.Length)
                            {
                                // Control Unit
                                int number = code[i++] - '0';
                                lutron.controlUnits = (ActionLutron.Units) lutron.controlUnits | (ActionLutron.Units) (1 << (number - 1));
                            }
                        }
                        else
                            throw new Exception("Invalid Lutron command");
                        break;

                    case 'S':
                    case 'Z':
                        if (c == 'S')
                            lutron.operation = Operation.SceneLock;
                        else
                            lutron.operation = Operation.ZoneLock;

                        if (code[i++] != 'L')
                            throw new Exception("Invalid Lutron command");

                        // No bytes after "L" is the RemoveAll form that Encode writes.
                        if (code.Length - i == 0)
                        {
                            lutron.addRemove = AddRemoveAction.RemoveAll;
                        }
                        else
                        {
                            c = (char)code[i++];
                            if (c == '+')
                                lutron.addRemove = AddRemoveAction.Add;
                            else if (c == '-')
                                lutron.addRemove = AddRemoveAction.Remove;
                            else
                                throw new Exception("Invalid Lutron command");

                            lutron.controlUnits = 0;
                            while (i < code.Length)
                            {
                                // Control Unit
                                int number = code[i++] - '0';
                                lutron.controlUnits = lutron.controlUnits | (ActionLutron.Units)(1 << (number - 1));
                            }
                        }
                        break;

                    case 'B':
                    case 'D':
                        if (c == 'B')
                            lutron.operation = Operation.ZoneRaise;
                        else
                            lutron.operation = Operation.ZoneLower;

                        // A digit from 1 to 8 for the control unit; the remaining bytes are zone
                        // digits.
                        lutron.controlUnit = (byte)(code[i++] - '0');
                        if (lutron.controlUnit < 1 || lutron.controlUnit > 8)
                            throw new Exception("Invalid Lutron command");

                        lutron.zoneNumbers = 0;
                        while (i < code.Length)
                        {
                            // Zone
                            int number = code[i++] - '0';
                            lutron.zoneNumbers = lutron.zoneNumbers | (ActionLutron.Zones)(1 << (number - 1));
                        }
                        break;

                    // The stop commands carry nothing after their letter.
                    case 'E':
                        lutron.operation = Operation.ZoneLowerStop;
                        break;

                    case 'C':
                        lutron.operation = Operation.ZoneRaiseStop;
                        break;

                    case 'p':
                    case 's':
                        if (c == 'p')
                        {
                            // Uses | rather than ||, so both increments always run before the test
                            // and i ends just past "pps" or "szi".
                            if (code[i++] != 'p' | code[i++] != 's')
                                throw new Exception("Invalid Lutron command");
                            lutron.operation = Operation.PresetScene;
                        }
                        else
                        {
                            if (code[i++] != 'z' | code[i++] != 'i')
                                throw new Exception("Invalid Lutron command");
                            lutron.operation = Operation.ZoneIntensities;
                        }

                        // Expects the space-separated layout: a space, the unit digit, then
                        // another space.
                        if (code[i++] != ' ')
                            throw new Exception("Invalid Lutron command");

                        lutron.controlUnit = (byte)(code[i++] - '0');
                        if (lutron.controlUnit < 1 || lutron.controlUnit > 8)
                            throw new Exception("Invalid Lutron command");

                        if (code[i++] != ' ')
                            throw new Exception("Invalid Lutron command");

                        StringBuilder param = new StringBuilder();

                        if (lutron.operation == Operation.PresetScene)
                        {
                            // The scene number is hex up to the next space, and i then steps over
                            // that space.
                            while (code[i] != ' ')
                            {
                                param.Append((char)code[i++]);
                            }

                            lutron.sceneNumber = (byte)int.Parse(param.ToString(), System.Globalization.NumberStyles.HexNumber);
                            i++;
                        }

                        // Clears the text left from the scene number before collecting the fade
                        // value, which must also end at a space.
                        param.Length = 0;
                        while (code[i] != ' ')
                        {
                            param.Append((char)code[i++]);
                        }

                        // A fade time of 60 or more means minutes, stored with 59 subtracted just as
                        // in Compile.
                        int fade = int.Parse(param.ToString(), System.Globalization.NumberStyles.HexNumber);
                        lutron.fadeTime = (byte)(fade < 60 ? fade : fade - 59);
                        lutron.fadeTimeUnits = fade < 60 ? TimeUnits.Seconds : TimeUnits.Minutes;
                        i++;

                        int j = 0;
                        // Reads up to eight space-separated slots until the bytes run out; "*"
                        // gives -1, and anything else is read as hex.
                        for (; j < 8 && i < code.Length; j++)
                        {
                            param.Length = 0;
                            while (i < code.Length && code[i] != ' ')
                            {
                                param.Append((char)code[i++]);
                            }

                            if (param.ToString() == "*")
                            {
                                lutron.zoneIntensities[j] = -1;
                            }
                            else
                            {
                                lutron.zoneIntensities[j] = int.Parse(param.ToString(), System.Globalization.NumberStyles.HexNumber);
                            }

                            i++;
                        }
                        // Slots with no token become -1, which restores the trailing wildcards
                        // that Encode removed.
                        for (; j < 8; j++)
                        {
                            lutron.zoneIntensities[j] = -1;
                        }
                        break;
                }

                // Moves the caller's index past this action only after a successful decode.
                index = startIndex;
                return lutron;
            }
            catch
            {
                throw new Exception("Invalid Lutron command");
            }
        }

        // Lutron raise and lower expect a '*' for no-change.
        private string IntensityToString(int intensity)
        {
            // -1 shows as "*", and any other value shows in decimal, so 255 shows as "255"
            // although the source text writes it as FF.
            if (intensity == -1)
                return "*";
            else
                return intensity.ToString();
        }

        /// <summary>
        /// Inverse of IntensityToString: "*" gives -1, and anything else is parsed as decimal,
        /// which throws if the text is not a number.
        /// </summary>
        private int IntensityToInt(string intensity)
        {
            if (intensity == "*")
                return -1;
            else
                return int.Parse(intensity);
        }

    }
}
