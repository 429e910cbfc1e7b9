/*
 * Defines the abstract base for every response action and the shared machinery that turns actions
 * into and out of script text and action-code bytes. Compile splits a script line into a trailing
 * comment and quoted or space-separated words. It then matches the words against each subclass's
 * private static "template" field, found by reflection, and hands the captured words to that
 * subclass's static Compile. Decode does the reverse for a byte buffer: it finds the subclass
 * whose static ActionCode equals the byte at the current index, calls that subclass's static
 * Decode with a shared ref index, and keeps the consumed bytes on the action. Both rely on
 * GetResponseActionTypes, which builds the subclass list once and returns it sorted by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Xml.Serialization;

namespace Comfort
{
    #region Action Classes
    [Serializable()]
    public abstract class ResponseAction : FilterablePropertyBase
    {
        // Action security mode
        // ---------------------------------------------------------------------
        public enum ActionSecurityMode
        {
            SecurityOff,
            AwayMode,
            NightMode,
            DayMode,
            VacationMode,
            PartRight
        }

        // Action zone state
        // ---------------------------------------------------------------------
        public enum ActionZoneState
        {
            Off,
            On,
            Trouble,
            Bypass,
        }

        /// <summary>
        /// Each member is a single bit, so permissions combine with bitwise OR. All sets the eight
        /// bits 0x01 through 0x80, giving 0xFF.
        /// </summary>
        [Flags]
        public enum KeypadAuthorisation
        {
            None = 0,
            LocalDisarm = 1,
            LocalArm = 2,
            RemoteDisarm = 4,
            RemoteArm = 8,
            AlarmDisarm = 0x10,
            SecurityMenu = 0x20,
            HomeControl = 0x40,
            Program = 0x80,
            All = LocalDisarm | LocalArm | RemoteDisarm | RemoteArm | AlarmDisarm | SecurityMenu | HomeControl | Program
        }

        // Keypad Menu
        // ---------------------------------------------------------------------
        public enum KeypadMenu
        {
            /// <summary>
            /// Numbering starts at 1, and each unassigned member takes the previous value plus one.
            /// So ProgModeSecurityOpt is 12 and 13 is unused before PagerId, and
            /// ChangeEntryExitTime is 29 and 30 is skipped before UserMenu.
            /// </summary>
            ArmSecurity = 1,
            Messages,
            Security,
            HomeControl,
            Reminder,
            EventLog,
            Test,
            Bypass,
            Answering,
            ChangeDate,
            ChangePhone,
            ProgModeSecurityOpt,
            PagerId = 14,
            EngineerEnable,
            NumberOfRings,
            TimeProgram,
            VacationProgram,
            ChangeHolidays,
            ChangeResponses,
            ControlSettings,
            ModeResponses,
            Emergency,
            ChangeSignIn,
            BabyMonitor,
            RecordAlarmMessage,
            RecordMemo,
            AssignPhoneToMailbox,
            ChangeEntryExitTime,
            UserMenu = 31,
            MailboxOptions,
            CallScreening,
            AlarmTypeDialOnOff,
            RecordMessage,
            UserCodes,
            KeypadAnnounceEnable,
            HomeControlMenuGroup0,
            KeypadVolumeMenu
        }

        // Message tag parameters
        // ---------------------------------------------------------------------
        public enum MessageTagType
        {
            Greeting = 0,
            Alarm = 1,
            Mailbox = 2,
            Reminder = 3,
            MailboxName = 4
        }

        // Action parameter types
        // ---------------------------------------------------------------------
        public enum Parameter
        {
            /// <summary>
            /// With None at -1, SecurityMode takes 0 and the rest follow in order, ending with
            /// PartitionsExit at 29.
            /// </summary>
            None = -1,
            SecurityMode,
            Seconds,
            Minutes,
            Hours,
            Day,
            Month,
            Year,
            Century,
            DayOfWeek,
            AlarmState,
            Arming,
            FamilyCare,
            EntryAlert,
            RequireEngineerReset,
            RemoteAccess,
            Strobe,
            KeypadId,
            SirenType,
            DoorStationId,
            Holiday,
            LastAlarmZone,
            AlarmType,
            DialingOut,
            NightTime,
            UserNumber,
            AwayHoliday,
            Offhook,
            LastInputZone,
            ActivePartition,
            PartitionsExit
        };

        // Internal fields Note in some cases we won't want to serialise some
        // fields so we apply the [NonSerialized()] attribute to the Configuration
        // and ParentAction fields. We deliberately don't make the XmlIgnore.
        // ---------------------------------------------------------------------
        [NonSerialized()] protected Configuration configuration = null;
        /// <summary>
        /// This counter is shared by all instances: each construction takes the current value as
        /// its id and then increments it. That includes the throwaway instances made by Decode and
        /// GetResponseActionTypes, so ids are distinct at construction but not consecutive across
        /// real actions.
        /// </summary>
        [Browsable(false), XmlIgnore] public static int NextId = 0;

        // Any netx-128 bytes relevant to this action
        private List<Byte> actionCodes = new List<Byte>();

        // Unique action ID
        private int id = NextId++;

        // Number of spaces to indent this action
        private int indent = 0;

        // Parent action
        [NonSerialized()] private ResponseIf parentAction = null;

        // True if this action is concatenated with the previous action.
        bool concatenated = false;
        /// <summary>
        /// These flags carry no NonSerialized mark, so they survive binary serialization, while the
        /// ConcatenatedActions list below does not.
        /// </summary>
        bool concatenatedFollows = false;
        // List of actions concatenated with this action.
        [NonSerialized()] private List<ResponseAction> concatenatedActions = new List<ResponseAction>();

        // Subclasses
        // ---------------------------------------------------------------------
        protected ResponseAction()

        {
        }

        /// <summary>
        /// This returns the full type name with namespace, such as "Comfort.ActionSetOutput", not
        /// the script text; ActionSource and ToSource give that.
        /// </summary>
        public override string ToString()
        {
            return GetType().ToString();
        }

        // Properties
        // ---------------------------------------------------------------------
        public abstract string Description { get; set; }

        /// <summary>
        /// Neither XML nor binary serialization restores this value. The subclasses' name
        /// properties and ToSource read through it.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public Configuration Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }

        /// <summary>
        /// Unlike its neighbours, this property has no XmlIgnore, so the raw bytes kept by Decode
        /// are written out in XML.
        /// </summary>
        [Browsable(false)]
        public List<Byte> ActionCodes
        {
            get { return actionCodes; }
            set { actionCodes = value; }
        }

        [Browsable(false), XmlIgnore]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public int Indent
        {
            get { return indent; }
            set { indent = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public ResponseIf ParentAction
        {
            get { return parentAction; }
            set { parentAction = value; }
        }

        [Browsable(false), XmlIgnore]
        public virtual LastInputData LastInputData
        {
            // The base returns null; an action that sets a value overrides this, as
            // ActionLoadCounter does for its counter.
            get { return null; }
        }

        [XmlIgnore, Browsable(false)]
        public virtual bool GetValueOnly
        {
            get { return false; }
        }

        [SRDisplayName("ActionSource")]
        [Listable(true), Browsable(false)]
        public virtual string ActionSource
        {
            get
            {
                // With Indent 2 and ToSource "Output Lamp On ! porch", this yields "  Output Lamp
                // On " with its trailing space kept, since the text is split at '!' but not
                // trimmed. A '!' inside a quoted value would also cut the text there.
                string[] parts = ToSource().Split('!');

                return new string(' ', indent) + parts[0];
            }
        }

        [Browsable(false)]
        public string DescriptionSuffix
        {
            // The " ! " separator is the comment marker Compile splits on, so ToSource output
            // parses back with its description intact. An empty description adds nothing.
            get { return (Description.Length > 0) ? " ! " + Description : ""; }
        }

        [Browsable(false)]
        public bool Concatenated
        {
            get { return concatenated; }
            set { concatenated = value; }
        }

        [Browsable(false)]
        public bool ConcatenatedFollows
        {
            get { return concatenatedFollows; }
            set { concatenatedFollows = value; }
        }

        [Browsable(false)]
        public List<ResponseAction> ConcatenatedActions
        {
            get { return concatenatedActions; }
            set { concatenatedActions = value; }
        }

        // Get the description id (in SR.resx)
        // ---------------------------------------------------------------------
        public abstract string GetDescriptionId();

        // Source text of this action
        // ---------------------------------------------------------------------
        public abstract string ToSource();

        // Action codes of this action
        // ---------------------------------------------------------------------
        public abstract byte[] Encode();

        // Compile a line of Comfort script
        // ---------------------------------------------------------------------
        public static ResponseAction Compile(List<ResponseAction> actionList, string line, Configuration configuration, int dummy)
        {
            // The dummy parameter is not read.
            // Everything after '!' is a comment; only commentParts[1] is kept, so a second '!' drops
            // the text after it.
            string[] commentParts = line.Split('!');
            // "Output Lamp On ! porch light" gives desc "porch light" and statement "Output Lamp
            // On". A line that is only "! note" has an empty statement and becomes a comment
            // action.
            string desc = (commentParts.Length > 1) ? commentParts[1].Trim() : "";
            string statement = commentParts[0].Trim();

            if (statement.Length == 0)
            {
                // It's a comment
                ActionComment actionComment = new ActionComment();
                actionComment.Description = desc;
                actionList.Add(actionComment);
                return actionComment;
            }

            // First convert the line into parts
            // -----------------------------------------------------------------
            List<string> parts = new List<string>();
            // Spaces separate words and runs of spaces collapse. A double-quoted run becomes one
            // word that keeps its spaces but drops the quotes, so Say "Hello world" now gives Say,
            // Hello world and now.
            int i = 0;
            StringBuilder sb = new StringBuilder();

            while (i < statement.Length)
            {
                if (statement[i] == '\"')
                {
                    ++i;

                    while (i < statement.Length && statement[i] != '\"')
                    {
                        sb.Append(statement[i++]);
                    }
                    // This skips the closing quote. An unclosed quote takes the rest of the line
                    // as one word, and an empty pair "" still adds an empty word because the part
                    // is added without a length check.
                    ++i;

                    parts.Add(sb.ToString());
                    sb.Length = 0;
                }
                else if (statement[i] == ' ')
                {
                    ++i;
                    if (sb.Length > 0)
                    {
                        parts.Add(sb.ToString());
                        sb.Length = 0;
                    }
                }
                else
                {
                    sb.Append(statement[i++]);
                }
            }

            if (sb.Length > 0)
            {
                parts.Add(sb.ToString());
            }

            // A line starting with eib in any case is rewritten to knx, so both keywords reach the
            // same templates.
            if (parts.Count > 0 && parts[0].ToLower() == "eib")
            {
                parts[0] = "knx";
            }

            // Loop through the ResponseAction templates to see if there's a
            // match for this action.
            // -----------------------------------------------------------------
            bool match = false;
            string template = null;
            Type matchedType = null;
            List<string> parameters = new List<string>();

            // Templates are tried in the sorted order from GetResponseActionTypes and the first
            // match wins, so two templates accepting the same words are resolved by type name.
            foreach (Type type in GetResponseActionTypes())
            {
                FieldInfo templateField = type.GetField("template", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

                if (templateField == null)
                {
                    // Types without a template field are never matched here, but they can still be
                    // created by Decode.
                    match = false;
                    continue;
                }

                template = (string)templateField.GetValue(null);
                string[] templateWords = template.Split(' ');

                parameters.Clear();

                // Without a '+' word, the word count must equal the template's. For example,
                // "Output Lamp On" against "Output {0} {1}" has three words each; "Output" matches
                // case-insensitively, and the placeholders capture "Lamp" and "On".
                if (!template.Contains("+") && parts.Count != templateWords.Length)
                {
                    continue;
                }
                match = true;

                for (int j = 0; j < parts.Count; j++)
                {
                    if (!(j < templateWords.Length))
                    {
                        match = false;
                        break;
                    }
                    // A '+' template word takes this word and every remaining one as parameters.
                    // For such templates the count check above is skipped, so a line that runs out
                    // of words before the template ends still counts as a match.
                    if (templateWords[j].StartsWith("+"))
                    {
                        while (j < parts.Count) parameters.Add(parts[j++]);
                        break;
                    }

                    // Placeholders are recognised only by a leading '{'. The number inside the
                    // braces is not read, so parameters stay in line order.
                    if (templateWords[j].StartsWith("{"))
                    {
                        parameters.Add(parts[j]);
                    }
                    else if (parts[j].Trim().ToLower() != templateWords[j].ToLower())
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    matchedType = type;
                    break;
                }

            }// end of loop through the action templates


            if (match)
            {
                ResponseAction action;

                // Create an instance of the parent class so we can sent the
                // Configuration object pointer
                if (parameters.Count == 0)
                {
                    ConstructorInfo info = matchedType.GetConstructor(Type.EmptyTypes);
                    action = (ResponseAction)info.Invoke(new object[] { });
                }
                else
                {
                    // The subclass's static Compile is found by name and called with the line, the
                    // captured words and the configuration. An exception it throws reaches the
                    // caller wrapped in a TargetInvocationException by MethodBase.Invoke.
                    MethodInfo compileMethod = matchedType.GetMethod("Compile");
                    action = (ResponseAction)compileMethod.Invoke(null, new object[] { line, parameters.ToArray(), configuration });
                }

                // These assignments run after Compile and replace anything it stored, so the
                // comment text taken from the line always becomes the description.
                action.configuration = configuration;

                // Add any comment
                action.Description = desc;

                // This check runs before the action is appended, so a CBus action sees only the
                // actions before it.
                if (action is ActionCbus)
                    ((ActionCbus)action).CheckForConcatenation(actionList);

                actionList.Add(action);

                return action;
            }
            else
            {
                throw new Exception(string.Format("Invalid syntax: {0}", line));
            }
        }

        // Decode the action codes that go into the NetX Computer Interface
        // ---------------------------------------------------------------------
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            byte actionCode;

            foreach (Type type in GetResponseActionTypes())
            {
                // A throwaway instance is built for every type tried, including ones that do not
                // match, and each one advances NextId.
                ConstructorInfo constructorInfo = type.GetConstructor(Type.EmptyTypes);
                ResponseAction action = (ResponseAction)constructorInfo.Invoke(new object[] { });

                FieldInfo actionCodeField = type.GetField("ActionCode");
                if (actionCodeField == null)
                    continue;

                try
                {
                    // The unboxing cast succeeds only for a field declared as byte; any other
                    // field type throws here, and that type is skipped.
                    actionCode = (byte)actionCodeField.GetValue(null);
                }
                catch (Exception)
                {
                    continue;
                }

                if (codes[index] == (byte)actionCode)
                {
                    MethodInfo decodeInfo = type.GetMethod("Decode");
                    int oldindex = index;

                    if (decodeInfo == null)
                    {
                        // With no Decode method, codes below 0x40 and the codes 0xC0, 0xC1, 0xC4
                        // and 0xFF are single-byte actions: the default instance is kept and index
                        // moves past one byte. Any other code throws.
                        if (actionCode < 0x40 || actionCode == 0xC0 || actionCode == 0xC1 || actionCode == 0xC4 || actionCode == 0xFF)
                        {
                            ++index;
                            action.configuration = configuration;
                        }
                        else
                        {
                            throw new Exception(string.Format("No decode method for code {0}", codes[index]));
                        }
                    }
                    else
                    {
                        try
                        {
                            // The ref argument travels in the object array, and Invoke writes the
                            // updated value back into info[1]. That value is copied to index only
                            // after a successful call, so a throwing Decode leaves the caller's
                            // position unchanged.
                            object[] info = new object[] { codes, index, configuration };
                            action = (ResponseAction)decodeInfo.Invoke(null, info);
                            action.configuration = configuration;
                            index = (int)info[1];
                        }
                        catch (Exception)
                        {
                            // For code 0xC5, a failure in any type other than ActionSendRS232 lets
                            // the search go on to later types with the same code. Every other
                            // failure propagates.
                            if (actionCode == 0xC5 && !(action is ActionSendRS232))
                                continue;
                            else
                                throw;
                        }
                    }
                    // The consumed bytes are kept on the action, except a final 0xFF terminator.
                    // For example, consuming C5 41 42 FF stores C5 41 42.
                    for (int i = oldindex; i < index; i++)
                    {
                        if (i == index - 1 && codes[i] == 255)
                            break;
                        action.ActionCodes.Add(codes[i]);
                    }
                    return action;
                }
            }

            // Fail safe unknown action fallback
            actionCode = codes[index++];

            // The code's range decides how many bytes follow: none below 0x40, one below 0x80, two
            // below 0xC0, and otherwise a list ending at 0xFF. These fallback actions get neither
            // a configuration nor ActionCodes.
            if (actionCode < 0x40)
            {
                ActionUnknown1 action1 = new ActionUnknown1();
                action1.ActionCode = actionCode;
                return action1;
            }
            else if (actionCode < 0x80)
            {
                ActionUnknown2 action2 = new ActionUnknown2();
                action2.ActionCode = actionCode;
                action2.Parameter1 = codes[index++];
                return action2;
            }
            else if (actionCode < 0xc0)
            {
                ActionUnknown3 action3 = new ActionUnknown3();
                action3.ActionCode = actionCode;
                action3.Parameter1 = codes[index++];
                action3.Parameter2 = codes[index++];
                return action3;
            }
            else
            {
                ActionUnknown4 action4 = new ActionUnknown4();
                action4.ActionCode = actionCode;

                StringBuilder sb = new StringBuilder();
                while (true)
                {
                    if (sb.Length > 0) sb.Append(",");
                    sb.Append(codes[index].ToString());
                    // The 0xFF terminator is included in Parameters, and index is left on it
                    // rather than past it. For example, C8 05 FF gives "5,255" with index at the
                    // FF.
                    if (codes[index] == 0xff)
                        break;
                    ++index;
                }
                action4.Parameters = sb.ToString();
                return action4;
            }
        }
        #endregion

        // List of ResponseAction types
        // ---------------------------------------------------------------------
        private static List<Type> responseActionTypes = new List<Type>();

        public static List<Type> GetResponseActionTypes()
        {
            // The list is filled on the first call only; later calls reuse the cached list.
            if (responseActionTypes.Count == 0)
            {
                // Get a list of Response action classes
                // -------------------------------------------------------------
                Assembly assembly = Assembly.GetAssembly(typeof(ResponseAction));
                List<Type> typeList = new List<Type>();
                // Only public types of this assembly whose direct base class is named
                // ResponseAction or ActionBranch are kept. A subclass further down the hierarchy
                // is not collected.
                typeList.AddRange(assembly.GetExportedTypes());

                foreach (Type type in typeList)
                {
                    if (type.BaseType == null)
                        continue;

                    if (type.BaseType.Name == "ResponseAction" || type.BaseType.Name == "ActionBranch")
                    {
                        responseActionTypes.Add(type);
                        // Have to invoke the default constructor to get
                        // all the static data loaded
                        ConstructorInfo info = type.GetConstructor(Type.EmptyTypes);
                        info.Invoke(new object[] { });
                    }
                }
            }

            // The list is sorted in place on every call, and callers receive the shared cached
            // list itself rather than a copy.
            responseActionTypes.Sort(CompareTypeName);
            return responseActionTypes;
        }

        public static Type GetResponseActionType(string actionName)
        {
            // The match is exact and case-sensitive on the short type name. When no type matches,
            // the method throws with the requested name in the message.
            Type actionType = null;
            foreach (Type type in GetResponseActionTypes())
            {
                if (type.Name == actionName)
                {
                    actionType = type;
                    break;
                }
            }
            if (actionType == null)
                throw new Exception(string.Format("Invalid action type name: {0}", actionName));

            return actionType;
        }

        /// <summary>
        /// Compare names for sort purposes but leave [RS232 Send] last
        /// [RS232 Send] uses '[' and ']' in it's name which trips up the SmartPropertyGrid
        /// </summary>
        private static int CompareTypeName(Type x, Type y)
        {
            // All other names use string.CompareTo on the short type name.
            if (x.Name == "ActionSendRS232")
                return 1;
            else if (y.Name == "ActionSendRS232")
                return -1;
            else
                return x.Name.CompareTo(y.Name);
        }
    }
}
