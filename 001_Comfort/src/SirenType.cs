/*
 * Turns siren-type settings into a four-byte record inside the parent configuration's Image and
 * back again. It also parses and regenerates the If/Else/End If blocks of response programs.
 * SirenType finds its record at the IoMap value "USASirenStart" plus (Number − baseNumber) × 4.
 * Its Encode writes the sound-type number, a flag byte and a 15-bit duration with a permanent bit,
 * Decode reads the same layout back, and GetIoData re-encodes before dumping the four bytes.
 * ResponseIf.Compile consumes source lines through a shared ref offset: it turns the If line into
 * ResponseCondition objects through ParseCondition, then routes the following lines into IfActions
 * or ElseActions, recursing for nested Ifs until End If. ToSource writes a block back as If …
 * Then, the branch actions, an optional Else and End If, while ResponseElse and ResponseEndIf only
 * carry their keyword and an owner.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;

namespace Comfort
{
    /// <summary>
    /// Each instance maps onto one four-byte record whose position comes from Number, so Encode and
    /// Decode only land inside the table that GetIoMapRange reports while Number stays within the
    /// IoMap's SirenCount.
    /// </summary>
    [Serializable]
    public class SirenType : ConfigListItem
    {
        #region Sirens

        /*
        Offset	Name         	Description
        0	SirenSoundType	
            Siren Sound Type number
        1	SirenDefinition	
            7:Priority
                1 = Priority siren
            6:DoorPhone
                1 = to produce Door Station doorbell indication
            5:Keypad
                1= to produce keypad Fault indication
            4:
                Always set to 1
            3:HighLevelSounding
                1= high level driven else low level
            2:Bell
                BELL OUTPUT produced only when set (else off)
        2	SirenDuration	
            Low byte of duration in 1/20 s units
        3	SirenDurationHigh	
            7:Permanent
                Siren only switches off when area is set
            6-0:
                High bits of duration

        */

        private float duration;

        /// <summary>
        /// Masks for byte 1 of the record, except Permanent, which is tested against byte 3;
        /// Priority and Permanent can share 0x80 because they sit in different bytes. The
        /// always-set 0x10 bit has no member and is written as a literal in Encode.
        /// </summary>
        private enum Bit { Priority=0x80, DoorPhone=0x40, Keypad=0x20, HighLevel=0x8, Bell=0x4, Permanent=0x80 };
    
 
        #region ConfigListItem Members

        /// <summary>
        /// Read-only in the grid because it fixes the record position: with baseNumber 1, Number 1
        /// maps to offset USASirenStart and Number 3 to USASirenStart + 8.
        /// </summary>
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("Number")]
        [SRListName("NumberShort")]
        [SRDescription("_SirenTypeNumber")]
        [System.ComponentModel.ReadOnly(true)]
        [SortedProperty(1)]
        [XmlAttribute()]
        public override int Number
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        /// This is the text ToCCL writes after SirenType=.
        /// </summary>
        [SortedProperty(2)]
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("Name")]
        [SRDescription("_SirenTypeName")]
        [PropertyValidator(typeof(PropertyValidatorName))]
        [XmlAttribute()]
        public override string Name
        {
            get { return name; }
            set
            {
                name = value;
            }
        }

        #endregion

        /// <summary>
        /// Stored as a name, not a number: Encode converts it to its list number in
        /// parent.SoundTypes, and Decode turns the stored byte back into a name with
        /// GetListItemName.
        /// </summary>
        [SortedProperty(3)]
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("SoundTypeName")]
        [SRListName("SoundType")]
        [SRDescription("_SirenSoundTypeName")]
        [PropertyFeel("list")]
        [XmlAttribute()]
        public string SoundTypeName
        {
            get { return soundTypeName; }
            set { soundTypeName = value; }
        }
        private string soundTypeName = "";



        /// <summary>
        /// The validator keeps the entry between 0 and 1638 seconds before it is packed into 1/20 s
        /// units.
        /// </summary>
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("Duration")]
        [SRDescription("_SirenTypeDuration")]
        [SortedProperty(4)]
        [PropertyValidator(typeof(PropertyValidatorMinMaxFloat), 0f, 1638f)]
        [XmlAttribute()]
        public float Duration
        {
            // Seconds as a float; Encode truncates duration × 20 to an integer, so 0.07 s is
            // stored as 1 unit and reads back as 0.05 s.
            get { return duration; }
            set { duration = value; }
        }
        /// <summary>
        /// Bit 0x80 of byte 1; like the other flags here, Yes/No is both the grid label and the
        /// text ToCCL emits.
        /// </summary>
        [SortedProperty(5)]
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("Priority")]
        [SRDescription("_SirenTypePriority")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [PropertyFeel("checkbox")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [XmlAttribute()]
        public bool Priority
        {
            get { return priority; }
            set { priority = value; }
        }
        private bool priority = false;




        /// <summary>
        /// Bit 0x40 of byte 1.
        /// </summary>
        [SortedProperty(6)]
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("DoorPhone")]
        [SRDescription("_SirenTypeDoorPhone")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [PropertyFeel("checkbox")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [XmlAttribute()]
        public bool DoorPhone
        {
            get { return doorPhone; }
            set { doorPhone = value; }
        }
        private bool doorPhone = false;



        /// <summary>
        /// Bit 0x20 of byte 1.
        /// </summary>
        [SortedProperty(7)]
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("Keypad")]
        [SRDescription("_SirenTypeKeypad")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [PropertyFeel("checkbox")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [XmlAttribute()]
        public bool Keypad
        {
            get { return keypad; }
            set { keypad = value; }
        }
        private bool keypad = false;



        /// <summary>
        /// Bit 0x08 of byte 1.
        /// </summary>
        [SortedProperty(8)]
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("HighLevel")]
        [SRDescription("_SirenTypeHighLevel")]
        [XmlAttribute()]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [PropertyFeel("checkbox")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        public bool HighLevel
        {
            get { return highLevel; }
            set { highLevel = value; }
        }
        private bool highLevel = false;





        /// <summary>
        /// Bit 0x04 of byte 1; ToCCL writes it under the key BellOutput rather than Bell.
        /// </summary>
        [SortedProperty(9)]
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("BellOutput")]
        [SRListName("Bell")]
        [SRDescription("_SirenTypeBellOutput")]
        [XmlAttribute()]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [PropertyFeel("checkbox")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        public bool Bell
        {
            get { return bell; }
            set { bell = value; }
        }
        private bool bell = false;





        /// <summary>
        /// Top bit of byte 3, which it shares with the high seven duration bits; Decode masks it
        /// out with 0x7F, so it never changes the decoded duration.
        /// </summary>
        [SortedProperty(10)]
        [SRCategory("SirenTypeProperties")]
        [SRDisplayName("Permanent")]
        [SRDescription("_SirenTypePermanent")]
        [XmlAttribute()]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [PropertyFeel("checkbox")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        public bool Permanent
        {
            get { return permanent; }
            set { permanent = value; }
        }
        private bool permanent = false;

        #region Constructors

        /// <summary>
        /// baseNumber 1 makes the first siren type occupy the first record, and both constructors
        /// set the same two base fields, so items made either way address the table alike.
        /// </summary>
        public SirenType()
            : base()
        {
            baseNumber = 1;
            mayBeReferenced = true;
        }
        public SirenType(Configuration parent, string name)
            : base(parent, name)
        {
            baseNumber = 1;
            mayBeReferenced = true;
        }
        #endregion 


        #endregion

        #region CCL Methods

        #region ToCCL
        /// <summary>
        /// Produces the CCL source code to create the SirenType.
        /// </summary>
        /// <returns>CCL source code line</returns>
        public override string ToCCL()
        {
            // Example output: name Front, sound type Chime, 12.5 s with only Bell set gives
            // SirenType=Front, SoundType=Chime, Duration=12.5, Priority=No, DoorPhone=No,
            // Keypad=No, HighLevel=No, BellOutput=Yes, Permanent=No, followed by a newline from
            // AppendLine.
            StringBuilder result = new StringBuilder();
            // Build one long line, but vertically split for documentation
            result.Append(string.Format("SirenType={0}, SoundType={1}",
                name, soundTypeName));

            // The 0.0 format shows one decimal, so the 0.05 s steps the 1/20 s encoding can hold
            // are not visible in the CCL text.
            result.Append(string.Format(", Duration={0:0.0}", duration));
            result.Append(string.Format(", Priority={0}", priority ? "Yes" : "No"));
            result.Append(string.Format(", DoorPhone={0}", doorPhone ? "Yes" : "No"));
            result.Append(string.Format(", Keypad={0}", keypad ? "Yes" : "No"));
            result.Append(string.Format(", HighLevel={0}", highLevel ? "Yes" : "No"));
            result.Append(string.Format(", BellOutput={0}", bell ? "Yes" : "No"));
            result.AppendLine(string.Format(", Permanent={0}", permanent ? "Yes" : "No"));
            
            return result.ToString();
        }
        #endregion ToCCL

        #endregion 

        #region Encode/Decode

        public override void Encode()
        {
            // Record layout: byte 0 is the sound type, byte 1 the flags, byte 2 the duration low
            // byte, and byte 3 the duration high bits plus Permanent; offset advances once per
            // byte written.
            int offset = parent.IoMap.GetValue("USASirenStart") + (Number - baseNumber) * 4;
            // The byte cast keeps only the low eight bits of the list number.
            parent.Image[offset++] = (byte)ConfigListItem.GetListItemNumber(parent.SoundTypes, soundTypeName);
            // Always set the 0x10 bit!
            parent.Image[offset++] = (byte)((priority ? (int)Bit.Priority : 0)
                | (doorPhone ? (int)Bit.DoorPhone : 0)
                | 0x10
                | (keypad ? (int)Bit.Keypad : 0)
                | (highLevel ? (int)Bit.HighLevel : 0)
                | (bell ? (int)Bit.Bell : 0));
            // Duration in 1/20 s ticks, truncated: 100 s gives 2000 (0x07D0), stored as 0xD0 then
            // 0x07. The 1638 s validator ceiling gives 32760, which still fits in the 15 bits
            // available.
            Int32 value = (int)(duration * 20);
            parent.Image[offset++] = (byte)(value & 0xFF);
            // value / 256 takes the high byte, and masking with 0x7F keeps bit 7 free for
            // Permanent; tick counts above 32767 would lose their top bits.
            parent.Image[offset++] = (byte)(((value / 256) & 0x7F)
                | (permanent ? 0x80 : 0));
        }

        public override void Decode()
        {
            // Mirrors Encode's layout byte for byte, using the same offset formula.
            int offset = parent.IoMap.GetValue("USASirenStart") + (Number - baseNumber) * 4;
            int value = parent.Image[offset++];
            soundTypeName = ConfigListItem.GetListItemName(parent.SoundTypes, value);
            // Byte 1 is tested several times at the same offset, and only the Bell read advances
            // it. The always-set 0x10 bit and bits 0x02 and 0x01 are not mapped to any property.
            priority = ((parent.Image[offset] & (int)Bit.Priority) != 0);
            doorPhone = ((parent.Image[offset] & (int)Bit.DoorPhone) != 0);
            keypad = ((parent.Image[offset] & (int)Bit.Keypad) != 0);
            highLevel = ((parent.Image[offset] & (int)Bit.HighLevel) != 0);
            bell = ((parent.Image[offset++] & (int)Bit.Bell) != 0);
            // Operands are evaluated left to right, so the low byte is read at byte 2 and offset
            // then points at byte 3 for the high bits and the Permanent test below. For example,
            // 0xD0 with high 0x07 gives 2000 / 20 = 100 s.
            duration = (parent.Image[offset++]
                | ((parent.Image[offset] & 0x7F) << 8))
                / 20f;
            permanent = ((parent.Image[offset] & (int)Bit.Permanent) != 0);
        }

        #endregion

        /// <summary>
        /// Reports the whole siren table, SirenCount × 4 bytes from USASirenStart, not just this
        /// item's record, so each siren type adds the same range.
        /// </summary>
        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("USASirenStart"), parent.IoMap.GetValue("SirenCount") * 4));
        }

        /// <summary>
        /// Re-encodes first so the dumped bytes match the current property values, which also
        /// writes into parent.Image as a side effect. A record at offset 120 with only Bell set
        /// could print as (120) = 3,20,250,0, where the flag byte 20 is 0x10 | 0x04.
        /// </summary>
        public override string GetIoData(string name)
        {
            Encode();
            int offset = parent.IoMap.GetValue("USASirenStart") + (Number - baseNumber) * 4;
            return String.Format("({0}) = {1},{2},{3},{4}", offset
                , parent.Image[offset]
                , parent.Image[offset + 1]
                , parent.Image[offset + 2]
                , parent.Image[offset + 3]);
        }

        #region Static Methods

        /// <summary>
        /// Casts whatever GetListItem returns for number, so the array must hold SirenType items.
        /// </summary>
        public static SirenType GetItem(SirenType[] itemList, int number)
        {
            return (SirenType)GetListItem(itemList, number);
        }

        /// <summary>
        /// Localized heading text from the SR resources under the key SirenTypes.
        /// </summary>
        public static string GetHeading()
        {
            return SR.GetString("SirenTypes");
        }
        #endregion

    }

    #region Program Support

    /// <summary>
    /// One If block: its conditions, how they combine, and the actions in each branch, which may
    /// themselves be ResponseIf objects.
    /// </summary>
    [Serializable]
    public class ResponseIf : ResponseAction
    {
        private string description = "";
        /// <summary>
        /// Starts as an empty collection, so ActionSource and ToSource can run on a freshly
        /// constructed instance.
        /// </summary>
        private ConditionCollection conditions = new ConditionCollection();
        /// <summary>
        /// Compile only changes this when an And/Or word appears, so a single-condition If keeps
        /// And.
        /// </summary>
        private CombineWith combination = CombineWith.And;

        public enum CombineWith { And, Or };

        /// <summary>
        /// Branch actions in source order; Compile fills them and ToSource writes them back.
        /// </summary>
        public List<ResponseAction> IfActions = new List<ResponseAction>();
        public List<ResponseAction> ElseActions = new List<ResponseAction>();

        /// <summary>
        /// Skip, CanSkip, BranchOffset and InElse are only stored in this class. Their properties
        /// are hidden from the grid and from XML, and parentList is also excluded from binary
        /// serialization.
        /// </summary>
        private bool skip = false;
        private bool canSkip = false;

        [NonSerialized]
        private List<ResponseAction> parentList;
        private int branchOffset;
        private bool inElse = false;

        #region Properties

        /// <summary>
        /// Compile fills this from the text after the first '!' on the If line.
        /// </summary>
        [SortedProperty(100)]
        [SRCategory("ConditionProperties")]
        [SRDisplayName("Description")]
        [SRDescription("_ActionDescription")]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Assigning a collection stamps each condition with the current Combination name ("And" or
        /// "Or") and with this action's configuration; a null collection is stored without the
        /// loop.
        /// </summary>
        [SortedProperty(1)]
        [SRCategory("ConditionProperties")]
        [SRDisplayName("Conditions")]
        [SRDescription("_Conditions")]
        [TypeConverter(typeof(ConditionCollectionConverter))]
        [Editor(typeof(ConditionsEditor), typeof(UITypeEditor))]
        public ConditionCollection Conditions
        {
            get { return conditions; }
            set
            {
                conditions = value;
                if (conditions != null)
                {
                    foreach (ResponseCondition condition in conditions)
                    {
                        condition.ListCombination = combination.ToString();
                        condition.Configuration = configuration;
                    }
                }
            }
        }

        /// <summary>
        /// Only the Conditions setter copies the combination into the conditions, so setting
        /// Combination alone leaves their ListCombination as it was.
        /// </summary>
        [SortedProperty(2)]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [SRCategory("ConditionProperties")]
        [SRPropertyValueDisplayedAs("AND", "OR")]
        [SRDisplayName("CombineConditionsWith")]
        [SRDescription("_CombineConditionsWith")]
        [PropertyFeel("radiobutton")]
        public CombineWith Combination
        {
            get { return combination; }
            set { combination = value; }
        }

        /// <summary>
        /// Fixed id "If"; the marker classes return "Else" and "End If" the same way.
        /// </summary>
        public override string GetDescriptionId()
        {
            return "If";
        }

        /// <summary>
        /// Builds the same condition line as ToSource, but prefixed with Indent spaces and without
        /// the description suffix or branch actions. Two conditions joined by Or give If A Or B
        /// Then, and an empty collection gives only "If ".
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [Listable(true)]
        [SRDisplayName("ActionSource")]
        public override string ActionSource
        {
            get
            {
                StringBuilder tempSource = new StringBuilder();
                tempSource.Append(new string(' ', Indent));
                tempSource.Append("If ");
                for (int i = 0; i < conditions.Count; i++)
                {
                    // Configuration is pushed into each condition before ToString, so the text is
                    // built against this action's configuration.
                    conditions[i].Configuration = configuration;
                    tempSource.Append(conditions[i].ToString());
                    if (i == conditions.Count - 1)
                        tempSource.Append(" Then");
                    else
                        tempSource.Append(combination == CombineWith.And ? " And " : " Or ");
                }
                return tempSource.ToString();
            }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlIgnore()]
        public bool Skip
        {
            get { return skip; }
            set { skip = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlIgnore()]
        public bool CanSkip
        {
            get { return canSkip; }
            set { canSkip = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlIgnore()]
        public List<ResponseAction> ParentList
        {
            get { return parentList; }
            set { parentList = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlIgnore()]
        public int BranchOffset
        {
            get { return branchOffset; }
            set { branchOffset = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlIgnore()]
        public bool InElse
        {
            get { return inElse; }
            set { inElse = value; }
        }

        #endregion
        #region Constructors

        public ResponseIf()
            : base()
        {
        }
        #endregion

        #region Compiler Methods

        /// <summary>
        /// Parses the If line at lines[offset], then consumes the following lines into the branches
        /// until a two-token End If or the end of lines, leaving offset on the line after the
        /// block. The new ResponseIf is added to actionList only after its whole body is compiled,
        /// and it is also returned. Condition syntax errors throw, while failures of ordinary
        /// actions go into errors, which is created on first use.
        /// </summary>
        public static ResponseIf Compile( List<ResponseAction> actionList, List<string> lines, ref int offset, Configuration configuration, ref List<string> errors )
        {
            ResponseIf activeIf = new ResponseIf();
            bool foundCombination = false;
            activeIf.configuration = configuration;

            // Parse and store the specified condition(s)
            string line = lines[offset++];
            // Text after the first '!' becomes the description; anything after a second '!' is
            // dropped.
            string[] splitDescription = line.Split('!');
            if( splitDescription.Length > 1 )
                activeIf.description = splitDescription[1];
            string txt = splitDescription[0];
            // Only the first operator found in this order gets spaces around it, and <> and >= are
            // checked before > and = so two-character operators are not split. Operators of a
            // different kind elsewhere on the line must already be separated by spaces. Example:
            // If Counter Cnt1>=5 Then becomes If Counter Cnt1 >= 5 Then.
            if (txt.Contains("<>")) txt = txt.Replace("<>", " <> ");
            else if (txt.Contains(">=")) txt = txt.Replace(">=", " >= ");
            else if (txt.Contains(">")) txt = txt.Replace(">", " > ");
            else if (txt.Contains("<=")) txt = txt.Replace("<=", " <= ");
            else if (txt.Contains("=")) txt = txt.Replace("=", " = ");
            else if (txt.Contains("<")) txt = txt.Replace("<", " < ");
            // Removing empty entries tolerates runs of spaces; for the example above the tokens
            // are If, Counter, Cnt1, >=, 5, Then.
            List<string> tokens = new List<string>(txt.Split(new char[] { ' ' }
                ,StringSplitOptions.RemoveEmptyEntries)); // Discard "If" (first token)
            tokens.RemoveAt(0);
            // Verify last token is "Then"
            string temp = tokens[tokens.Count - 1].Trim().ToLower();
            // The comparison ignores case, so THEN and then are both accepted.
            if (temp != "then")
                throw new Exception(String.Format("Invalid syntax: {0}", line));
            else
                tokens.RemoveAt(tokens.Count - 1);
            int index = 0;
            // Each pass consumes one condition of three or four tokens and then, if tokens remain,
            // one And/Or word. [Counter, Cnt1, >=, 5] is a four-token condition and [Hours, >=, 8]
            // a three-token one.
            while (index < tokens.Count)
            {
                // Verify conditional has at least 3 tokens before parsing it
                if ((tokens.Count - index) < 3)
                    throw new Exception(String.Format("Invalid syntax: {0}", line));
                List<string> conditionTokens = new List<string>();
                conditionTokens.Add(tokens[index++]);
                // A second token starting with <, > or = is the operator, meaning there is no
                // name; otherwise it is taken as the name.
                if (!tokens[index].StartsWith("<") && !tokens[index].StartsWith(">") && !tokens[index].StartsWith("="))
                    conditionTokens.Add(tokens[index++]);
                conditionTokens.Add(tokens[index++]);
                conditionTokens.Add(tokens[index++]);
                // ParseCondition checks names and values against the configuration and throws on
                // any mismatch, which ends the whole Compile call.
                activeIf.Conditions.Add(ParseCondition(conditionTokens, configuration));
                if (index < tokens.Count)
                {
                    string combine = tokens[index++].ToLower();
                    // The combining word is matched case-insensitively.
                    if (combine == "and" || combine == "or")
                    {
                        ResponseIf.CombineWith combination = combine == "and" ? ResponseIf.CombineWith.And : ResponseIf.CombineWith.Or;
                        // Shouldn't have multiple combinations
                        if (foundCombination && combination != activeIf.combination)
                            throw new Exception(String.Format("Condition may not contain both AND and OR: {0}", line));
                        foundCombination = true;
                        // The first And/Or fixes the combination, and a later different one throws
                        // above, so A And B Or C is rejected.
                        activeIf.combination = combination;
                    }
                    else
                    {
                        throw new Exception(String.Format("Invalid syntax: {0}", line));
                    }
                }

            }
            // A local flag, separate from the InElse property, which Compile never sets.
            bool inElse = false;
            while (offset < lines.Count)
            {
                // Lines are trimmed first so indentation does not matter, and blank lines,
                // including those ToSource leaves after nested blocks, are skipped.
                string txt2 = lines[offset].Trim();
                if (txt2.Length == 0)
                { ++offset; continue; }
                string[] tokens2 = txt2.Split(' ');
                // Else is recognized by its first token alone, so any further text on that line is
                // ignored; a second Else in the same block throws.
                if (tokens2[0].Trim().ToLower() == "else")
                {
                    if (inElse)
                        throw new Exception(String.Format("Else already specified: {0}", txt2));
                    inElse = true;
                    ++offset;
                    continue;
                }
                // Limit to two tokens, since we may be referencing a zone name or similar
                if ((tokens2.Length == 2) && (tokens2[0].Trim().ToLower() == "end")
                    && (tokens2[1].Trim().ToLower() == "if"))
                {
                    // The End If line is consumed so the caller, including an enclosing Compile,
                    // continues with the next line.
                    ++offset;
                    break; // End of this If block
                }
                // Check for nested If
                if (tokens2[0].Trim().ToLower() == "if")
                {
                    // Recursive call
                    ResponseIf subIf = Compile(inElse ? activeIf.ElseActions : activeIf.IfActions, lines, ref offset, configuration, ref errors);
                    // The nested call has already added subIf to the chosen branch list and moved
                    // offset past its End If, so only the parent link is set here.
                    subIf.ParentAction = activeIf;
                }
                else
                {
                    // Parse second token and optional third token
                    ResponseAction action = null;
                    // Failures are collected instead of thrown, so the rest of the block still
                    // compiles. The inner exception's message is preferred when there is one, and
                    // the failing line is still passed by the increment below.
                    try
                    {
                        // The branch list is chosen by the local inElse flag at the moment the
                        // line is read.
                        action = ResponseAction.Compile(inElse ? activeIf.ElseActions : activeIf.IfActions, txt2, configuration, 0);
                        action.ParentAction = activeIf;
                    }
                    catch (Exception exc)
                    {
                        if (errors == null)
                            errors = new List<string>();
                        if (exc.InnerException != null)
                            errors.Add(exc.InnerException.Message);
                        else
                            errors.Add(exc.Message);
                    }
                    ++offset;
                }
            }
            // Reached after End If or when lines run out; in the latter case the block is accepted
            // without any error.
            actionList.Add(activeIf);
            return activeIf;
        }
        /// <summary>
        /// Builds one ResponseCondition from three or four tokens laid out as argument, optional
        /// name, operator and value. Whether a name is expected is decided here by the argument
        /// type, not by the operator test in Compile.
        /// </summary>
        private static ResponseCondition ParseCondition(List<string> tokens, Configuration configuration)
        {
            ResponseCondition newCondition = new ResponseCondition();
            // Set configuration link
            newCondition.Configuration = configuration;
            int index = 0;
            // Parse the arguments
            try
            {
                // Enum.Parse with ignoreCase accepts any casing of an ArgumentType member name,
                // and any parse failure is reported as an invalid argument.
                newCondition.Argument = (ResponseCondition.ArgumentType)Enum.Parse(typeof(ResponseCondition.ArgumentType), tokens[index], true);
            }
            catch
            {
                throw new Exception(String.Format("Invalid condition argument: {0}", tokens[index]));
            }
            index++;
            // The second token is taken as the name for now; argument types that take no name undo
            // this below.
            newCondition.Name = tokens[index++];
            if (newCondition.Argument == ResponseCondition.ArgumentType.AnalogInput)
            { // Value 1-64
                // Zones, flags, outputs and timers treat a lookup result of 0 as missing, while
                // counters and sensor responses treat -1 as missing.
                if (ConfigListItem.GetListItemNumber(configuration.Zones, newCondition.Name) == 0)
                    throw new Exception(String.Format("Zone name not present in configuration: {0}", newCondition.Name));
            }
            else if (newCondition.Argument == ResponseCondition.ArgumentType.Counter)
            { // Value 1-256
                if (ConfigListItem.GetListItemNumber(configuration.Counters, newCondition.Name) == -1)
                    throw new Exception(String.Format("Counter name not present in configuration: {0}", newCondition.Name));
            }
            else if (newCondition.Argument == ResponseCondition.ArgumentType.Flag)
            { // Value 1-256
                if (ConfigListItem.GetListItemNumber(configuration.Flags, newCondition.Name) == 0)
                    throw new Exception(String.Format("Flag name not present in configuration: {0}", newCondition.Name));
            }
            else if( newCondition.Argument == ResponseCondition.ArgumentType.Input )
            { // Value 1-64
                // The name is accepted if it is found in Zones or, failing that, in
                // ScsRioResponses; the error is raised only when both lookups return 0.
                if(ConfigListItem.GetListItemNumber(configuration.Zones, newCondition.Name) == 0)
                if(ConfigListItem.GetListItemNumber(configuration.ScsRioResponses, newCondition.Name) == 0)
                    throw new Exception(String.Format("Zone name not present in configuration: {0}", newCondition.Name));
            }
            else if (newCondition.Argument == ResponseCondition.ArgumentType.Messages)
            {	// Value 1-8
                int temp = 0;
                // Message conditions take a plain number 1-8 in the name slot rather than a
                // configuration name.
                if( (int.TryParse(newCondition.Name, out temp) == false)
                    || (temp < 1) || (temp > 8) )
                    throw new Exception(String.Format("Invalid user number: {0}", newCondition.Name));
            }
            else if (newCondition.Argument == ResponseCondition.ArgumentType.Output)
            { // Value 1-64
                if (ConfigListItem.GetListItemNumber(configuration.Outputs, newCondition.Name) == 0)
                    throw new Exception(String.Format("Output name not present in configuration: {0}", newCondition.Name));
            }
            else if (newCondition.Argument == ResponseCondition.ArgumentType.SensorRegister)
            { // Value 1-64
                if (ConfigListItem.GetListItemNumber(configuration.SensorResponses, newCondition.Name) == -1)
                    throw new Exception(String.Format("Sensor name not present in configuration: {0}", newCondition.Name));
            }
            else if (newCondition.Argument == ResponseCondition.ArgumentType.Timer)
            { // Value 1-64
                if (ConfigListItem.GetListItemNumber(configuration.Timers, newCondition.Name) == 0)
                    throw new Exception(String.Format("Timer name not present in configuration: {0}", newCondition.Name));
            }
            else
            {  // One of the value types with no arg1 specified
                // Example: for [Hours, >=, 8], >= was first read as the name. Clearing it and
                // stepping index back to 1 lets the operator read below pick up >= again.
                newCondition.Name = "";
                index -= 1; //Don't go past 3 tokens!
            }
            string oper = tokens[index++];
            // Conditions whose ComparisonType is ZeroComparison allow only = and <>, and their
            // value must be the literal 0.
            if (newCondition.ComparisonType == typeof(ResponseCondition.ZeroComparison))
            {
                if (oper == "=")
                    newCondition.ZeroCompare = ResponseCondition.ZeroComparison.EqualsZero;
                else if (oper == "<>")
                    newCondition.ZeroCompare = ResponseCondition.ZeroComparison.NotEqualsZero;
                else
                    throw new Exception(String.Format("Invalid comparison: {0}", oper));
            }
            else
            {
                // The six operators map directly to Comparison members; any other token, such as
                // =<, is rejected.
                if (oper == "=")
                    newCondition.Compare = ResponseCondition.Comparison.Equals;
                else if (oper == "<>")
                    newCondition.Compare = ResponseCondition.Comparison.NotEquals;
                else if (oper == "<")
                    newCondition.Compare = ResponseCondition.Comparison.LessThan;
                else if (oper == "<=")
                    newCondition.Compare = ResponseCondition.Comparison.LessThanOrEquals;
                else if (oper == ">")
                    newCondition.Compare = ResponseCondition.Comparison.GreaterThan;
                else if (oper == ">=")
                    newCondition.Compare = ResponseCondition.Comparison.GreaterThanOrEquals;
                else
                    throw new Exception(String.Format("Invalid comparison: {0}", oper));
            }
            if (newCondition.ComparisonType == typeof(ResponseCondition.ZeroComparison))
            {
                if (tokens[index] != "0")
                    throw new Exception(String.Format("Value should be 0: {0}", tokens[index]));
            }
            else
            {
                string argValue = tokens[index++];
                // Index must be incremented before exception check below!
                if (index < tokens.Count)
                    throw new Exception(String.Format("Invalid action token: {0}", tokens[index]));

                // The value is read per argument type: alarm type, siren type and zone names
                // become list numbers, alarm states and security modes are enum names, and
                // everything else is a number.
                if (newCondition.Argument == ResponseCondition.ArgumentType.AlarmType)
                {
                    // A lookup result of 0 means the alarm type name was not found.
                    newCondition.ArgumentValue = (byte)ConfigListItem.GetListItemNumber(configuration.AlarmTypes, argValue);
                    if (newCondition.ArgumentValue == 0)
                        throw new Exception(String.Format("Alarm type name not present in configuration: {0}", argValue));
                }
                else if (newCondition.Argument == ResponseCondition.ArgumentType.AlarmState)
                { // Value 0-7
                    try
                    {
                        // Enum.Parse also accepts numeric strings, so a state given in digit form
                        // passes here as well as its name.
                        AlarmType.AlarmState state = (AlarmType.AlarmState)Enum.Parse(typeof(AlarmType.AlarmState), argValue, true);
                        newCondition.ArgumentValue = (byte)state;
                    }
                    catch
                    {
                        throw new Exception(String.Format("Invalid alarm state: {0}", argValue));
                    }
                }
                else if (newCondition.Argument == ResponseCondition.ArgumentType.SecurityMode)
                { // Value 0-7
                    try
                    {
                        ActionSecurityMode state = (ActionSecurityMode)Enum.Parse(typeof(ActionSecurityMode), argValue, true);
                        newCondition.ArgumentValue = (byte)state;
                    }
                    catch
                    {
                        throw new Exception(String.Format("Invalid security mode: {0}", argValue));
                    }
                }
                else if (newCondition.Argument == ResponseCondition.ArgumentType.SirenType)
                {	// Value 1-31
                    // Looks the value up by name in configuration.SirenTypes and stores its list
                    // number as a byte; 0 is treated as not found.
                    newCondition.ArgumentValue = (byte)ConfigListItem.GetListItemNumber(configuration.SirenTypes, argValue);
                    if (newCondition.ArgumentValue == 0)
                        throw new Exception(String.Format("Siren type name not present in configuration: {0}", argValue));
                }
                else if (newCondition.Argument == ResponseCondition.ArgumentType.UserNo)
                {	// Value 1-16 or 90
                    byte res;
                    // Values above 16 are rejected unless they are exactly 90.
                    if (!byte.TryParse(argValue, out res) || (res < 0) || ((res > 16) && (res != 90)))
                        throw new Exception(String.Format("User number not in range 1-16 or 90: {0}", argValue));
                    newCondition.ArgumentValue = res;
                }
                else if (newCondition.Argument == ResponseCondition.ArgumentType.LastAlarmZone || newCondition.Argument == ResponseCondition.ArgumentType.LastInputZone)
                { // Value 1-64
                    // Both last-zone arguments take a zone name and store its number in the zone
                    // list.
                    newCondition.ArgumentValue = (byte)ConfigListItem.GetListItemNumber(configuration.Zones, argValue);
                    if (newCondition.ArgumentValue == 0)
                        throw new Exception(String.Format("Zone name not present in configuration: {0}", argValue));
                }
                else
                {
                    byte res;
                    // The general case needs a decimal number that fits in a byte; the checks
                    // below narrow it per argument, for example Hours to 0-23 and Month to 1-12.
                    if (!byte.TryParse(argValue, out res))
                        throw new Exception(String.Format("Value not in range 0-255: {0}", argValue));
                    newCondition.ArgumentValue = res;
                    if (newCondition.Argument == ResponseCondition.ArgumentType.Counter && newCondition.ArgumentValue > 255)
                        throw new Exception(String.Format("Counter value not in range 0-255: {0}", argValue));
                    if (newCondition.Argument == ResponseCondition.ArgumentType.Hours && newCondition.ArgumentValue > 23)
                        throw new Exception(String.Format("Hours value not in range 0-23: {0}", argValue));
                    if (newCondition.Argument == ResponseCondition.ArgumentType.Minutes && newCondition.ArgumentValue > 59)
                        throw new Exception(String.Format("Minutes value not in range 0-59: {0}", argValue));
                    if (newCondition.Argument == ResponseCondition.ArgumentType.Seconds && newCondition.ArgumentValue > 59)
                        throw new Exception(String.Format("Seconds value not in range 0-59: {0}", argValue));
                    if (newCondition.Argument == ResponseCondition.ArgumentType.Day && (newCondition.ArgumentValue < 1 || newCondition.ArgumentValue > 31))
                        throw new Exception(String.Format("Day value not in range 1-31: {0}", argValue));
                    if (newCondition.Argument == ResponseCondition.ArgumentType.Month && (newCondition.ArgumentValue < 1 || newCondition.ArgumentValue > 12))
                        throw new Exception(String.Format("Month value not in range 1-12: {0}", argValue));
                    if (newCondition.Argument == ResponseCondition.ArgumentType.Year && newCondition.ArgumentValue > 99)
                        throw new Exception(String.Format("Year value not in range 0-99: {0}", argValue));
                    if (newCondition.Argument == ResponseCondition.ArgumentType.Century && newCondition.ArgumentValue > 99)
                        throw new Exception(String.Format("Century value not in range 0-99: {0}", argValue));
                    if (newCondition.Argument == ResponseCondition.ArgumentType.DayOfWeek && (newCondition.ArgumentValue < 1 || newCondition.ArgumentValue > 7))
                        throw new Exception(String.Format("Day of week value not in range 1-7: {0}", argValue));
                    if (newCondition.Argument == ResponseCondition.ArgumentType.DoorStationId)
                    {
                        // The value was parsed as a number, so a door station given as a character
                        // code is mapped to its digit: 52, the code of '4', becomes 4, while a
                        // plain 4 is left alone before the 1-8 check.
                        if (newCondition.ArgumentValue >= '1' && newCondition.ArgumentValue <= '8')
                            newCondition.ArgumentValue -= 0x30;
                        if (newCondition.ArgumentValue < 1 || newCondition.ArgumentValue > 8)
                            throw new Exception(String.Format("DoorStation Id value not in range 1-8: {0}", argValue));
                    }
                    else if (newCondition.Argument == ResponseCondition.ArgumentType.KeypadId)
                    {
                        // Character codes of the letters A-H map to 1-8: 67, the code of 'C',
                        // minus 64 gives 3, while plain values 1-8 pass unchanged.
                        if (newCondition.ArgumentValue >= 'A' && newCondition.ArgumentValue <= 'H')
                            newCondition.ArgumentValue -= 'A' - 1;
                        if (newCondition.ArgumentValue < 1 || newCondition.ArgumentValue > 8)
                            throw new Exception(String.Format("Keypad Id value not in range 1-8: {0}", argValue));
                    }
                }

            }
            return newCondition;
        }
        #endregion

        #region Source Methods

        /// <summary>
        /// Writes the If line, each IfAction's source, then Else and the ElseActions only when
        /// ElseActions is non-empty, and finally End If. A nested ResponseIf's text already ends
        /// with a newline, so AppendLine leaves an empty line after its End If, which Compile skips
        /// when reading.
        /// </summary>
        public override string ToSource()
        {
            StringBuilder result = new StringBuilder();
            // Build condition line
            int i;
            result.Append("If ");
            for (i = 0; i < conditions.Count; i++)
            {
                conditions[i].Configuration = configuration;
                result.Append(conditions[i].ToString());
                if (i == conditions.Count - 1)
                    result.Append(" Then");
                else
                    result.Append(combination == CombineWith.And ? " And " : " Or ");
            }
            // The base class's DescriptionSuffix is added to the condition line before its line
            // break.
            result.AppendLine(DescriptionSuffix);
            // Build IfActions
            foreach (ResponseAction action in IfActions)
            {
                result.AppendLine(action.ToSource());
            }
            // Build ElseActions
            if (ElseActions.Count > 0)
            {
                result.AppendLine("Else");
                foreach (ResponseAction action in ElseActions)
                {
                    result.AppendLine(action.ToSource());
                }
            }
            result.AppendLine("End If");
            return result.ToString();
        }

        #endregion

        #region Encoding

        /// <summary>
        /// Returns null rather than bytes for the If action itself.
        /// </summary>
        public override byte[] Encode()
        {
            return null;
        }

        #endregion

    }

    /// <summary>
    /// Marker action for the Else keyword; it holds no conditions or actions, only an optional
    /// owning ResponseIf.
    /// </summary>
    [Serializable]
    public class ResponseElse : ResponseAction
    {
        private string description = "";

        /// <summary>
        /// Set only by the constructor that takes an owner; there is no setter, and the
        /// parameterless constructor leaves it null.
        /// </summary>
        private ResponseIf owner;

        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        public ResponseIf Owner
        {
            get { return owner; }
        }

        public ResponseElse()
            : base()
        {
        }
        public ResponseElse( ResponseIf owner )
        {
            this.owner = owner;
        }

        public override string GetDescriptionId()
        {
            return "Else";
        }

        #region Source Methods

        /// <summary>
        /// Always the bare keyword; unlike ResponseIf, no description suffix is added.
        /// </summary>
        public override string ToSource()
        {
            return "Else";
        }

        #endregion

        #region Encoding

        /// <summary>
        /// No encoded bytes; returns null.
        /// </summary>
        public override byte[] Encode()
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Marker action for End If, built the same way as ResponseElse.
    /// </summary>
    [Serializable]
    public class ResponseEndIf : ResponseAction
    {
        private string description = "";

        /// <summary>
        /// Same rule as in ResponseElse: assigned only through the constructor that takes an owner.
        /// </summary>
        private ResponseIf owner;

        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        public ResponseIf Owner
        {
            get { return owner; }
        }

        public ResponseEndIf()
            : base()
        {
        }
        public ResponseEndIf( ResponseIf owner )
        {
            this.owner = owner;
        }

        public override string GetDescriptionId()
        {
            return "End If";
        }

        #region Source Methods

        public override string ToSource()
        {
            // The two-word text matches the End If line that Compile looks for.
            return "End If";
        }

        #endregion

        #region Encoding

        public override byte[] Encode()
        {
            // No encoded bytes; returns null.
            return null;
        }

        #endregion
    }

    #endregion
}
