/*
 * Compiles, encodes, decodes and edits the action programs of a configuration's responses. Source
 * lines compile into an action tree in which ResponseIf nodes own their if and else lists.
 * EncodeResponses flattens each tree into a normalized list using branch actions or skip/marker
 * actions, generates byte codes, allocates response numbers as byte slots in the configuration
 * image and then patches branch distances. Decode reads the image back into normalized lists,
 * trees and source lines. Unpack and Pack move between the tree and a flat editing list. Static
 * fields hold the working state of one normalization or decode pass at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// A response keeps its program in three forms: the tree, the normalized list that codes come
	/// from, and the editing list. The setters do nothing to keep these in step; each form changes
	/// only when Compile, Denormalize, Pack, a normalize method, a decode method or Unpack rewrites
	/// it. Number, name, parent and baseNumber come from the inherited list item.
	/// </summary>
	[Serializable]
    public class Response : ConfigListItem
    {
        /// <summary>
        /// Upper bound of response numbers in the allocation bitmap of AllocateResponseNumbers; the
        /// array gets one extra entry so numbers can index it directly from 1.
        /// </summary>
        public const int RESPONSE_SLOTS = 2560;
 
        /// <summary>
        /// When true, AllocateResponseNumbers keeps the current Number and reserves its slots
        /// before placing any other response; Decode sets it on every response it reads from the
        /// image.
        /// </summary>
        private bool fixedNumber           = false;
        private string description         = "";
        /// <summary>
        /// The action tree; ResponseIf nodes own their if and else lists. ToSource turns it into
        /// source lines and the normalize methods flatten it.
        /// </summary>
        private List<ResponseAction> actions           = new List<ResponseAction>();
        /// <summary>
        /// Flat list with conditions already turned into branch, skip, marker or exit actions.
        /// ActionCodes, branch fixups and reference scans read this list, so it reflects the tree
        /// only as of the last normalize or decode.
        /// </summary>
        private List<ResponseAction> normalizedActions = new List<ResponseAction>();
        /// <summary>
        /// Flat editing form filled by Unpack and read back by Pack; the contents of an if follow
        /// its ResponseIf copy up to the matching ResponseEndIf.
        /// </summary>
        private List<ResponseAction> unpackedActions   = new List<ResponseAction>();
        /// <summary>
        /// Source lines as written by ToCCL; GetCodeLines, the source scan in GetReferences and
        /// ReplaceChangedNames work on this text rather than on the actions.
        /// </summary>
        private string[] actionSource      = new string[0];
        /// <summary>
        /// Set by FlagOmittedResponses and by allocation when a block runs past the slot limit;
        /// omitted responses get no first-fit slot and are ignored by AdjustActionCodes.
        /// </summary>
        private bool omitted               = false;
        /// <summary>
        /// How many do-response actions here target a response numbered above 255, as last counted
        /// by AdjustActionCodes; a change to it makes EncodeResponses allocate again.
        /// </summary>
        private int actionCodeIncrement    = 0;
        /// <summary>
        /// Messages added during allocation and branch fixup; compile messages go to the list the
        /// caller hands to Compile.
        /// </summary>
        private List<string> errors      = new List<string>();

        /// <summary>
        /// Positions in the flat list of branches whose Offset still holds a placeholder Id;
        /// NormalizeActionsUsingBranch replaces each with the placeholder's list index once
        /// flattening is done.
        /// </summary>
        [NonSerialized]
        private static List<int> branchReferences = new List<int>();
        /// <summary>
        /// Shared lookup: during branch normalization it maps a placeholder Id to its list index,
        /// and during DecodeActions it maps a byte position to the index of the action starting
        /// there. Both clear it first, so only one such pass can use it at a time.
        /// </summary>
        [NonSerialized]
        private static Dictionary<int, int> branchTargets = new Dictionary<int, int>();
        /// <summary>
        /// Cache for GetResponseReferences, keyed by "type|name", holding the names of the
        /// responses that refer to that key.
        /// </summary>
        [NonSerialized]
        private static Dictionary<string, List<string>> responseReferences 
        	= new Dictionary<string, List<string>>();
        /// <summary>
        /// Argument and name loaded by the most recently emitted fetch action; while the next
        /// condition matches it, no new fetch is emitted. Null means the current value is unknown.
        /// Because it is static, it carries from one action list into the next until
        /// EncodeResponses clears it for each response.
        /// </summary>
        [NonSerialized]
        public static LastInputData lastInputData = null;
        /// <summary>
        /// Saves lastInputData before an if or else body is flattened, so the value can be compared
        /// and restored afterwards.
        /// </summary>
        [NonSerialized]
        private static Stack<LastInputData> lastInputDataStack = 
             new Stack<LastInputData>();


		/// <summary>
		/// Columns added per if level in Unpack and AdjustIndents.
		/// </summary>
		[NonSerialized]
		public const int IndentSize = 2;
	    /// <summary>
	    /// Current depth while Unpack walks the tree; Unpack resets it to zero each time.
	    /// </summary>
	    [NonSerialized]
		private int indent = 0;

        [XmlAttribute]
        [SRCategory("ResponseProperties")]
        [SRDisplayName("Fixed")]
        [SRDescription("_ResponseFixed")]
        [Listable(false)]
        
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [PropertyFeel("checkbox")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(1)]
        public bool Fixed
        {
            get { return fixedNumber; }
            set { fixedNumber = value; }
        }

        [SRCategory("ResponseProperties")]
        [SRListName("NumberShort")]
        [XmlAttribute]
        [SRDisplayName("Number")]
        [SRDescription("_ResponseNumber")]
        
        [PropertyFeel("list")]
        [SortedProperty(2)]
        public override int Number
        {
            get { return number; }
            set { number = value; }
        }

        [XmlAttribute]
        [SortedProperty(3)]
        [SRCategory("ResponseProperties")]
        [SRDisplayName("Description")]
        [SRDescription("_ResponseDescription")]
        [Listable(false)]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [SRCategory("ResponseProperties")]
        [XmlAttribute]
        [SRDescription("_ResponseName")]
        [SRDisplayName("Name")]
        [Listable(false)]
        [SortedProperty(4)]
        [PropertyValidator(typeof(PropertyValidatorName))]
        public override string Name
        {
            get { return name; }
            set { name = value; }
        }
       
        /// <summary>
        /// Read-only copies of Name and Description that appear as list columns but are hidden from
        /// the property grid.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [Listable(true)]
        [SortedProperty(3)]
        [SRDisplayName("Name")]
        public string ListName
        {
            get { return name; }
        }

        [Listable(true)]
        [SortedProperty(4)]
        [XmlIgnore]
        [Browsable(false)]
        [SRDisplayName("Description")]
        public string ListDescription
        {
            get { return description; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public List<ResponseAction> Actions
        {
            get { return actions; }
            set { actions = value; }
        }
        
        [XmlIgnore]
        [Browsable(false)]
        public List<ResponseAction> NormalizedActions
        {
            get { return normalizedActions; }
            set { normalizedActions = value; }
        }
        
        [XmlIgnore]
        [Browsable(false)]
        public List<ResponseAction> UnpackedActions
        {
            get { return unpackedActions; }
            set { unpackedActions = value; }
        }

        /// <summary>
        /// Concatenates the codes of every normalized action in list order and appends 0xff as the
        /// terminator. A new list is built on each read, so changing the result does not change the
        /// response. An empty response yields only the terminator: one byte, which still takes one
        /// slot.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public List<byte> ActionCodes
        {
            get
            {
                List<byte> result = new List<byte>();
                foreach (ResponseAction action in normalizedActions)
                {
                    result.AddRange(action.ActionCodes);
                }
                result.Add(0xff); // terminator
                return result;
            }
        }

        /// <summary>
        /// The same bytes as text for the XML attribute, with placeholders skipped. Actions are
        /// separated by ", " and the bytes inside one action by ",". Example: codes [10] and
        /// [130,5] give "10, 130,5, 255"; an empty list gives "255".
        /// </summary>
        [Browsable(false)]
        [XmlAttribute]
        public string ActionCodeString
        {
            get
            {
                StringBuilder result = new StringBuilder();
                foreach (ResponseAction action in normalizedActions)
                {
					if (action is ActionPlaceholder) continue;
                    if (result.Length > 0) result.Append(", ");
                    for (int i = 0; i < action.ActionCodes.Count; ++i)
                    {
                        if (i > 0) result.Append(",");
                        result.Append(string.Format("{0}",action.ActionCodes[i]));
                    }
                }
                if (result.Length > 0) result.Append(", ");
                result.Append("255");
                return result.ToString();
            }
            set
            {
                
            }
        }

        [Browsable(false)]
        public string[] ActionSource
        {
            get { return actionSource; }
            set { actionSource = value; }
        }

        /// <summary>
        /// True when the parent configuration reports any reference to this response;
        /// FlagOmittedResponses uses it to drop unreferenced responses.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool Referenced
        {
            get { return parent.GetReferences(this).Count > 0; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public  bool Omitted
        {
           get { return omitted; }
           set{omitted = value;}
        }
       
        [Browsable(false)]
        [XmlIgnore]
        public int ActionCodeIncrement
        { 
			get { return actionCodeIncrement; }
			set { actionCodeIncrement = value; }
		}

        [Browsable(false)]
        public List<string> Errors
        {
            get { return errors; }
            set { errors = value; }
        }


        /// <summary>
        /// baseNumber 1 makes number 1 address the first slot at RespAddr in Encode and GetIoData.
        /// </summary>
        public Response()
        {
            baseNumber = 1;
            mayBeReferenced = true;
            errors = new List<string>();
        }

        /// <summary>
        /// Numbers from 1 as in the default constructor; number and name are passed to the base.
        /// </summary>
        public Response(Configuration parent,int number,string name)
           : base(parent,number,name)
        {
            baseNumber = 1;
            mayBeReferenced = true;
        }

        public static string GetHeading()
        {
            return SR.GetString("Responses");
        }

        /// <summary>
        /// Writes a header line with name, number, "Fixed=Yes" only when fixed, and the quoted
        /// description; then every source line; then the code string on a line starting with "!",
        /// the prefix Compile turns into a comment; and finally End Response.
        /// </summary>
        public override string ToCCL()
        {
            StringBuilder result = new StringBuilder();
            result.Append(string.Format("Response={0}, Number={1}",name,number));
            if (fixedNumber) result.Append(", Fixed=Yes");
            result.AppendLine(string.Format(", Description=\"{0}\"",description));
            foreach (string line in actionSource)
            {
                result.AppendLine(line);
            }
            result.AppendLine(string.Format("! ActionCodes={0}",ActionCodeString));
            result.AppendLine("End Response");
            return result.ToString();
        }

        /// <summary>
        /// Slot address is RespAddr + (Number - baseNumber) * BytesPerResponse; with RespAddr 1000,
        /// 4 bytes per response and Number 3 that is 1008. All codes are written from there, so a
        /// response longer than one slot runs into the following slots, which
        /// AllocateResponseNumbers reserves for it. ActionCodes and Number must already be final.
        /// </summary>
        public override void Encode()
        {
            int i = parent.IoMap.GetValue("RespAddr")
                  + (number - baseNumber) * parent.BytesPerResponse;
            foreach (byte action in ActionCodes)
            {
                parent.Image[i++] = action;
            }
        }
        
        public override void Decode()
        {
            
        }

        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            
        }

        /// <summary>
        /// The whole response area: it starts at RespAddr and spans HResponseCount times
        /// numrespcodes bytes.
        /// </summary>
        public static void GetIoMapRange(List<IoMapRange> rangeList,Configuration configuration)
        {
            rangeList.Add(new IoMapRange(
                configuration.IoMap.GetValue("RespAddr"), 
                configuration.IoMap.GetValue("HResponseCount") *
                configuration.IoMap.GetValue("numrespcodes")));
        }

        /// <summary>
        /// Text of the form "(start) = b,b,...,255", with start computed as in Encode and the
        /// terminator always last; start 1008 with codes 10 and 20 gives "(1008) = 10,20,255".
        /// </summary>
        public override string GetIoData(string name)
        {
            StringBuilder result = new StringBuilder();
            int start = parent.IoMap.GetValue("RespAddr") + 
			           (number - baseNumber) * parent.BytesPerResponse;
            result.Append(string.Format("({0}) = ",start));
            foreach (ResponseAction action in normalizedActions)
            {
                foreach (byte b in action.ActionCodes)
                {
                    result.Append(string.Format("{0},",b));
                }
            }
            result.Append("255");
            return result.ToString();
        }

        /// <summary>
        /// Public entry: compiles all source lines, starting at the first, into an action tree;
        /// lines that fail add their message to errors.
        /// </summary>
        public static List<ResponseAction> Compile(
            string[] source,Configuration configuration,
            List<string> errors)
        {
            
            int offset = 0;
            return Compile(new List<string>(source),ref offset,configuration,errors);
        }

        
        /// <summary>
        /// Walks the lines from offset. The offset is passed by reference to ResponseIf.Compile, so
        /// a nested if block consumes its own lines. errors is cleared first, so it lists only this
        /// compile's problems.
        /// </summary>
        private static List<ResponseAction> Compile(List<string> lines,ref int offset,
                        Configuration configuration,List<string> errors)
        {
            List<ResponseAction> result = new List<ResponseAction>();
            if (errors == null) errors = new List<string>();
            else errors.Clear();
            while (offset < lines.Count)
            {
                string responseLine = 
                    lines[offset].Trim();
               
                // A line starting with "!" becomes an ActionComment holding the trimmed text after
                // the "!"; "! wake up" stores "wake up".
                if (responseLine.StartsWith("!"))
                {
                    ActionComment comment = new ActionComment();
                    comment.Description = responseLine.Substring(1).Trim();
                    result.Add(comment);
                    offset++;
                }
                else
                if (responseLine.Length == 0)
                {
                    offset++;
                }
                else
                {
                    // Words are split on single spaces and only the first word decides. "If" in
                    // any letter case hands the block to ResponseIf.Compile, which advances offset
                    // itself.
                    string[] w = responseLine.Split(' ');
                    if (w[0].Trim().ToLower() == "if")
                    {
                        try
                        {
                            ResponseIf.Compile(result,lines,ref offset,configuration,ref errors);
                        }
                        catch (Exception e)
                        {
                            if (e.InnerException != null) errors.Add(e.InnerException.Message);
                            else errors.Add(e.Message);
                        }
                    }
                    else
                    {
                        if (responseLine.Length > 0)
                        {
                            try
                            {
                                // Every other non-empty line goes to ResponseAction.Compile, which
                                // appends to result. A failing line records its message,
                                // preferring the inner exception's, and the loop still moves on,
                                // so one bad line does not stop the rest.
                                ResponseAction.Compile(result, responseLine,configuration,0);
                            }
                            catch (Exception ex)
                            {
                                if (ex.InnerException != null) errors.Add(ex.InnerException.Message);
                                else errors.Add(ex.Message);
                                
                            }
                        }
                        offset++;
                    }
                }
            }
            return result;
           
        }

        
        /// <summary>
        /// Turns a tree back into source lines: each action's text is split on '\n', each piece
        /// trimmed, and empty pieces dropped, so a multi-line if becomes several entries.
        /// </summary>
        public static string[] ToSource(List<ResponseAction> responseActions,Configuration configuration)
        {
            List<string> result = new List<string>();
            foreach (ResponseAction action in responseActions)
            {
                string[] lines = action.ToSource().Split('\n');
                foreach (string line in lines)
                {
                    if (line.Length > 0) result.Add(line.Trim());
                }
            }
            return result.ToArray();
        }

        
        /// <summary>
        /// Full build of every response's codes. Each tree is first flattened, with branch actions
        /// when the modules allow them and skip/marker actions otherwise. Then, for up to five
        /// passes, codes are generated, long branches get relay vectors, numbers are allocated and
        /// codes regenerated. Branch distances are patched only after the loop, and the responses
        /// are finally sorted by Number.
        /// </summary>
        public static void EncodeResponses(Configuration configuration)
        {
            foreach (Response response in configuration.Responses)
            {
                // Reset for each response, so no response relies on a value fetched by the one
                // before it.
                Response.lastInputData = null;
                Response.lastInputDataStack.Clear();
                if (configuration.Modules.UseBranchActions)
                    response.NormalizedActions = NormalizeActionsUsingBranch(
                                response.Actions, configuration);
                else
                    response.NormalizedActions = NormalizeActionsUsingSkip(
                                response.Actions, configuration);
            }
            
           // Omission is decided once, before the loop, so every allocation pass sees the same
           // set.
           FlagOmittedResponses(configuration); 
           bool done = true;
           // done holds AdjustActionCodes' result, which is true when some count changed. The loop
           // therefore repeats while counts change and stops after the first stable pass or after
           // five passes.
           for (int i = 0; done && i < 5; ++i)
           {
               GenerateActionCodes(configuration);
               // Codes are generated again only when vectors were inserted, so the new branches
               // also get codes.
               if (InsertBranchVectors(configuration))
                   GenerateActionCodes(configuration);
               AllocateResponseNumbers(configuration);
               GenerateActionCodes(configuration);
               done = AdjustActionCodes(configuration);
           } 
           // Must follow the last GenerateActionCodes: it writes into ActionCodes[1] of each
           // branch, and a later generation replaces those lists.
           FixupBranchOffsets(configuration); 
           // Puts the responses in slot order for later output.
           configuration.Responses.Sort(CompareNumber);

		}

        
        /// <summary>
        /// Encodes every non-placeholder action of every response into a fresh code list.
        /// configuration.ActionPadding is reset for each response and read after its actions are
        /// encoded, so any padding the encoders leave there applies to that response alone.
        /// </summary>
        private static void GenerateActionCodes(Configuration configuration)
        {
            foreach (Response response in configuration.Responses)
            {
                configuration.ActionPadding = 0;
                foreach (ResponseAction action in response.NormalizedActions)
                {
					if (action is ActionPlaceholder) continue;
                    action.ActionCodes = new List<byte>(action.Encode());
                }
                // Back up through the actions to find the last active one
                if (response.NormalizedActions.Count > 0)
                {
                    // Steps back past trailing placeholders to the last action that produced
                    // codes; the trimming below edits that action's list in place.
                    int i = response.NormalizedActions.Count - 1;
                    while (i >= 0 && response.NormalizedActions[i] is ActionPlaceholder)
                    {
                        --i;
                    }
					ResponseAction lastAction = response.NormalizedActions[i];
					List<byte> actionCodes = lastAction.ActionCodes;

					// A final pair 15,254 is dropped when the action has more than two bytes;
					// [40,15,254] becomes [40].
					if (actionCodes.Count > 2 && 
                        actionCodes[actionCodes.Count - 2] == 15 &&
                        actionCodes[actionCodes.Count - 1] == 254)
                        actionCodes.RemoveRange(actionCodes.Count - 2,2);
                    
					// If the last action is an announce-words action ending in 255, that byte is
					// dropped; if it is a marker, its last byte is dropped.
					if (actionCodes.Count > 0 && actionCodes[0] == ActionAnnounceWords.ActionCode)
                    {
                        if (actionCodes[actionCodes.Count - 1] == 255)
                            actionCodes.RemoveAt(actionCodes.Count - 1);
                    }
                    else if (actionCodes.Count > 0 && actionCodes[0] == ActionMarker.ActionCode)
                    {
                        actionCodes.RemoveRange(actionCodes.Count - 1,1);
                    }
					// ActionPadding bytes of 0xff are then appended to the last action's codes.
					for (int j = 0;j < configuration.ActionPadding;++j)
					{
                        actionCodes.Add(0xff);
					}
                }
            }
        }

        
	    /// <summary>
	    /// Keeps each branch within reach. For a branch at i, code lengths of the actions after it
	    /// are summed toward its target; once the sum passes 100, two unconditional branches are
	    /// inserted, the first jumping over the second and the second going on to the old target.
	    /// The long branch is pointed at the second one and is relayed from there. Returns true if
	    /// anything was inserted.
	    /// </summary>
	    private static bool InsertBranchVectors(Configuration configuration)    
	    {
		    bool found = false;
		    foreach (Response response in configuration.Responses)
		    {
			    for (int i = 0;i < response.NormalizedActions.Count;++i)
			    {
				    ActionBranch branch 
					     = response.NormalizedActions[i]
					     as ActionBranch;
				    if (branch != null)
				    {
					    // Offset here is still a list index, as set by
					    // NormalizeActionsUsingBranch, not a byte distance.
					    int target = branch.Offset;
					    int length = 0;
					    for (int j = i + 1;j < target;++j)
					    {
						    length += (byte)response.NormalizedActions[j].ActionCodes.Count;
						    if (length > 100) 
						    {
							    // Worked example: a branch at 0 with target 20, where the sum
							    // first exceeds 100 at j=6. insertPoint is 5, so the new branches
							    // sit at 5 (to 7, the action that was at 5) and at 6 (to 22, the
							    // old target after two insertions), and the branch at 0 now
							    // targets 6.
							    int insertPoint = j - 1;
							    response.NormalizedActions.Insert(insertPoint,
								    new ActionBranch(configuration,insertPoint + 2));
							    response.NormalizedActions.Insert(insertPoint + 1,
								    new ActionBranch(configuration,target + 2));
							    branch.Offset = insertPoint + 1; 
							    // Every other branch whose target lies beyond insertPoint moves by
							    // 2 to follow the shifted actions. The original branch and the two
							    // new ones already hold the right targets.
							    for (int k = 0;k < response.NormalizedActions.Count;++k)
							    {
								    if (k == i || k == insertPoint || k == insertPoint + 1) continue;
								    branch = response.NormalizedActions[k] as ActionBranch;
								    if (branch != null)
								    {
									    if (branch.Offset > insertPoint)
									    {
										    branch.Offset += 2;
									    }
								    }
							    }
							    found = true;
							    break;
						    }
					    }
				    }
			    }
		    }
		    return found;
	    }

        /// <summary>
        /// Flattens a tree for branch-style codes. Placeholder Ids stand in for targets while
        /// flattening; afterwards each recorded branch gets its placeholder's list index. Example:
        /// "If X = 3 Then A Else B" gives fetch X, BranchIfNotEqual 3 to index 4, A, Branch to
        /// index 6, placeholder, B, placeholder. A false test lands where B starts, and the branch
        /// after A jumps past B.
        /// </summary>
        public static List<ResponseAction> NormalizeActionsUsingBranch(
            List<ResponseAction> responseActions,Configuration configuration)
        {
            branchReferences.Clear();
            branchTargets.Clear();
            List<ResponseAction> result = new List<ResponseAction>();
            NormalizeActionListUsingBranch(result,responseActions,configuration);
            foreach (int branch in branchReferences)
            {
                // Offset held a placeholder Id; branchTargets turns it into the index at which
                // that placeholder was added.
                ActionBranch branchAction = (ActionBranch)result[branch];
                int target    = branchAction.Offset;
                branchAction.Offset = branchTargets[target];
            }
            return result;
        }

        // ActionBranch needs to generate two actions in ResponseIfs.
        // An ActionPlaceholder object is inserted to provide the needed
        // flat action with an id for the destination of its branch.
        private static void NormalizeActionListUsingBranch(
            List<ResponseAction> flatList,
            List<ResponseAction>  responseActions,Configuration configuration)
        {
             // Roles by position: atPlaceholder is placed right before the if body when an Or
             // needs a jump into it; endPlaceholder goes after the body and after any jump over
             // the else part; elsePlaceholder goes after the else actions.
             ActionPlaceholder endPlaceholder = null;
             ActionPlaceholder elsePlaceholder = null;
             ActionPlaceholder atPlaceholder = null;
            foreach (ResponseAction action in responseActions)
            {
                ResponseIf responseIf = action as ResponseIf;
                if (responseIf == null)
                {
                    // Plain actions are copied as they are; one that loads a value updates
                    // lastInputData, so a following condition on the same argument needs no fetch.
                    flatList.Add(action);
                    if (action.LastInputData != null) lastInputData = action.LastInputData;
                }
                else 
                {
                     atPlaceholder = new ActionPlaceholder();
                     endPlaceholder = new ActionPlaceholder();
                     elsePlaceholder = new ActionPlaceholder();
                    for (int i = 0;i < responseIf.Conditions.Count;++i)
                    {
                        ResponseCondition condition = responseIf.Conditions[i];
                        condition.Configuration = configuration;
                        // A LastActionValue condition tests whatever the previous action left, so
                        // no fetch is added. Otherwise a fetch is added only when the loaded
                        // argument or name differs, so the second test of "X = 3 Or X = 5" reuses
                        // the first fetch.
                        if (condition.Argument == ResponseCondition.ArgumentType.LastActionValue)
                        {
                        }
                        else if (lastInputData == null || 
                                 condition.Argument != lastInputData.Argument ||
                                 condition.Name != lastInputData.Name)
                        {
                            ResponseAction argumentAction 
                                = GetArgumentAction(condition, configuration);
                            argumentAction.Configuration = configuration;
                            flatList.Add(argumentAction);
                            lastInputData = new LastInputData(
                                condition.Argument,condition.Name);
                        }
                        // Records the index that the branch added below will occupy, so its
                        // placeholder Id can later be swapped for a list index.
                        branchReferences.Add(flatList.Count);
                        Type type = ResponseCondition.ComparisonTypes[(int)condition.Argument];
                        byte argumentValue = (byte)condition.ArgumentValue;
                        // Keypad and door-station values are shifted by 64 and 48 before the
                        // comparison; Denormalize subtracts the same amounts.
                        if (condition.Argument == ResponseCondition.ArgumentType.KeypadId)
                            argumentValue += 64;
                        else if (condition.Argument == ResponseCondition.ArgumentType.DoorStationId)
                            argumentValue += 48;
                        // Each condition but the last of an Or jumps to atPlaceholder, into the
                        // body, when it holds. The last condition, and every condition of a non-Or
                        // if, jumps to endPlaceholder, past the body, when it fails. Example "If X
                        // = 3 Or X = 5": fetch X, BranchIfEqual 3 into the body, BranchIfNotEqual
                        // 5 past it, placeholder, body.
                        if (type == typeof(ResponseCondition.ZeroComparison))
                        {
			                if (responseIf.Combination == ResponseIf.CombineWith.Or && i < responseIf.Conditions.Count - 1)
                            {
                                if (condition.ZeroCompare == ResponseCondition.ZeroComparison.EqualsZero)
                                    flatList.Add(new ActionBranchIfZero(configuration,
                                        atPlaceholder.Id));
                                else
                                    flatList.Add(new ActionBranchIfNonZero(configuration,
                                        atPlaceholder.Id));
                            }
                            else
                            {
                                if (condition.ZeroCompare == ResponseCondition.ZeroComparison.EqualsZero)
                                    flatList.Add(new ActionBranchIfNonZero(configuration,
                                        endPlaceholder.Id));
                                else
                                    flatList.Add(new ActionBranchIfZero(configuration,
                                        endPlaceholder.Id));
                            }
                        }
                        else 
                        {
                            // Strict comparisons use the two available range tests by adding one:
                            // as a direct test X > 3 becomes X >= 4, and as a failing test it
                            // becomes X < 4; X <= 3 likewise uses 4.
                            if (responseIf.Combination == ResponseIf.CombineWith.Or && i < responseIf.Conditions.Count - 1)
                            {
                                if (condition.Compare == ResponseCondition.Comparison.Equals)
                                {
                                    // An equality test against 0 uses the zero tests rather than a
                                    // compare with a value.
                                    if (argumentValue == 0)
                                        flatList.Add(new ActionBranchIfZero(configuration,
                                            atPlaceholder.Id));
                                    else
                                        flatList.Add(new ActionBranchIfEqual(configuration,
                                            argumentValue,
                                            atPlaceholder.Id));
                                }
                                else if (condition.Compare == ResponseCondition.Comparison.NotEquals)
                                {
                                    if (argumentValue == 0)
                                        flatList.Add(new ActionBranchIfNonZero(configuration,
                                            atPlaceholder.Id));
                                    else
                                        flatList.Add(new ActionBranchIfNotEqual(configuration,
                                            argumentValue,
                                            atPlaceholder.Id));
                                }
                                else if (condition.Compare == ResponseCondition.Comparison.GreaterThan)
                                    flatList.Add(new ActionBranchIfGreaterThanOrEqual(
                                        configuration,(byte)(argumentValue + 1),
                                        atPlaceholder.Id));
                                else if (condition.Compare == ResponseCondition.Comparison.GreaterThanOrEquals)
                                    flatList.Add(new ActionBranchIfGreaterThanOrEqual(
                                        configuration,argumentValue,
                                        atPlaceholder.Id));
                                else if (condition.Compare == ResponseCondition.Comparison.LessThan)
                                    flatList.Add(new ActionBranchIfLessThan(
                                        configuration,argumentValue,
                                        atPlaceholder.Id));
                                else if (condition.Compare == ResponseCondition.Comparison.LessThanOrEquals)
                                    flatList.Add(new ActionBranchIfLessThan(
                                        configuration,(byte)(argumentValue + 1),
                                        atPlaceholder.Id));
                            }
                            else 
                            {
                                // Here each branch tests the opposite of the condition, so control
                                // leaves the body when the condition is false: Equals 7 emits
                                // BranchIfNotEqual 7.
                                if (condition.Compare == ResponseCondition.Comparison.Equals)
                                {
                                    if (argumentValue == 0)
                                        flatList.Add(new ActionBranchIfNonZero(configuration,
                                            endPlaceholder.Id));
                                    else
                                        flatList.Add(new ActionBranchIfNotEqual(configuration,
                                            argumentValue,
                                            endPlaceholder.Id));
                                }
                                else if (condition.Compare == ResponseCondition.Comparison.NotEquals)
                                {
                                    if (argumentValue == 0)
                                        flatList.Add(new ActionBranchIfZero(configuration,
                                            endPlaceholder.Id));
                                    else
                                        flatList.Add(new ActionBranchIfEqual(configuration,
                                            argumentValue,
                                            endPlaceholder.Id));
                                }
                                else if (condition.Compare == ResponseCondition.Comparison.GreaterThan)
                                    flatList.Add(new ActionBranchIfLessThan(
                                        configuration,(byte)(argumentValue + 1),
                                        endPlaceholder.Id));
                                else if (condition.Compare == ResponseCondition.Comparison.GreaterThanOrEquals)
                                    flatList.Add(new ActionBranchIfLessThan(
                                        configuration,argumentValue,
                                        endPlaceholder.Id));
                                else if (condition.Compare == ResponseCondition.Comparison.LessThan)
                                    flatList.Add(new ActionBranchIfGreaterThanOrEqual(
                                        configuration,argumentValue,
                                        endPlaceholder.Id));
                                else if (condition.Compare == ResponseCondition.Comparison.LessThanOrEquals)
                                    flatList.Add(new ActionBranchIfGreaterThanOrEqual(
                                        configuration,(byte)(argumentValue + 1),
                                        endPlaceholder.Id));
                            }
                        }
                    }
                    // Only an Or with more than one condition needs the entry point; its index
                    // goes into branchTargets before the placeholder is added.
                    if (responseIf.Conditions.Count > 1 && responseIf.Combination == ResponseIf.CombineWith.Or)
                    {
                        branchTargets.Add(atPlaceholder.Id,flatList.Count);
                        flatList.Add(atPlaceholder);
                    }
                    // The loaded value is saved around the body. If the body loaded something
                    // else, nullZero is set, because after the if it is unknown which path ran;
                    // the value is then cleared at the end.
                    lastInputDataStack.Push(lastInputData);
                    NormalizeActionListUsingBranch(flatList,responseIf.IfActions,configuration);
                    bool nullZero = lastInputData != lastInputDataStack.Peek();
                    lastInputData = lastInputDataStack.Pop();
                    // With an else part, the body ends in an unconditional branch over the else
                    // actions; its index is recorded like those of the conditional branches.
                    if (responseIf.ElseActions.Count > 0)
                    {
                        branchReferences.Add(flatList.Count);
                        flatList.Add(new ActionBranch(configuration,elsePlaceholder.Id));
                    }
                    // The target of a failing condition is placed here, after that branch. A false
                    // condition thus lands at the start of the else actions, or just after the if
                    // when there are none.
                    branchTargets.Add(endPlaceholder.Id,flatList.Count);
                    flatList.Add(endPlaceholder);
                    if (responseIf.ElseActions.Count > 0)
                    {
                        lastInputDataStack.Push(lastInputData);
                        NormalizeActionListUsingBranch(flatList,responseIf.ElseActions,
                                configuration);
                        nullZero |= lastInputData != lastInputDataStack.Peek();
                        lastInputData = lastInputDataStack.Pop();
                        branchTargets.Add(elsePlaceholder.Id,flatList.Count);
                        flatList.Add(elsePlaceholder);
                    }
                    // After both parts, a value loaded in either part is no longer certain, so the
                    // next condition fetches again.
                    if (nullZero) lastInputData = null;
                }
            }
        }


        /// <summary>
        /// Flattens a tree for skip-style codes, which support only single-condition ifs; others
        /// throw "Invalid If statement". FlagCanSkip first marks the ifs that may be written with
        /// skips.
        /// </summary>
        public static List<ResponseAction> NormalizeActionsUsingSkip(List<ResponseAction> responseActions,
                                                                Configuration configuration)
        {
            FlagCanSkip(responseActions, null, false);
            List<ResponseAction> result = new List<ResponseAction>();
            NormalizeActionListUsingSkip(result, responseActions, configuration);
            return result;
        }

       
        private static void NormalizeActionListUsingSkip(List<ResponseAction> flatList,
            List<ResponseAction> responseActions, Configuration configuration)
        {
            for (int a = 0; a < responseActions.Count; a++)
            {
                ResponseAction action = responseActions[a];
                // An exit merges into the conditional action just before it. The if handling below
                // emits an exit or skip that acts when the condition fails; a following exit flips
                // it to act when the condition holds. Example "If X = 0 Then Exit": the if adds
                // ExitIfNonZero, then the exit in its body turns it into ExitIfZero.
                if (action is ActionExitResponse)
                {
                    if (flatList.Count > 0)
                    {
                        int i = flatList.Count - 1;
                        if (flatList[i] is ActionExitIfZero)
                        {
                            flatList[i] = new ActionExitIfNonZero();
                        }
                        else if (flatList[i] is ActionExitIfNonZero)
                        {
                            flatList[i] = new ActionExitIfZero();
                        }
                        else if (flatList[i] is ActionSkipToMarkerIfZero)
                        {
                            flatList[i] = new ActionExitIfNonZero();
                        }
                        else if (flatList[i] is ActionSkipToMarkerIfNonZero)
                        {
                            flatList[i] = new ActionExitIfZero();
                        }
                        else
                        {
                            flatList.Add(new ActionExitResponse());
                        }
                    }
                    else
                    {
                        flatList.Add(new ActionExitResponse());
                    }
                }
                else if (!(action is ResponseIf))
                {
                    // Same bookkeeping as in the branch version: a value-loading action updates
                    // lastInputData.
                    flatList.Add(action);
                    if (action.LastInputData != null) lastInputData = action.LastInputData;
                }
                else
                {
                    ResponseIf responseIf = (ResponseIf)action;
                    if (responseIf.Conditions.Count != 1) throw new Exception("Invalid If statement");

                    ResponseCondition condition = responseIf.Conditions[0];
                    condition.Configuration = configuration;
                    byte argumentValue = (byte)condition.ArgumentValue;
                    if (condition.Argument == ResponseCondition.ArgumentType.KeypadId)
                        argumentValue += 64;
                    else if (condition.Argument == ResponseCondition.ArgumentType.DoorStationId)
                        argumentValue += 48;

                    // Same fetch rule as the branch version: LastActionValue never fetches, and a
                    // matching loaded argument and name is reused.
                    if (condition.Argument == ResponseCondition.ArgumentType.LastActionValue)
                    {
                    }
                    else if (lastInputData == null ||
                                condition.Argument != lastInputData.Argument ||
                                condition.Name != lastInputData.Name)
                    {
                        ResponseAction argumentAction = GetArgumentAction(condition, configuration);
                        argumentAction.Configuration = configuration;
                        flatList.Add(argumentAction);
                        lastInputData = new LastInputData(condition.Argument, condition.Name);
                    }

                    // exit is set when the body starts with an exit, or when this if has no else
                    // part and is the last action of its list. Such an if is written as an exit
                    // test or a plain skip, and no closing marker is added after it.
                    bool exit = false;
                    if ((responseIf.IfActions.Count > 0 && responseIf.IfActions[0] is ActionExitResponse) ||
                        (responseIf.ElseActions.Count == 0 && a == responseActions.Count - 1) )
                        exit = true;
                    // For a test against 0 the response is left when the condition fails: X = 0
                    // gives ExitIfNonZero, and X != 0 gives ExitIfZero.
                    if (exit && condition.ComparisonEquals && argumentValue == 0)
                    {
                        flatList.Add(new ActionExitIfNonZero());
                    }
                    else if (exit && condition.ComparisonNotEquals && argumentValue == 0)
                    {
                        flatList.Add(new ActionExitIfZero());
                    }
                    else if (exit && responseIf.CanSkip && responseIf.ParentAction == null)
                    {
                        // At top level, with CanSkip set, nonzero comparisons use skip actions
                        // with the inverse test: Equals 5 gives SkipIfNotEqual 5, NotEquals gives
                        // SkipIfEqual, LessThan gives SkipIfGreaterThanOrEqual and
                        // GreaterThanOrEquals gives SkipIfLessThan.
                        if (condition.ComparisonEquals && argumentValue != 0)
                        {
                            ActionSkipIfNotEqual action2 = new ActionSkipIfNotEqual();
                            action2.Value = argumentValue;
                            flatList.Add(action2);
                        }
                        else if (condition.ComparisonNotEquals && argumentValue != 0)
                        {
                            ActionSkipIfEqual action2 = new ActionSkipIfEqual();
                            action2.Value = argumentValue;
                            flatList.Add(action2);
                        }
                        else if (condition.ComparisonType == typeof(ResponseCondition.Comparison) &&
                                condition.Compare == ResponseCondition.Comparison.LessThan)
                        {
                            ActionSkipIfGreaterThanOrEqual action2 = new ActionSkipIfGreaterThanOrEqual();
                            action2.Value = argumentValue;
                            flatList.Add(action2);
                        }
                        else if (condition.ComparisonType == typeof(ResponseCondition.Comparison) &&
                                 condition.Compare == ResponseCondition.Comparison.GreaterThanOrEquals)
                        {
                            ActionSkipIfLessThan action2 = new ActionSkipIfLessThan();
                            action2.Value = argumentValue;
                            flatList.Add(action2);
                        }
                    }
                    else
                    {
                        if (!responseIf.CanSkip)
                        {
                            return;
                        }
                        // Otherwise the body is skipped up to the next marker when the condition
                        // fails: X = 0 gives SkipToMarkerIfNonZero, X != 0 gives
                        // SkipToMarkerIfZero, and nonzero values use the same inverse skips as
                        // above.
                        if (condition.ComparisonEquals)
                        {
                            if (argumentValue == 0)
                            {
                                flatList.Add(new ActionSkipToMarkerIfNonZero());
                            }
                            else
                            {
                                ActionSkipIfNotEqual action2 = new ActionSkipIfNotEqual();
                                action2.Value = argumentValue;
                                flatList.Add(action2);
                            }
                        }
                        else if (condition.ComparisonNotEquals)
                        {
                            if (argumentValue == 0)
                            {
                                flatList.Add(new ActionSkipToMarkerIfZero());
                            }
                            else
                            {
                                ActionSkipIfEqual action2 = new ActionSkipIfEqual();
                                action2.Value = argumentValue;
                                flatList.Add(action2);
                            }
                        }
                        else if (condition.ComparisonType == typeof(ResponseCondition.Comparison) &&
                                 condition.Compare == ResponseCondition.Comparison.LessThan)
                        {
                            ActionSkipIfGreaterThanOrEqual action2 = new ActionSkipIfGreaterThanOrEqual();
                            action2.Value = argumentValue;
                            flatList.Add(action2);
                        }
                        else if (condition.ComparisonType == typeof(ResponseCondition.Comparison) &&
                                 condition.Compare == ResponseCondition.Comparison.GreaterThanOrEquals)
                        {
                            ActionSkipIfLessThan action2 = new ActionSkipIfLessThan();
                            action2.Value = argumentValue;
                            flatList.Add(action2);
                        }
                    }
                    // The body is flattened with the loaded value saved, as in the branch version.
                    lastInputDataStack.Push(lastInputData);
                    NormalizeActionListUsingSkip(flatList, responseIf.IfActions, configuration);
                    bool invalidateLastInputData = lastInputData != lastInputDataStack.Peek();
                    lastInputData = lastInputDataStack.Pop();
                    // With an else part, the body is closed unless it already ends in an exit: by
                    // an exit when the if is top level with an empty body, and by
                    // ActionInvertSkipFlag otherwise. The else actions follow.
                    if (responseIf.ElseActions.Count > 0)
                    {
                        if (!(flatList[flatList.Count - 1] is ActionExitResponse))
                        {
                            if (responseIf.ParentAction == null && responseIf.IfActions.Count == 0)
                                flatList.Add(new ActionExitResponse());
                            else
                                flatList.Add(new ActionInvertSkipFlag());
                        }
                        lastInputDataStack.Push(lastInputData);
                        NormalizeActionListUsingSkip(flatList, responseIf.ElseActions, configuration);
                        invalidateLastInputData = invalidateLastInputData || (lastInputData != lastInputDataStack.Peek());
                        lastInputData = lastInputDataStack.Pop();
                    }

                    if (invalidateLastInputData) lastInputData = null;

                    // A non-exit if is closed by a marker unless the last action is already a
                    // marker or an exit, so nested ifs that end together share one marker.
                    if (!exit)
                    {
                        ResponseAction lastAction = flatList[flatList.Count - 1];

                        if (!(lastAction is ActionMarker)
                            && !(lastAction is ActionExitIfZero)
                            && !(lastAction is ActionExitIfNonZero)
                            && !(lastAction is ActionExitResponse))
                        {
                            flatList.Add(new ActionMarker());
                        }
                    }

                }
            }
            // A marker at the end of a list is dropped; for a nested list, the enclosing if may
            // then add its own marker after it.
            if (flatList.Count > 0 && flatList[flatList.Count - 1] is ActionMarker)
                flatList.RemoveAt(flatList.Count - 1);
        }

      
        /// <summary>
        /// Marks which ifs may be written with skips. Every if in the top list is marked. A nested
        /// if whose parent has no else part is marked when the parent or the if itself is last in
        /// its list, with only placeholders after it. When the parent has an else part, the
        /// parent's body must hold at most one real action and the if must be last. The first
        /// nested if that fails stops the scan of its list, and only marked ifs have their children
        /// scanned.
        /// </summary>
        private static void FlagCanSkip(List<ResponseAction> actionList,ResponseIf parent,bool parentLastNode)
        {
            for (int a = 0;a < actionList.Count;++a)
            {
                ResponseAction action = actionList[a];
                if (action is ResponseIf)
                {
                    ResponseIf responseIf = (ResponseIf)action;
                    bool lastNode = true;
                    for (int i = a + 1;i < actionList.Count;++i)
                    {
                       if (!(actionList[i] is ActionPlaceholder)) lastNode = false;
                    }
                    if (parent != null)
                    {
                        if (parent.ElseActions.Count == 0)
                        {
                            if (!parentLastNode && !lastNode)
                            {
                                break;
                            }
                        }
                        else
                        {
                            int count = 0;
                            foreach (ResponseAction ra in parent.IfActions)
                            {
                                if (!(ra is ActionPlaceholder)) count++;
                            }
                            if (count > 1)                            {
                                break;
                            }
                            
                            if (!lastNode)
                            {
                                break;
                            }
                        }
                    }

                    responseIf.CanSkip = true;
                    FlagCanSkip(responseIf.IfActions,responseIf,lastNode);
                    FlagCanSkip(responseIf.ElseActions,responseIf,lastNode);
                }
            }
        }

        
		/// <summary>
		/// With OptimizeResponses on, a response for which the configuration reports no reference
		/// is omitted; with it off, every response's flag is cleared.
		/// </summary>
		private static void FlagOmittedResponses(Configuration configuration)
		{
           foreach (Response response in configuration.Responses)
           {
               response.Omitted = configuration.OptimizeResponses 
				                  && !response.Referenced;
           }
		}

        /// <summary>
        /// Gives every response a Number, treating numbers as slots of BytesPerResponse bytes.
        /// Slots needed are the ceiling of ActionCodes.Count / BytesPerResponse: 9 bytes at 4 per
        /// slot need 3. Fixed responses are placed first, then the others first-fit from 1, then
        /// any response still at 0 goes after the highest slot in use.
        /// </summary>
        private static void AllocateResponseNumbers(Configuration configuration)
        {
			bool[] bitmap = new bool[Response.RESPONSE_SLOTS+1];
			int max = 0;
			// allocLimit caps the first-fit search; the bitmap itself has RESPONSE_SLOTS+1
			// entries.
			int allocLimit = configuration.IoMap.GetValue("HResponseCount",true);

            Response response;

            //
            // Honor all fixed response numbers
            //
            foreach (Response r in configuration.Responses)
			{
                response = r;
                // Non-fixed numbers are cleared so that each pass allocates afresh.
                if (!response.Fixed) response.Number = 0; 
                if (response.Fixed)
                {
                    // A fixed number above the limit is kept but reserves nothing, and the
                    // response gets an error.
                    if (response.Number > allocLimit)
                    {
                        string error = string.Format(
                            "Fixed response number exceeds maximum value of {0}",
                            allocLimit);
                        response.Errors.Add(error);
                        continue;
                    }

				    int slots = (response.ActionCodes.Count + 
								configuration.BytesPerResponse - 1) 
								/ configuration.BytesPerResponse;
				    for (int i = 0;i < slots;++i)
				    {
					    // A clash unfixes the response and adds an error; the response then takes
					    // part in the first-fit pass below.
					    if (bitmap[response.Number + i])
					    {
						    string error = string.Format(
                                "Fixed response number {0} already allocated - response will be unfixed",
                                response.Number);
						    response.Errors.Add(error);
						    response.Fixed = false;
						    break;
					    }
					    bitmap[response.Number + i] = true;
					    if (response.Number + i > max) max = response.Number + i;
				    }
                }
			}

            //
            // Allocate contiguous blocks to the remaining responses
            //
            foreach (Response r in configuration.Responses)
			{
                response = r;
				// Omitted responses are not placed here; the last pass gives them a number.
				if (!response.Fixed && !response.Omitted)
				{
				    bool found = false;
				    int slots = (response.ActionCodes.Count + 
								configuration.BytesPerResponse - 1) 
								/ configuration.BytesPerResponse;
                    if (slots == 0) slots = 1;

                    // First fit: the lowest number i whose next slots entries are all free wins.
                    for (int i = 1; i <= allocLimit; ++i)
                    {
					    if (!bitmap[i]) 
					    {
                            bool available = true;
						    for (int j = 0;j < slots; ++j)
						    {
							    if (bitmap[i + j])
							    {
                                    available = false;
								    break;
							    }
						    }
                            if (!available) continue;

						    response.Number = i;
						    for (int j = 0;j < slots; ++j)
						    {
							    bitmap[i + j] = true;
							    found = true;
							    if (i + j > max) max = i + j;
                                // A block that reaches past allocLimit still gets its number, but
                                // the response is marked omitted. Example: 2 slots, limit 10, only
                                // 10 free; Number 10 covers slots 10 and 11, so the response is
                                // omitted.
                                if (i + j > allocLimit)
                                {
                                    response.Omitted = true;
                                }
						    }
						    break;
					    }
				    }
				    // Number stays 0 on failure, so the next pass places the response.
				    if (!found)
				    {
					    string error = "Failed to allocate response slot";
					    if (response.Errors == null) response.Errors = new List<string>();
					    response.Errors.Add(error);
				    }
				}
            }

            //
            // Assign response numbers to Responses which couldn't be assigned to contiguous blocks.
            //
            foreach (Response r in configuration.Responses)
			{
                response = r;
				// Numbers from here follow the highest slot in use: with max 40, a response
				// needing 2 slots gets 41 and max becomes 42. These numbers may exceed allocLimit.
				if (response.Number == 0)
				{
					int slots = (response.ActionCodes.Count + 
						        configuration.BytesPerResponse - 1) 
						        / configuration.BytesPerResponse;
                    if (slots == 0) slots = 1;
					response.Number = max + 1;
					max += slots;
				}
			}
		}

        
        /// <summary>
        /// Only used with two-byte response numbers. For each non-omitted response it counts the
        /// do-response actions whose target has a number above 255, skipping targets whose number
        /// is 0 or less. Returns true if any stored count changed, which makes EncodeResponses run
        /// another pass.
        /// </summary>
        private static bool AdjustActionCodes(Configuration configuration)
        {
            if (!configuration.TwoByteResponses) return false;
            bool changed = false;
            foreach (Response response in configuration.Responses)
            {
                int count = 0;
                if (response.Omitted) continue;
                foreach (ResponseAction action in response.NormalizedActions)
                {
                    ActionDoResponse doResponse = action as ActionDoResponse;
                    if (doResponse != null)
                    {
                        int n = GetListItemNumber(configuration.Responses,doResponse.ResponseName);
                        if (n <= 0)
                        {
                            continue;
                        }
                        if (n > 255) ++count;
                    }
                }
                if (response.ActionCodeIncrement != count)
                {
                    response.ActionCodeIncrement = count;
                    changed = true;
                }
            }
            return changed;
        }

       
        /// <summary>
        /// Turns branch targets from list indexes into byte distances. For a branch at i with
        /// target t, the code lengths of actions i+1 to t-1 are summed and written as its second
        /// code byte; actions of 2, 3 and 1 bytes give 6. A distance over 127 is reported as an
        /// error, and the byte is left as it was encoded.
        /// </summary>
        private static void FixupBranchOffsets(Configuration configuration)
        {
            foreach (Response response in configuration.Responses)
            {
                int i;
				for (i = 0;i < response.NormalizedActions.Count;++i)
				{
					ActionBranch action 
						= response.NormalizedActions[i] 
						as ActionBranch;
					if (action != null)
					{
						int target = action.Offset;
						int length = 0;
						for (int j = i + 1;j < target;++j)
						{
							length += (byte)response.NormalizedActions[j].ActionCodes.Count;
						}
						if (length > 127)
						{
							string error
								= string.Format(
									"Branch offset {0} exceeds 127 at action {1}",
									length,i);
							if (response.Errors == null) response.Errors = new List<string>();
							response.Errors.Add(error);
						}
						else
						{
							action.ActionCodes[1] = (byte)length;
						}
					}
				}
            }  
        }
        
        /// <summary>
        /// Builds the action that loads a condition's argument, so that the branch or skip after it
        /// can test the value. Arguments that map to a parameter share one generic parameter
        /// action; the rest use a specific action whose number comes from looking up the
        /// condition's name in the matching configuration list.
        /// </summary>
        private static ResponseAction GetArgumentAction(ResponseCondition condition, Configuration configuration)
        {
            condition.Configuration = configuration;
            // ArgumentTypeActions is indexed by the argument's enum value; None means the argument
            // needs its own action type.
            ResponseAction.Parameter parameter
                            = ResponseCondition.ArgumentTypeActions[(int)condition.Argument];
            if (parameter != ResponseAction.Parameter.None)
            {
                ActionGetParameterValue param = new ActionGetParameterValue();
                param.GetParameter = parameter;
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.AnalogInput)
            {
                ActionReadAnalogInput param = new ActionReadAnalogInput();
                param.ZoneNumber = (byte)GetListItemNumber(configuration.Zones, condition.Name);
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.Input)
            {
                ActionGetInputState param = new ActionGetInputState();
                param.ZoneNumber = (byte)GetListItemNumber(configuration.Zones, condition.Name);
                // An Input name that the zone lookup resolves to 0 is looked up again among
                // ScsRioResponses.
                if (param.ZoneNumber == 0)
					param.ZoneNumber = (byte)GetListItemNumber(configuration.ScsRioResponses, condition.Name);
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.Counter)
            {
                ActionGetCounterValue param = new ActionGetCounterValue();
                param.CounterNumber = (byte)GetListItemNumber(configuration.Counters, condition.Name);
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.Flag)
            {
                ActionFlagOperation param = new ActionFlagOperation();
                param.FlagNumber = (byte)GetListItemNumber(configuration.Flags, condition.Name);
                param.FlagOperation = ActionFlagOperation.FlagOperationType.Get;
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.LastUcmCounter)
            {
                ActionGetUcmCounterValue param = new ActionGetUcmCounterValue();
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.Messages)
            {
                ActionCheckNewMessages param = new ActionCheckNewMessages();
                // Messages takes the user number from ArgumentValue rather than from a name
                // lookup.
                param.UserNumber = (byte)condition.ArgumentValue;
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.Output)
            {
                ActionGetOutputState param = new ActionGetOutputState();
                param.OutputNumber = (byte)GetListItemNumber(configuration.Outputs, condition.Name);
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.SensorRegister)
            {
                ActionGetSensorRegister param = new ActionGetSensorRegister();
                param.SensorNumber = (byte)GetListItemNumber(configuration.SensorResponses,condition.Name);
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.Timer)
            {
                ActionCheckTimer param = new ActionCheckTimer();
                param.TimerNumber = (byte)GetListItemNumber(configuration.Timers, condition.Name);
                return param;
            }
            else if (condition.Argument == ResponseCondition.ArgumentType.LastSensor)
            {
                ActionGetLastSensor param = new ActionGetLastSensor();
                return param;
            }
            else
            {
                // Argument types not listed above throw.
                throw new Exception("Invalid ResponseCondition");
            }
        }

        /// <summary>
        /// Reads all responses back from the configuration image. Existing responses are set aside
        /// and, once decoding is done, lend their Name, Description and Fixed flag to decoded
        /// responses with the same Number. Each response is then decoded again from its own
        /// ActionCodes, turned into a tree and written out as source lines.
        /// </summary>
        public static void Decode(Configuration configuration)
        {
            List<Response> originals = null;
            bool merge = configuration.Responses.Count > 0;
            if (merge)
            {
                originals = configuration.Responses;
                // Decoded responses go into a fresh list; originals is only read for the merge.
                configuration.Responses = new List<Response>();
            }
            int count = configuration.IoMap.GetValue("HResponseCount");
            int bytesPerResponse = configuration.BytesPerResponse;
            // The whole area is copied: HResponseCount slots of BytesPerResponse bytes.
            byte[] responseArray = new byte[count * bytesPerResponse];
            Array.Copy(configuration.Image, configuration.IoMap.GetValue("RespAddr"),responseArray, 0, responseArray.Length);
            int n = 1;
            Response response = null;
            int index = 0;
            while (n <= count && index < responseArray.Length)
            {
                // Decoded responses are named from their number, for example Response007, and
                // marked fixed so later allocation keeps their numbers.
                response = new Response(configuration, n, string.Format("Response{0:d3}",n));
                response.Fixed = true;
                // DecodeActions leaves index just past this response's 0xff terminator.
                response.DecodeActions(responseArray, ref index);
                response.RemoveBranchVectors();
                response.Denormalize();
                configuration.Responses.Add(response);
                // index is rounded up to the next slot start and the next number follows from it,
                // so a response using several slots consumes several numbers. Example: at 4 bytes
                // per slot, response 1 with 6 bytes plus the terminator leaves index 7; that
                // rounds to 8, so the next response is number 3.
                index = (index + bytesPerResponse - 1) / 
					         bytesPerResponse * bytesPerResponse;
                n = index / bytesPerResponse + 1;
            }
            // Matching is by Number only; a decoded response without a match keeps its generated
            // name.
            if (merge)
            {
                for (int i = 0; i < configuration.Responses.Count; ++i)
                {
                    Response response1 = configuration.Responses[i];
                    for (int j = 0; j < originals.Count; ++j)
                    {
                        Response response2 = originals[j];
                        if (response2.Number == response1.Number)
                        {
                            response1.Name = response2.Name;
                            response1.Description = response2.Description;
                            response1.Fixed = response2.Fixed;
                            break;
                        }
                    }
                }
            }
            foreach (Response r in configuration.Responses)
            {
                response = r;
                // Second decode, from ActionCodes through BuildNormalizedList, which reads branch
                // offsets as byte distances; the tree and source lines are then rebuilt from that
                // list.
                response.BuildNormalizedList(response.ActionCodes);
                response.Denormalize();
                foreach (ResponseAction action in response.Actions)
                {
                    action.Configuration = configuration;
                }
                response.ActionSource = ToSource(response.Actions, configuration);
            }
        }

        /// <summary>
        /// Decodes one response from actions, starting at index, up to its 0xff terminator.
        /// branchTargets records, for each byte position where an action starts, that action's
        /// index in normalizedActions. Branch offsets count from the end of the branch code; they
        /// are made absolute here and replaced through the map by action indexes at the end.
        /// </summary>
        private void DecodeActions(byte[] actions,ref int index)
        {
            normalizedActions.Clear();
            branchTargets.Clear();
            while (index < actions.Length && actions[index] != 0xff)
            {
                branchTargets.Add(index,normalizedActions.Count);
                int start = index;
                ResponseAction action;
                try
                {
                    action = ResponseAction.Decode(actions, ref index, parent);
                }
                catch (Exception)
                {
                    // A code that fails to decode is skipped by a length taken from its first
                    // byte: below 0x40 one byte, below 0x80 two, otherwise three. For example,
                    // bytes 0x90,7,9 become the comment "Invalid codes: 144,7,9".
                    if (actions[start] < 0x40) index++;
                    else if (actions[start] < 0x80) index += 2;
                    else index += 3;
                    StringBuilder sb = new StringBuilder();
                    for (int i = start; i < index; ++i)
                    {
                        if (sb.Length > 0) sb.Append(",");
                        sb.Append(actions[i].ToString());
                    }
                    action = new ActionComment();
                    action.Description = string.Format("Invalid codes: {0}",sb);
                }
                // When an action starting with 197 consumed a closing 255, index steps back one,
                // so the loop test meets that 255 again as the terminator. The same holds for 199
                // when two 255s follow.
                if (actions[start] == 197 &&
                    actions[index - 1] == 255)
                {
                    index--;
                }
                if (actions[start] == 199 &&
                    actions[index - 1] == 255 && actions[index] == 255)
                {
                    index--;
                }
                ActionBranch branch = action as ActionBranch;
                // Turns the branch's relative offset into a byte position, for lookup in
                // branchTargets below.
                if (branch != null) branch.Offset += index;
                // Actions the decoder returned together are added right after it as separate
                // entries.
                List<ResponseAction> concatenatedActions = action.ConcatenatedActions;
                action.ConcatenatedActions = null;
                normalizedActions.Add(action);
                normalizedActions.AddRange(concatenatedActions);
            }
            // The terminator's position is mapped too, so a branch to the end of the response
            // lands on the ActionTerminateResponse added here.
            branchTargets.Add(index,normalizedActions.Count);
            normalizedActions.Add(new ActionTerminateResponse());
            index++;
            // Every branch must target the start of an action or the terminator; otherwise the
            // dictionary lookup throws.
            foreach (ResponseAction action in normalizedActions)
            {
                ActionBranch branch = action as ActionBranch;
                if (branch != null)
                    branch.Offset = branchTargets[branch.Offset];
            }
        }

        /// <summary>
        /// Decodes a flat code list, normally ActionCodes with its terminator, into
        /// normalizedActions. Unlike DecodeActions, branch offsets stay byte counts until the final
        /// loop converts them.
        /// </summary>
        public void BuildNormalizedList(List<byte> actionCodes)
        {
            normalizedActions.Clear();
            int index = 0;
            while (index < actionCodes.Count)
            {
                ResponseAction action;
                // A code whose operands run past the end (a first byte in 0x40–0x7f needs one more
                // byte, 0x80–0xbf two more) turns all remaining bytes into one comment and ends
                // decoding.
                if ((actionCodes[index] >= 0x40 &&
                     actionCodes[index] < 0x80 &&
                     index + 1 >= actionCodes.Count) ||
                    (actionCodes[index] >= 0x80 &&
                     actionCodes[index] < 0xc0 &&
                     index + 2 >= actionCodes.Count) )
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = index; i < actionCodes.Count; ++i)
                    {
                        if (sb.Length > 0) sb.Append(",");
                        sb.Append(actionCodes[i].ToString());
                    }
                    action = new ActionComment();
                    action.Description = string.Format("Invalid codes: {0}", sb);
                    index = actionCodes.Count;
                    
                }
                else
                {
                    int start = index;
                    try
                    {
                        action = ResponseAction.Decode(actionCodes.ToArray(), ref index,parent);
                    }
                    catch (Exception ex)
                    {
                        // Skip lengths after a failure follow DecodeActions, except that 0xc3 and
                        // 0xc8 take four bytes; the comment also carries the error message.
                        if (actionCodes[start] < 0x40) index++;
                        else if (actionCodes[start] < 0x80) index += 2;
                        else if (actionCodes[start] == 0xc3 || actionCodes[start] == 0xc8) index += 4;
                        else index += 3;
                        StringBuilder sb = new StringBuilder();
                        for (int i = start; i < index; ++i)
                        {
                            if (sb.Length > 0) sb.Append(",");
                            sb.Append(actionCodes[i].ToString());
                        }
                        action = new ActionComment();
                        action.Description = string.Format("Invalid codes: {0} - ", sb) +
                            (ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                    }
                }
                List<ResponseAction> concatenatedActions = action.ConcatenatedActions;
                action.ConcatenatedActions = null;
                normalizedActions.Add(action);
                normalizedActions.AddRange(concatenatedActions);
            }
 
            // Converts each branch's byte count into a list index: code lengths after the branch
            // are added until they reach Offset, and Offset becomes the index just past that
            // action. Offset 5 with next actions of 2 and 3 bytes gives i+3. If the sum never
            // reaches Offset, it stays unchanged.
            for (int i = 0; i < normalizedActions.Count; ++i)
            {
                ActionBranch action = normalizedActions[i] as ActionBranch;
                if (action != null)
                {
                    int len = 0;
                    for (int j = i + 1; j < normalizedActions.Count; ++j)
                    {
                        len += normalizedActions[j].ActionCodes.Count;
                        if (len >= action.Offset)
                        {
                            action.Offset = j + 1;
                            break;
                        }
                    }
                }
            }
        }

		
		/// <summary>
		/// Undoes InsertBranchVectors. index maps a target to the branch that jumps there. A branch
		/// at i to i+2, followed by a branch at i+1 that an earlier branch targets, is a relay
		/// pair: the earlier branch takes over the second one's target, and both are replaced with
		/// comments so no positions move. Branches 0→6, 5→7 and 6→22 leave branch 0→22.
		/// </summary>
		public void RemoveBranchVectors()
        {
			Dictionary<int,int> index = new Dictionary<int,int>();
			for (int i = 0;i < normalizedActions.Count;++i)
			{
                ActionBranch branch = normalizedActions[i] as ActionBranch;
                if (branch == null) continue;
				if (branch.Offset == i + 2 && i < normalizedActions.Count - 1
					&& normalizedActions[i + 1] is ActionBranch
					&& index.ContainsKey(i + 1))
				{
					int otherBranch = index[i + 1];
					int newTarget = ((ActionBranch)normalizedActions[i + 1]).Offset;
					((ActionBranch)normalizedActions[otherBranch]).Offset = newTarget;
					// The pair's entry is removed and the new target is mapped to the earlier
					// branch, so chained relays collapse one after another.
					index.Remove(i + 1);
					index[newTarget] = otherBranch;
					normalizedActions[i] = new ActionComment();
					normalizedActions[i + 1] = new ActionComment();
				}
				else
				{
					index[branch.Offset] = i;
				}
			}
		}

        
        /// <summary>
        /// Rebuilds the tree from normalizedActions. listParent is the list being filled and
        /// responseIfParent the innermost open if. delayedPops maps an action index to how many if
        /// levels close there; each conditional branch adds one at its target. lastInputData starts
        /// as LastActionValue, so a condition with no fetch before it tests the previous action's
        /// value.
        /// </summary>
        public void Denormalize()
        {
            Dictionary<int, int> delayedPops = new Dictionary<int, int>();
            actions.Clear();
            ResponseIf responseIfParent = null;
            List<ResponseAction> listParent = actions;
            LastInputData lastInputData = new LastInputData(ResponseCondition.ArgumentType.LastActionValue,null);
            for (int i = 0; i < normalizedActions.Count; ++i)
            {
                ResponseAction action = normalizedActions[i];
                // At a closing index, each pending level either moves an if marked InElse to its
                // else list, clearing the flag, or closes it back into its parent list. Example:
                // fetch, BranchIfNotEqual→4, A, Branch→5, B, terminate. The branch at 3 sees a
                // close due at 4 and opens the else part; the close at 4 only clears InElse; B
                // goes to ElseActions; the close at 5 ends the if.
                if (delayedPops.ContainsKey(i))
                {
                    while (delayedPops[i] > 0)
                    {
                        ResponseIf ri = responseIfParent;
                        if (ri.InElse)
                        {
                            listParent = responseIfParent.ElseActions;
                            ri.InElse = false;
                        }
                        else
                        {
                            listParent = ri.ParentList;
                            responseIfParent = ri.ParentAction;
                        }
                        delayedPops[i]--;
                    }
                }
                // The fetched argument is recorded before the fetch may be dropped, so the
                // condition built from the next action can name it.
                if (action.LastInputData != null) lastInputData = action.LastInputData;
                // A fetch followed directly by a branch or skip is dropped, since the ResponseIf
                // built next stands for it.
                if (action.GetValueOnly)
                {
                    if (i < normalizedActions.Count - 1)
                    {
                        ResponseAction nextAction = normalizedActions[i + 1];
                        if (nextAction is ActionBranchIfEqual ||
                            nextAction is ActionBranchIfGreaterThanOrEqual ||
                            nextAction is ActionBranchIfLessThan ||
                            nextAction is ActionBranchIfNonZero ||
                            nextAction is ActionBranchIfNotEqual ||
                            nextAction is ActionBranchIfZero ||
                            nextAction is ActionSkipIfEqual ||
                            nextAction is ActionSkipIfGreaterThanOrEqual ||
                            nextAction is ActionSkipIfLessThan ||
                            nextAction is ActionSkipIfNotEqual ||
                            nextAction is ActionSkipToMarkerIfNonZero ||
                            nextAction is ActionSkipToMarkerIfZero)
                            continue;
                    }
                }

                // Conditional exits become an if holding only an exit; ExitIfZero gives an
                // EqualsZero condition, matching the encoding side.
                if (action is ActionExitIfZero || action is ActionExitIfNonZero)
                {
                    ResponseIf responseIf = new ResponseIf();
                    responseIf.Configuration = parent;
                    ResponseCondition responseCondition = new ResponseCondition();
                    responseCondition.Configuration = parent;
                    responseCondition.Argument = lastInputData.Argument;
                    responseCondition.Name = lastInputData.Name;
                    if (action is ActionExitIfZero)
                        responseCondition.ZeroCompare = ResponseCondition.ZeroComparison.EqualsZero;
                    else
                        responseCondition.ZeroCompare = ResponseCondition.ZeroComparison.NotEqualsZero;
                    responseIf.Conditions.Add(responseCondition);
                    ActionExitResponse actionExitResponse = new ActionExitResponse();
                    actionExitResponse.ParentAction = responseIf;
                    responseIf.IfActions.Add(actionExitResponse);
                    responseIf.ParentList = listParent;
                    responseIf.ParentAction = responseIfParent;
                    listParent.Add(responseIf);
                    continue;
                }
                else if (action is ActionSkipToMarkerIfZero || action is ActionSkipToMarkerIfNonZero)
                {
                    // Skip-to-marker opens a Skip if that stays open until a marker; its condition
                    // is the inverse of the skip test, so SkipToMarkerIfZero gives NotEqualsZero.
                    ResponseIf responseIf = new ResponseIf();
                    responseIf.Configuration = parent;
                    responseIf.Skip = true;
                    ResponseCondition responseCondition = new ResponseCondition();
                    responseCondition.Configuration = parent;
                    responseCondition.Argument = lastInputData.Argument;
                    responseCondition.Name = lastInputData.Name;
                    if (action is ActionSkipToMarkerIfZero)
                        responseCondition.ZeroCompare = ResponseCondition.ZeroComparison.NotEqualsZero;
                    else
                        responseCondition.ZeroCompare = ResponseCondition.ZeroComparison.EqualsZero;
                    responseIf.Conditions.Add(responseCondition);
                    responseIf.ParentList = listParent;
                    responseIf.ParentAction = responseIfParent;
                    listParent.Add(responseIf);
                    listParent = responseIf.IfActions;
                    responseIfParent = responseIf;
                    continue;
                }
                else if (action is ActionSkipIfEqual || action is ActionSkipIfNotEqual ||
                    action is ActionSkipIfGreaterThanOrEqual || action is ActionSkipIfLessThan)
                {
                    // Value skips open a Skip if with the inverse comparison, so SkipIfEqual 5
                    // gives NotEquals 5; keypad and door-station values are shifted back.
                    ResponseIf responseIf = new ResponseIf();
                    responseIf.Configuration = parent;
                    responseIf.Skip = true;
                    ResponseCondition responseCondition = new ResponseCondition();
                    responseCondition.Configuration = parent;
                    responseCondition.Argument = lastInputData.Argument;
                    responseCondition.Name = lastInputData.Name;
                    if (action is ActionSkipIfEqual)
                    {
                        responseCondition.Compare = ResponseCondition.Comparison.NotEquals;
                        responseCondition.ArgumentValue = ((ActionSkipIfEqual)action).Value;
                    }
                    else if (action is ActionSkipIfNotEqual)
                    {
                        responseCondition.Compare = ResponseCondition.Comparison.Equals;
                        responseCondition.ArgumentValue = ((ActionSkipIfNotEqual)action).Value;
                    }
                    else if (action is ActionSkipIfGreaterThanOrEqual)
                    {
                        responseCondition.Compare = ResponseCondition.Comparison.LessThan;
                        responseCondition.ArgumentValue = ((ActionSkipIfGreaterThanOrEqual)action).Value;
                    }
                    else if (action is ActionSkipIfLessThan)
                    {
                        responseCondition.Compare = ResponseCondition.Comparison.GreaterThanOrEquals;
                        responseCondition.ArgumentValue = ((ActionSkipIfLessThan)action).Value;
                    }
                    if (responseCondition.Argument == ResponseCondition.ArgumentType.KeypadId)
                        responseCondition.ArgumentValue -= 64;
                    if (responseCondition.Argument == ResponseCondition.ArgumentType.DoorStationId)
                        responseCondition.ArgumentValue -= 48;
                    responseIf.Conditions.Add(responseCondition);
                    responseIf.ParentList = listParent;
                    responseIf.ParentAction = responseIfParent;
                    listParent.Add(responseIf);
                    listParent = responseIf.IfActions;
                    responseIfParent = responseIf;
                    continue;
                }
                else if (action is ActionBranchIfZero || action is ActionBranchIfNonZero)
                {
                    // Zero branches open an if whose close is scheduled at the branch target.
                    // BranchIfZero gives NotEqualsZero, and Compare and ArgumentValue 0 are set to
                    // match.
                    ResponseIf responseIf = new ResponseIf();
                    responseIf.Configuration = parent;
                    ResponseCondition responseCondition = new ResponseCondition();
                    responseCondition.Configuration = parent;
                    responseCondition.Argument = lastInputData.Argument;
                    responseCondition.Name = lastInputData.Name;
                    responseCondition.ArgumentValue = 0;
                    if (action is ActionBranchIfZero)
                    {
                        responseCondition.ZeroCompare = ResponseCondition.ZeroComparison.NotEqualsZero;
                        responseCondition.Compare = ResponseCondition.Comparison.NotEquals;
                    }
                    else
                    {
                        responseCondition.ZeroCompare = ResponseCondition.ZeroComparison.EqualsZero;
                        responseCondition.Compare = ResponseCondition.Comparison.Equals;
                    }
                    responseIf.Conditions.Add(responseCondition);
                    responseIf.BranchOffset = ((ActionBranch)action).Offset;
                    if (delayedPops.ContainsKey(responseIf.BranchOffset))

                        delayedPops[responseIf.BranchOffset]++;
                    else
                        delayedPops[responseIf.BranchOffset] = 1;
                    responseIf.ParentList = listParent;
                    responseIf.ParentAction = responseIfParent;
                    listParent.Add(responseIf);
                    listParent = responseIf.IfActions;
                    responseIfParent = responseIf;
                    continue;
                }
                else if (action is ActionBranchIfEqual || action is ActionBranchIfNotEqual ||
                action is ActionBranchIfGreaterThanOrEqual || action is ActionBranchIfLessThan)
                {
                    // Value branches do the same with the inverse comparison and shifted values.
                    // These tests come before the plain ActionBranch case because, as the cast
                    // shows, they are branches too.
                    ResponseIf responseIf = new ResponseIf();
                    responseIf.Configuration = parent;
                    ResponseCondition responseCondition = new ResponseCondition();
                    responseCondition.Configuration = parent;
                    responseCondition.Argument = lastInputData.Argument;
                    responseCondition.Name = lastInputData.Name;
                    if (action is ActionBranchIfEqual)
                    {
                        responseCondition.Compare = ResponseCondition.Comparison.NotEquals;
                        responseCondition.ArgumentValue = ((ActionBranchIfEqual)action).Value;
                    }
                    else if (action is ActionBranchIfNotEqual)
                    {
                        responseCondition.Compare = ResponseCondition.Comparison.Equals;
                        responseCondition.ArgumentValue = ((ActionBranchIfNotEqual)action).Value;
                    }
                    else if (action is ActionBranchIfGreaterThanOrEqual)
                    {
                        responseCondition.Compare = ResponseCondition.Comparison.LessThan;
                        responseCondition.ArgumentValue = ((ActionBranchIfGreaterThanOrEqual)action).Value;
                    }
                    else if (action is ActionBranchIfLessThan)
                    {
                        responseCondition.Compare = ResponseCondition.Comparison.GreaterThanOrEquals;
                        responseCondition.ArgumentValue = ((ActionBranchIfLessThan)action).Value;
                    }
                    if (responseCondition.Argument == ResponseCondition.ArgumentType.KeypadId)
                        responseCondition.ArgumentValue -= 64;
                    if (responseCondition.Argument == ResponseCondition.ArgumentType.DoorStationId)
                        responseCondition.ArgumentValue -= 48;
                    responseIf.Conditions.Add(responseCondition);
                    responseIf.BranchOffset = ((ActionBranch)action).Offset;
                    if (delayedPops.ContainsKey(responseIf.BranchOffset))
                        delayedPops[responseIf.BranchOffset]++;
                    else
                        delayedPops[responseIf.BranchOffset] = 1;
                    responseIf.ParentList = listParent;
                    responseIf.ParentAction = responseIfParent;
                    listParent.Add(responseIf);
                    listParent = responseIf.IfActions;
                    responseIfParent = responseIf;
                    continue;
                }
                else if (action is ActionBranch)
                {
                    // An unconditional branch just before a pending close starts the else part:
                    // its own target becomes another close, and filling moves to the else list.
                    // Other unconditional branches fall through and are kept as ordinary actions.
                    if (responseIfParent != null && delayedPops.ContainsKey(i+1))
                    {
                        responseIfParent.InElse = true;
                        if (delayedPops.ContainsKey(((ActionBranch)action).Offset))
                            delayedPops[((ActionBranch)action).Offset]++;
                        else
                            delayedPops[((ActionBranch)action).Offset] = 1;
                        listParent = responseIfParent.ElseActions;
                        continue;
                    }
                }
                else if (action is ActionMarker)
                {
                    // A marker closes enclosing Skip ifs, moving listParent and responseIfParent
                    // up through their parents.
                    while (!(responseIfParent == null))
                    {
                        if (responseIfParent.Skip)
                        {
                            ResponseIf ri = responseIfParent;
                            listParent = ri.ParentList;
                            responseIfParent = ri.ParentAction;
                        }
                    }
                    continue;
                }
                else if (action is ActionExitResponse)
                {
                    listParent.Add(action);
                    continue;
                }
                else if (action is ActionInvertSkipFlag)
                {
                    // ActionInvertSkipFlag closes Skip ifs as a marker does, then reopens the last
                    // if of the current list at its else part.
                    while (responseIfParent != null)
                    {
                        if (responseIfParent.Skip)
                        {
                            ResponseIf ri = responseIfParent;
                            listParent = ri.ParentList;
                            responseIfParent = ri.ParentAction;
                        }
                    }
                    if (listParent[listParent.Count - 1] is ResponseIf)
                    {
                        ResponseIf responseIf = (ResponseIf)listParent[listParent.Count - 1];
                        listParent = responseIf.ElseActions;
                        responseIfParent = responseIf;
                    }
                    continue;
                }
                // The terminator is dropped; every other remaining action lands in the current
                // list.
                if (!(action is ActionTerminateResponse))
                    listParent.Add(action);
            }
        }

        /// <summary>
        /// Returns the source lines trimmed and without empty ones; with stripComments, text from
        /// the first ';' is removed first. With indent, lines are padded by depth: an "if " line at
        /// the current depth, then 4 deeper; "else" 4 shallower; "end if" after the depth drops.
        /// "if x", "a", "end if" gives "if x", "    a", "end if".
        /// </summary>
        public string[] GetCodeLines(bool stripComments,bool indent)
        {
            List<string> lines = new List<string>();
            foreach (string l in actionSource)
            {
                string line = l;
                if (stripComments)
                {
                    int i = line.IndexOf(";");
                    if (i >= 0) line = line.Substring(0,i);
                }
                line = line.Trim();
                if (line.Length > 0) lines.Add(line);
            }

            if (indent)
            {
                int depth = 0;
                for (int i = 0;i < lines.Count;++i)
                {
                    if (lines[i].ToLower().StartsWith("if "))
                    {
                        lines[i] = lines[i].PadLeft(lines[i].Length + depth);
                        depth += 4;
                    }
                    else if (lines[i].ToLower().StartsWith("else"))
                    {
                        lines[i] = lines[i].PadLeft(lines[i].Length + depth - 4);
                    }
                    else if (lines[i].ToLower().StartsWith("end if"))
                    {
                        depth -= 4;
                        lines[i] = lines[i].PadLeft(lines[i].Length + depth);
                    }
                    else
                    {
                        lines[i] = lines[i].PadLeft(lines[i].Length + depth);
                    }
                }
            }
            return lines.ToArray();
        }

        // Sort responses by number  
        public static int CompareNumber(Response x,Response y)
        {
            return x.Number.CompareTo(y.Number);
        }

        /// <summary>
        /// Returns the map from "type|name" to the names of the responses that use it, rebuilding
        /// it from every response when asked or when it is empty. The cache is static, so it holds
        /// whatever the last rebuild found.
        /// </summary>
        public static Dictionary<string,List<string>> GetResponseReferences(
                        Configuration configuration,bool regenerate)
        {
           if (regenerate || responseReferences.Count == 0)
            {
                responseReferences.Clear();
                foreach (Response response in configuration.Responses)
                {
                    // each is of the form "referenceType|referenceName"
                    string[] refs = response.GetReferences();
                    foreach (string r in refs)
                    {
                        if (!responseReferences.ContainsKey(r))
                            responseReferences.Add(r,new List<string>());
                        if (! responseReferences[r].Contains(response.Name))
                            responseReferences[r].Add(response.Name);
                    }
                }
            }
            return responseReferences;
        }

        // returns array of strings of the form "referenceType|referenceName"
        // note the referenceType has special treatment for some cases.  In particular ResponseName is 
        // listed as Response
        public string[] GetReferences()
        {
            List<string> referenceList = new List<string>();
          
            foreach (ResponseAction action in NormalizedActions)
            {
                // Each public string property with "Name" after at least one character yields the
                // text before it as the type and its value as the name: ZoneName "Front" gives
                // "Zone|Front". A property called just Name is not matched, a response reference
                // to "NullResponse" is skipped, and getter failures are ignored.
                PropertyInfo[] properties = action.GetType().GetProperties();
                foreach (PropertyInfo propertyInfo in properties)
                {
                    int nameIndex = 0;
                    if ((nameIndex = propertyInfo.Name.IndexOf("Name")) > 0 && 
                         propertyInfo.PropertyType == typeof(string))
                    {
                        try
                        {
                            string t = propertyInfo.Name.Substring(0, nameIndex);
                            if (t == "Sensor") t = "SensorResponse";
                            string s = (string)propertyInfo.GetValue(action, null);
                            if (t == "Response" && s == "NullResponse") continue;
                            referenceList.Add(t + "|" + s);
                        }
                        catch { }
                    }
                    else if (propertyInfo.Name == "X10TxName")
                    {
                        string t = "X10Tx";
                        string s = (string)propertyInfo.GetValue(action, null);
                        referenceList.Add(t + "|" + s);
                    }
                }
            }

            // Special scan of actionsource
            foreach (string line in actionSource)
            {
                string[] words = line.Split(' ');
                // The fourth word of an if line names the zone, alarm type or siren type: "If
                // LastInputZone = Garage" gives "Zone|Garage".
                if (words.Length >= 4 && words[0].ToLower() == "if")
                {
                    if (words[1].ToLower() == "lastalarmzone" || words[1].ToLower() == "lastinputzone")
                        referenceList.Add("Zone" + "|" + words[3]);
                    else if (words[1].ToLower() == "alarmtype")
                        referenceList.Add("AlarmType" + "|" + words[3]);
                    else if (words[1].ToLower() == "sirentype")
                        referenceList.Add("SirenType" + "|" + words[3]);
                }
            }
            return referenceList.ToArray();
        }
                        
        /// <summary>
        /// Renames references to this response in all other responses: any ResponseName property
        /// equal to oldName on their normalized actions is set to newName. Each changed response
        /// then rebuilds its tree and source lines from its normalized list.
        /// </summary>
        public void UpdateReferences(string oldName,string newName)
        {
            foreach (Response response in parent.Responses)
            {
                if (response == this) continue;
                bool changed = false;
                foreach (ResponseAction action in response.NormalizedActions)
                {
                    PropertyInfo[] properties = action.GetType().GetProperties();
                    foreach (PropertyInfo propertyInfo in properties)
                    {
                        if (propertyInfo.Name == "ResponseName")
                        {
                            string s = (string)propertyInfo.GetValue(action,null);
                            if (s == oldName)
                            {
                                propertyInfo.SetValue(action,newName,null);
                                changed = true;
                            }
                        }
                    }
                }
                if (changed)
                {
                    response.Denormalize();
                    response.ActionSource = ToSource(response.Actions,parent);
                }
            }
        }

        
        /// <summary>
        /// For each "entity|name" key, every occurrence of the name part in every source line is
        /// replaced with the mapped value; the entity part is not checked, and only ActionSource
        /// changes.
        /// </summary>
        public void ReplaceChangedNames(Dictionary<string,string> changedNames)
        {
            for (int i = 0;i < ActionSource.Length;++i)
            {
                foreach (string entityAndName in changedNames.Keys)
                {
                    string name = entityAndName.Split('|')[1];
                    ActionSource[i] = ActionSource[i].Replace(name,changedNames[entityAndName]);
                }
            }

        }

        /// <summary>
        /// Lists the numbers this response could be fixed at. bitmap[n-1] stands for number n, and
        /// the slots of fixed responses, including this one when fixed, are marked as taken.
        /// </summary>
        public object[] GetAvailableNumbers()
        {
            int limit = parent.IoMap.GetValue("HResponseCount");
            if (limit == 0xff) limit = 254; // 255 is used to terminate a response
            bool[] bitmap = new bool[limit];
            for (int i = 0;i < bitmap.Length;++i)
            {
                bitmap[i] = false;
            }
            foreach (Response response in parent.Responses)
            {
                int slots = (response.ActionCodes.Count + 
					        parent.BytesPerResponse - 1) 
					        / parent.BytesPerResponse;
                for (int i = 0;i < slots; ++i)
			    {
				    int n = response.Number - 1 + i;
                    if (n < limit)
					    bitmap[n] = response.Fixed;
			    }
            }

    
            List<object> result = new List<object>();
            int numberNeeded = (ActionCodes.Count + 
				parent.BytesPerResponse - 1) / 
				parent.BytesPerResponse;
            // A number is offered when the slots this response needs, counted from it, are all
            // free and within the limit. Needing 2 slots with only index 3 taken gives 1 and 2 but
            // not 3 or 4.
            for (int i = 0;i < bitmap.Length;++i)
            {
                if (!bitmap[i])
                {
                    int available = 0;
                    for (int j = i;j < i + numberNeeded && j < limit; ++j)
                    {
                        if (bitmap[j]) break;
                        ++available;
                    }
                    if (available == numberNeeded)
                        result.Add(i + 1);
                }
            }
            return result.ToArray();
        }

     
        /// <summary>
        /// Flattens actions into unpackedActions for editing. Each if becomes a copy without
        /// children, followed by its body, a ResponseElse when there is an else part, the else
        /// actions, and a ResponseEndIf. Copies come from Util.Clone, keep the Configuration and
        /// have ParentAction cleared.
        /// </summary>
        public void Unpack()
        {
            unpackedActions.Clear();
            indent = 0;
            foreach (ResponseAction action in actions)
            {
                Unpack(action,unpackedActions);
            }
        }

        private void Unpack(ResponseAction action, List<ResponseAction> unpackedActions)
        {
            // The original action's Indent is set to the current depth before it is copied.
            action.Indent = indent;
            if (action is ResponseIf)
            {
                ResponseIf ifAction = (ResponseIf)action;
                ResponseIf copy = (ResponseIf)Util.Clone(ifAction);
                copy.Configuration = ifAction.Configuration;
                copy.IfActions.Clear();
                copy.ElseActions.Clear();
                copy.ParentAction = null;
                unpackedActions.Add(copy);
                indent += IndentSize;
                foreach (ResponseAction ifResponseAction in ifAction.IfActions)
                {
                    Unpack(ifResponseAction,unpackedActions);
                }
                if (ifAction.ElseActions.Count > 0)
                {
                    indent -= IndentSize;
                    unpackedActions.Add(new ResponseElse(copy));
                    indent += IndentSize;
                    foreach (ResponseAction elseResponseAction in ifAction.ElseActions)
                    {
                        Unpack(elseResponseAction,unpackedActions);
                    }
                }
                indent -= IndentSize;
                ResponseEndIf endIf = new ResponseEndIf(copy);
                endIf.Indent = indent;
                unpackedActions.Add(endIf);
            }
            else
            {
                ResponseAction copy = (ResponseAction)Util.Clone(action);
                copy.Configuration = action.Configuration;
                copy.ParentAction = null;
                unpackedActions.Add(copy);
            }
        }

        /// <summary>
        /// Rebuilds actions from unpackedActions. Each ResponseIf is added to the current list and
        /// pushed with the else flag current at that moment; a ResponseElse moves filling to the
        /// top if's else list. A ResponseEndIf pops and picks the if or else list of the new top
        /// from the flag stored with it, or the top list when the stack is empty. The if objects
        /// themselves receive the nested actions.
        /// </summary>
        public void Pack()
        {
            actions.Clear();
            
            Stack<Tuple<ResponseIf,bool>> parentStack = new Stack<Tuple<ResponseIf,bool>>();
            List<ResponseAction> currentParent = actions;
            bool elseMode = false;
            foreach (ResponseAction action in unpackedActions)
            {
                if (action is ResponseIf)
                {
                    currentParent.Add(action);
                    parentStack.Push(new Tuple<ResponseIf,bool>((ResponseIf)action,elseMode));
                    elseMode = false;
                    currentParent = parentStack.Peek().First.IfActions;
                }
                else if (action is ResponseElse)
                {
                    elseMode = true;
                    currentParent = parentStack.Peek().First.ElseActions;
                }
                else if (action is ResponseEndIf)
                {
                    parentStack.Pop();
                    if (parentStack.Count > 0)
                    {
                        elseMode = parentStack.Peek().Second;
                        if (elseMode)
                            currentParent = parentStack.Peek().First.ElseActions;
                        else
                            currentParent = parentStack.Peek().First.IfActions;
                    }
                    else
                    {
                        currentParent = actions;
                        elseMode = false;
                    }
                }
                else
                {
                    currentParent.Add(action);
                }
            }
        }

        /// <summary>
        /// Recomputes Indent over unpackedActions with the same rules as Unpack: an if at the
        /// current depth with its contents one level deeper, else one level out, end-if after
        /// stepping back out.
        /// </summary>
        public void AdjustIndents()
        {
            int newIndent = 0;
            foreach (ResponseAction action in unpackedActions)
            {
                if (action is ResponseIf)
                {
                    action.Indent = newIndent;
                    newIndent += IndentSize;
                }
                else if (action is ResponseElse)
                {
                    action.Indent = newIndent - IndentSize;
                }
                else if (action is ResponseEndIf)
                {
                    newIndent -= IndentSize;
                    action.Indent = newIndent;
                }
                else
                {
                    action.Indent = newIndent;
                }
            }
        }

        /// <summary>
        /// Deep copy through Util.Clone. Parent is set again, and every action and condition in the
        /// copy's tree and editing list gets it as Configuration.
        /// </summary>
        public Response Clone()
        {
            Response copy = (Response)Util.Clone(this);
            copy.Parent = this.Parent;
            SetParent(copy.Actions);
            SetParent(copy.UnpackedActions);
            return copy;
        }

        private void SetParent(List<ResponseAction> actions)
        {
            foreach (ResponseAction action in actions)
            {
                action.Configuration = Parent;
                if (action is ResponseIf)
                {
                    ResponseIf ifAction = (ResponseIf)action;
                    foreach (ResponseCondition condition in ifAction.Conditions)
                    {
                        condition.Configuration = Parent;
                    }
                    SetParent(ifAction.IfActions);
                    SetParent(ifAction.ElseActions);
                }
            }
        }

        /// <summary>
        /// Builds a name of at most 16 characters from the description. Leading non-letters are
        /// skipped, after that only letters, digits, '_' and '-' are kept, and the first character
        /// and any character after a space are capitalized: "3rd floor alarm" gives "RdFloorAlarm".
        /// An empty result leaves the name unchanged.
        /// </summary>
        public void AutoGenerateName()
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (sb.Length < 16 && i < description.Length)
            {
                char c = description[i];
                if (sb.Length == 0 && !char.IsLetter(c)) { ++i; continue; }
                if (sb.Length > 0 && !(char.IsLetterOrDigit(c) || c == '_' || c == '-')) { ++i; continue; }
                if (sb.Length == 0 || (i > 0 && description[i - 1] == ' ')) c = char.ToUpper(c);
                sb.Append(c);
                ++i;
            }
            if (sb.Length == 0) return;
            string s = sb.ToString();
            int n = 0;
            string newName = s;
		    // A name already used by another response, ignoring case, gets 0, 1, 2... appended,
		    // with the base cut so the total stays at 16: "FrontDoorOpening" becomes
		    // "FrontDoorOpenin0".
		    while (true)
		    {
                bool nameUsed = false;
                foreach (Response response in parent.Responses)
                {
                    if (response == this) continue;
                    if (response.Name.ToLower() == newName.ToLower())
                    {
                        nameUsed = true;
                        break;
                    }
                }
                if (!nameUsed) break;
                string num = string.Format("{0}",n);
                n++;
                int extra = s.Length + num.Length - 16;
                if (extra > 0)
                    newName = s.Substring(0,s.Length-extra) + num;
                else
                    newName = s + num;
                
            }
            if (newName != this.name) this.name = newName;
        }
    }
}
