/*
 * Models one Cbus response action and converts it between four forms: script text read by Compile,
 * script text written back by ToSource, the byte command built by Encode, and the bytes read back
 * by Decode. The public properties feed a property grid, whose DynamicPropertyFilter attributes
 * show only the fields that apply to the chosen CbusAction. A Label action carries a label
 * operation, a flavour, a language and up to 16 characters of text. Every other operation carries
 * a group address, an optional ramp level, an application and remote network bridges. Successive
 * non-label actions for the same UCM can share one command: CheckForConcatenation sets the
 * Concatenated and ConcatenatedFollows flags, Encode then emits shorter byte sequences, and Decode
 * splits such a command back into an action plus its ConcatenatedActions.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class ActionCbus : ResponseAction
	{
		private string description = "";
		/// <summary>
		/// Its enum position is the index into salCommand when encoding and the result of the
		/// salCommand search when decoding.
		/// </summary>
		private CbusOperationType operation;
		/// <summary>
		/// Compile and Decode accept only 1 to 8, and Encode writes it as 0x10 plus the number.
		/// </summary>
		private byte ucmNumber;
		private byte groupAddress = 0;
		/// <summary>
		/// 56 is the application that Encode may trim from the end of a command and that ToSource
		/// leaves out.
		/// </summary>
		private byte application = 56;
		private byte rampLevel = 0;
		private LabelOperationType labelOperation;
		private Language labelLanguage = Language.English;
		private byte flavour = 0;
		private string labelText = "";
		/// <summary>
		/// An empty array means Encode writes no bridge prefix.
		/// </summary>
		private byte[] bridges = new byte[0];

		public ActionCbus()
		{
		}

		#region properties

		[SRDisplayName("Description")]
		[SRCategory("CbusAction")]
		[SRDescription("_ResponseDescription")]
		[SortedProperty(100)]
		public override string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// The twelve display names are in the declaration order of CbusOperationType, one per
		/// member.
		/// </summary>
		[SRDisplayName("CbusAction")]
		[SRCategory("CbusAction")]
		[SRDescription("_CbusAction")]
		[SRPropertyValueDisplayedAs("RampInstant", "StopRamp", "Ramp4", "Ramp8", "Ramp12", "Ramp20", "Ramp30", "Ramp40", "Ramp60", "CbusOff", "CbusOn", "Label")]
		[SortedProperty(1)]
		public CbusOperationType CbusAction
		{
			get { return operation; }
			set { operation = value; }
		}

		[PropertyFeel("list")]
		[SRDisplayName("UcmName")]
		[SRDescription("_UcmName")]
		[SRCategory("CbusAction")]
		[SortedProperty(2)]
		public string UcmName
		{
			// Maps between the stored UCM number and its name in configuration.UCMs, so the grid
			// can offer a list of names while Encode and ToSource use the number. It needs
			// configuration to be set on the object, which Decode does.
			get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
			set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
		}

		[SRCategory("CbusAction")]
		[SRDisplayName("GroupAddress")]
		[SRDescription("_CBusGroupAddress")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
		[SortedProperty(3)]
		public byte GroupAddress
		{
			get { return groupAddress; }
			set { groupAddress = value; }
		}

		[PropertyFeel("editupdown")]
		[SRDisplayName("Application")]
		[SRDescription("_CBusApplication")]
		[SRCategory("CbusAction")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
		[DynamicPropertyFilter("CbusAction", "RampInst,StopRamp,Ramp4,Ramp8,Ramp12,Ramp20,Ramp30,Ramp40,Ramp60,Off,On")]
		[SortedProperty(4)]
		public byte Application
		{
			get { return application; }
			set { application = value; }
		}

		[SortedProperty(5)]
		[SRDisplayName("RampLevel")]
		[SRDescription("_CBusRampLevel")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
		[DynamicPropertyFilter("CbusAction", "RampInst,StopRamp,Ramp4,Ramp8,Ramp12,Ramp20,Ramp30,Ramp40,Ramp60")]
		[SRCategory("CbusAction")]
		public byte RampLevel
		{
			get { return rampLevel; }
			set { rampLevel = value; }
		}

		[SRDescription("_LabelOperationType")]
		[SRDisplayName("LabelOperationType")]
		[SRCategory("CbusAction")]
		[SRPropertyValueDisplayedAs("TextLabel", "SetPreferredLanguage")]
		[DynamicPropertyFilter("CbusAction", "Label")]
		[SortedProperty(6)]
		public LabelOperationType LabelOperation
		{
			get { return labelOperation; }
			set { labelOperation = value; }
		}

		[SRCategory("CbusAction")]
		[SRDisplayName("Language")]
		[SRDescription("_LabelLanguage")]
		[PropertyValueDisplayedAs("English", "English Australia", "English UK", "English USA", "Catalan", "Danish", "Dutch (Netherlands)", "French", "German", "Indonesian", "Italian", "Malay", "Norwegian", "Portuguese (Brazil)", "Portuguese", "Spanish (Argentina)", "Spanish", "Spanish (Mexico)", "Swahili", "Swedish", "Chinese (CP936)")]
		[DynamicPropertyFilter("CbusAction", "Label")]
		[SortedProperty(7)]
		public Language LabelLanguage
		{
			get { return labelLanguage; }
			set { labelLanguage = value; }
		}

		[SRDescription("_Flavour")]
		[SRDisplayName("Flavour")]
		[SRCategory("CbusAction")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)3)]
		[DynamicPropertyFilter("CbusAction", "Label")]
		[SortedProperty(8)]
		public byte Flavour
		{
			get { return flavour; }
			set { flavour = value; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool DisplayLabelText
		{
			get { return operation == CbusOperationType.Label && labelOperation == LabelOperationType.TextLabel; }
		}

		[SRDescription("_LabelText")]
		[SRDisplayName("LabelText")]
		[SRCategory("CbusAction")]
		[DynamicPropertyFilter("DisplayLabelText", "True")]
		[PropertyValidator(typeof(PropertyValidatorTextLength), 16)]
		[SortedProperty(8)]
		public string LabelText
		{
			get { return labelText; }
			set { labelText = value; }
		}

		[SRCategory("CbusAction")]
		[SRDisplayName("RemoteNetworkBridges")]
		[SRDescription("_CBusRemoteNetworkBridges")]
		[PropertyValidator(typeof(PropertyValidatorDecimalByteList), 0)]
		[DynamicPropertyFilter("CbusAction", "RampInst,StopRamp,Ramp4,Ramp8,Ramp12,Ramp20,Ramp30,Ramp40,Ramp60,Off,On")]
		[SortedProperty(10)]
		public string Bridges // comma separated list of bridges
		{
			// Joins the bytes as decimal values separated by commas, so {3, 7} gives "3,7" and an
			// empty array gives "". CheckForConcatenation compares these strings between actions.
			get
			{
				StringBuilder b = new StringBuilder();
				foreach (byte value in bridges)
				{
					if (b.Length > 0) b.Append(",");
					b.Append(string.Format("{0}", value.ToString()));
				}

				return b.ToString();
			}
			set
			{
				List<byte> list = new List<byte>();
				// Empty entries are dropped. Any entry that byte.TryParse rejects, including
				// values above 255, is stored as 0, so "3,,x,7" becomes {3, 0, 7}.
				string[] bridgeList = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string str in bridgeList)
				{
					byte temp = 0;
					byte.TryParse(str, out temp);
					list.Add(temp);
				}

				bridges = list.ToArray();
			}
		}

		#endregion

		public override string GetDescriptionId()
		{
			return "C-Bus";
		}

		/// <summary>
		/// parameters[0] is the operation name, followed by the UCM number, the group address and
		/// then operation-specific values. line is used only in error messages, and any invalid
		/// field throws an Exception that quotes it.
		/// </summary>
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionCbus a = new ActionCbus();
			try
			{
				// The parse ignores case, so "ramp4" and "Ramp4" give the same operation.
				a.operation = (CbusOperationType)Enum.Parse(typeof(CbusOperationType), parameters[0], true);
			}
			catch
			{
				throw new Exception(string.Format("Invalid C-Bus action: {0}", line));
			}

			int number;
			if (!int.TryParse(parameters[1], out number) || number < 1 || number > 8)
				throw new Exception(string.Format("Invalid UCM number: {0}", line));

			a.ucmNumber = (byte)number;

			if (parameters.Length < 3)
				throw new Exception(string.Format("Invalid syntax: {0}", line));

			if (!int.TryParse(parameters[2], out number) || number < 0 || number > 255)
				throw new Exception(string.Format("Invalid Group Address: {0}", line));

			a.groupAddress = (byte)number;

			// For a label, parameters[3] is the label operation, [4] the flavour 0..3 and [5] the
			// language name. [6] is the text, read only for TextLabel.
			if (a.operation == CbusOperationType.Label)
			{
				// label
				try
				{
					a.labelOperation = (LabelOperationType)Enum.Parse(typeof(LabelOperationType), parameters[3], true);
				}
				catch
				{
					throw new Exception(string.Format("Invalid C-Bus label operation: {0}", line));
				}

				if (!int.TryParse(parameters[4], out number) || number < 0 || number > 3)
					throw new Exception(string.Format("Invalid C-Bus flavour: {0}", line));

				a.flavour = (byte)number;

				try
				{
					a.labelLanguage = (Language)Enum.Parse(typeof(Language), parameters[5], true);
				}
				catch
				{
					throw new Exception(string.Format("Invalid C-Bus label language: {0}", line));
				}

				if (a.labelOperation == LabelOperationType.TextLabel)
				{
					// One leading and one trailing quote are stripped before the length check, so
					// "\"Front door\"" stores Front door at 10 characters. ToSource writes the
					// text back inside quotes.
					StringBuilder b = new StringBuilder(parameters[6]);
					if (parameters[6].StartsWith("\"")) b.Remove(0, 1);
					if (parameters[6].EndsWith("\"") && b.Length > 0) b.Remove(b.Length - 1, 1);
					if (b.Length > 16) throw new Exception(string.Format("C-Bus label text > 16 characters: {0}", line));

					a.labelText = b.ToString();
				}
			}
			else
			{
				// ramp/on/off
				if (a.operation != CbusOperationType.Off && a.operation != CbusOperationType.On && a.operation != CbusOperationType.StopRamp)
				{
					// got ramp level
					if (parameters.Length < 4)
						throw new Exception(string.Format("Invalid syntax: {0}", line));

					// Ramp operations need a level at parameters[3]. Off, On and StopRamp do not
					// read it.
					if (!int.TryParse(parameters[3], out number) || number < 0 || number > 255)
						throw new Exception(string.Format("Invalid Ramp Level: {0}", line));

					a.rampLevel = (byte)number;
				}

				// The application is always read from parameters[4], so Off, On and StopRamp still
				// need a placeholder at [3] when an application follows, e.g. "Cbus On 1 20 0 57".
				if (parameters.Length > 4)
				{
					// got application
					if (!int.TryParse(parameters[4], out number) || number < 0 || number > 255)
						throw new Exception(string.Format("Invalid Application: {0}", line));

					a.application = (byte)number;
				}

				if (parameters.Length > 5)
				{
					// bridges
					a.Bridges = parameters[5];
				}
			}

			return a;
		}

		#region IResponseAction Members

		/// <summary>
		/// A standalone non-label action is written as ActionCode, 0x10 + UCM, an optional bridge
		/// prefix (0xff, count, bridges), then group, op, level and application. A concatenated
		/// action is only group, op and level. A label is ActionCode, 0x10 + UCM, group, op, flags,
		/// language and the text bytes.
		/// </summary>
		public override byte[] Encode()
		{
			List<byte> a = new List<byte>();

			// convert operation to cbus command
			byte op;
			if (operation == CbusOperationType.Label)
			{
				// The label op byte carries 3 plus the text length in its low bits, e.g. text
				// "Hall" gives 0xa0 + 7 = 0xa7. Decode reads this length back from the low five
				// bits.
				int len = 3;
				if (labelOperation == LabelOperationType.TextLabel) len += labelText.Length;
				op = (byte)(0xa0 + len);
			}
			else
			{
				// Indexed by enum position, so CbusOperationType and salCommand must stay in the
				// same order.
				op = salCommand[(int)operation];
			}

			// Concatenated actions carry no action code, UCM, application or bridges. Decode gives
			// them the first action's values by cloning it.
			if (Concatenated)
			{
				a.Add(groupAddress);
				a.Add(op);
				a.Add(rampLevel);
			}
			else
			{
				a.Add(ActionCode);
				a.Add((byte)(0x10 + ucmNumber));

				if (operation == CbusOperationType.Label)
				{
					a.Add(groupAddress);
					a.Add(op);

					// Flavour occupies bits 5 and 6, and the low bits are 0 for TextLabel and 6
					// for SetPreferredLanguage. For example, flavour 2 with SetPreferredLanguage
					// gives 0x40 + 6 = 0x46.
					byte flags = (byte)(flavour << 5);
					if (labelOperation == LabelOperationType.SetPreferredLanguage) flags += 6;

					a.Add(flags);
					a.Add((byte)labelLanguage);

					if (labelOperation == LabelOperationType.TextLabel)
					{
						for (int i = 0; i < labelText.Length; i++)
						{
							// Each char is cut to its low byte, and Decode turns each byte back
							// into a char.
							a.Add((byte)labelText[i]);
						}
					}
				}
				else
				{
					if (bridges.Length > 0)
					{
						a.Add((byte)0xff);
						a.Add((byte)bridges.Length);
						foreach (byte value in bridges)
						{
							a.Add(value);
						}
					}

					a.Add(groupAddress);
					a.Add(op);
					a.Add(rampLevel);
					a.Add(application);
				}

				// Trimming is skipped when another action follows, because Decode reads the first
				// action's level and application before the concatenated triples. A missing
				// application would shift every triple by one byte.
				if (!ConcatenatedFollows && operation != CbusOperationType.Label)
				{
					// the default application (and the level for on/off/stop) may be left out
					if (a[a.Count - 1] == 56)
					{
						// remove application and level
						a.RemoveAt(a.Count - 1);
						// Example: On for UCM 2, group 10, application 56 gives [0xc5, 0x12, 10,
						// 121, 0, 56]. It loses the 56 and then the level, leaving [0xc5, 0x12,
						// 10, 121]. A Ramp4 would keep its level byte.
						if (operation == CbusOperationType.Off || operation == CbusOperationType.On || operation == CbusOperationType.StopRamp)
							a.RemoveAt(a.Count - 1);
					}
				}
			}

			ActionUtil.ReplaceFFAndTerminate(a);
			// When a concatenated action follows, the last two bytes of the finished list are
			// removed so the next action's group, op and level continue the same command.
			if (ConcatenatedFollows) a.RemoveRange(a.Count - 2, 2);

			return a.ToArray();
		}

		/// <summary>
		/// Writes the script form that Compile reads back. A field Compile expects before a later
		/// one is filled with its default: level 0 before an application, and application 56 before
		/// bridges. For example, On with application 57 gives "Cbus On 1 20 0 57".
		/// </summary>
		public override string ToSource()
		{
			StringBuilder a = new StringBuilder();
			a.Append("Cbus ");
			a.Append(operation.ToString());
			a.Append(" ");
			a.Append(ucmNumber.ToString());
			a.Append(" ");
			a.Append(groupAddress.ToString());

			bool rampLevelPresent = false;
			if (operation == CbusOperationType.Label)
			{
				a.Append(" ");
				a.Append(labelOperation.ToString());
				a.Append(" ");
				a.Append(flavour.ToString());
				a.Append(" ");
				a.Append(labelLanguage.ToString());

				if (labelOperation == LabelOperationType.TextLabel)
				{
					a.Append(" \"");
					a.Append(labelText);
					a.Append("\"");
				}
			}
			else
			{
				if (operation != CbusOperationType.Off && operation != CbusOperationType.On && operation != CbusOperationType.StopRamp)
				{
					a.Append(" ");
					a.Append(rampLevel.ToString());
					rampLevelPresent = true;
				}

				bool appPresent = false;
				if (application != 56)
				{
					if (!rampLevelPresent)
					{
						a.Append(" 0");
						rampLevelPresent = true;
					}
					a.Append(" ");
					a.Append(application.ToString());
					appPresent = true;
				}

				if (bridges.Length > 0)
				{
					if (!rampLevelPresent) a.Append(" 0");
					if (!appPresent) a.Append(" 56");

					a.Append(" ");
					for (int i = 0; i < bridges.Length; i++)
					{
						if (i > 0) a.Append(",");
						a.Append(bridges[i].ToString());
					}
				}
			}

			a.Append(DescriptionSuffix);
			return a.ToString();
		}

		/// <summary>
		/// The member names are the words Compile accepts and ToSource writes, and the values named
		/// in the DynamicPropertyFilter strings.
		/// </summary>
		public enum CbusOperationType
		{
			RampInst,
			StopRamp,
			Ramp4,
			Ramp8,
			Ramp12,
			Ramp20,
			Ramp30,
			Ramp40,
			Ramp60,
			Off,
			On,
			Label
		}

		public enum LabelOperationType
		{
			TextLabel,
			SetPreferredLanguage
		}

		/// <summary>
		/// The values are the bytes written in a label command, and Decode rejects any byte not
		/// defined here.
		/// </summary>
		public enum Language
		{
			English = 1,
			EnglishAust = 2,
			EnglishUK = 12,
			EnglishUSA = 13,
			Catalan = 66,
			Danish = 67,
			DutchNetherlands = 69,
			French = 74,
			German = 80,
			Indonesian = 85,
			Italian = 86,
			Malay = 89,
			Norwegian = 90,
			PortugueseBrazil = 91,
			Portuguese = 92,
			SpanishArgentina = 94,
			Spanish = 104,
			SpanishMexico = 105,
			Swahili = 114,
			Swedish = 115,
			ChineseCP936 = 202
		}

		/// <summary>
		/// Holds one command byte per CbusOperationType member, in enum order, and Decode searches
		/// it to map a byte back to an operation. The Label entry is reached only by position,
		/// since Decode routes 0xa0..0xbf to its label branch first.
		/// </summary>
		private static byte[] salCommand = 
		{
			2,			// Ramp instant
			9,			// Stop ramp
			10,			// Ramp 4 sec
			18,			// Ramp 8 sec
			26,			// Ramp 12 sec
			34,			// Ramp 20 sec
			42,			// Ramp 30 sec
			50,			// Ramp 40 sec
			58,			// Ramp 60 sec
			1,			// Off
			121,		// On
			(byte)0xa0	// label
		};

		/// <summary>
		/// Written as the first byte of every non-concatenated command. Decode skips this byte
		/// without checking it.
		/// </summary>
		public static byte ActionCode = 0xc5;
		private static string template = "Cbus {0} {1} +";


		/// <summary>
		/// len starts at index, is passed by reference to ActionUtil.Unescape, and is stored back
		/// into index at the end, so the caller continues after this command.
		/// </summary>
		public static ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
		{
			int len = index;
			byte[] cbusActions = ActionUtil.Unescape(actionCodes, index, ref len);
			// The minimum is four bytes: action code, UCM, group and command.
			if (cbusActions.Length < 4) throw new Exception("Invalid C-Bus command");

			int i = 1; // skip past the command ID
			ActionCbus a = new ActionCbus();
			a.configuration = configuration;

			// character 1 = UCM number
			int number = cbusActions[i] - 0x10;
			// The UCM byte is 0x10 plus the number, so 0x13 is UCM 3. The configured UCM must also
			// have UcmType.CBus.
			if (number < 1 || number > 8) throw new Exception(string.Format("Invalid UCM value: {0}", cbusActions[i]));

			UCM ucm = ConfigListItem.GetUcm(configuration.UCMs, number);
			if (ucm == null || ucm.Type != UCM.UcmType.CBus) throw new Exception(string.Format("Not a C-Bus UCM: {0}", number));
			a.ucmNumber = (byte)number;

			i++;

			// next character is group address
			a.groupAddress = cbusActions[i++];

			// remote network bridges
			// creates a command like: addr ff len {values} ...
			if (a.groupAddress == 0xff)
			{
				// A 0xff group byte introduces bridges as a count, that many bridge bytes, then
				// the real group. For example, 0xff 2 4 9 20 gives bridges {4, 9} and group 20.
				a.bridges = new byte[(int)cbusActions[i++]];
				for (int j = 0; j < a.bridges.Length; j++)
				{
					if (i >= cbusActions.Length) throw new Exception("Invalid C-Bus command");
					a.bridges[j] = cbusActions[i++];
				}

				if (i >= cbusActions.Length) throw new Exception("Invalid C-Bus command");
				a.groupAddress = cbusActions[i++];
			}

			// get command
			if (i >= cbusActions.Length) throw new Exception("Invalid C-Bus command");
			int command = cbusActions[i++];

			// A value of 0xa0 in the top three bits marks a label. The low five bits hold the
			// length Encode wrote, 3 plus up to 16 text bytes, hence the range 3 to 19.
			if ((command & 0xe0) == 0xa0)
			{
				// label
				int actionLen = (int)(command & 0x1f);
				a.operation = CbusOperationType.Label;

				if (actionLen < 3 || actionLen > 19) throw new Exception("Invalid C-Bus label command length");

				int flags = cbusActions[i++];

				a.flavour = (byte)((flags >> 5) & 0x3);

				// Only the low-bit values 0 and 6 are accepted, mirroring the flags Encode writes.
				if ((flags & 0x7) == 0) a.labelOperation = LabelOperationType.TextLabel;
				else if ((flags & 0x7) == 6) a.labelOperation = LabelOperationType.SetPreferredLanguage;
				else throw new Exception("Invalid C-Bus label operation");

				int lang = cbusActions[i++];
				if (!Enum.IsDefined(typeof(Language), lang)) throw new Exception("Invalid C-Bus label language");
				a.labelLanguage = (Language)lang;

				if (a.labelOperation == LabelOperationType.TextLabel)
				{
					StringBuilder text = new StringBuilder();
					for (int j = 0; j < actionLen - 3; j++)
					{
						text.Append((char)cbusActions[i++]);
					}

					a.labelText = text.ToString();
				}
			}
			else
			{
				// could be ramp ON or OFF
				bool foundCommand = false;
				for (int j = 0; j < salCommand.Length; j++)
				{
					if (command == salCommand[j])
					{
						a.operation = (CbusOperationType)j;
						foundCommand = true;
						break;
					}
				}

				if (!foundCommand) throw new Exception("Invalid C-Bus command");

				// Off, On and StopRamp may end right after the command byte, because Encode drops
				// their level together with a default application. Ramp operations must supply a
				// level.
				if (i < cbusActions.Length)
				{
					// rest of command
					// - ramp level for ramp and ON command
					// - ramp level and (optional) application
					a.rampLevel = cbusActions[i++];
					if (i < cbusActions.Length) a.application = cbusActions[i++];
				}
				else if (a.operation != CbusOperationType.Off && a.operation != CbusOperationType.On && a.operation != CbusOperationType.StopRamp)
				{
					throw new Exception("Invalid C-Bus command");
				}

				// Check for further commands concatented
				while (i < cbusActions.Length - 2)
				{
					ActionCbus next = (ActionCbus)Util.Clone(a);
					next.configuration = a.configuration;
					next.ConcatenatedFollows = false;
					next.Concatenated = true;
					next.groupAddress = cbusActions[i++];
					command = cbusActions[i++];

					foundCommand = false;
					for (int j = 0; j < salCommand.Length; j++)
					{
						if (command == salCommand[j])
						{
							next.operation = (CbusOperationType)j;
							foundCommand = true;
							break;
						}
					}

					if (!foundCommand) throw new Exception("Invalid C-Bus command");

					byte level = cbusActions[i++];
					// For Off, On and StopRamp the level byte is consumed but ignored, so the
					// level stays whatever the clone carried.
					if (next.operation != CbusOperationType.Off && next.operation != CbusOperationType.On && next.operation != CbusOperationType.StopRamp)
					{
						// ON/OFF commands do not have a level or application
						next.rampLevel = level;
					}

					// Flags the previous chained action so that it, like the first, encodes
					// without its last two bytes. The newest action keeps ConcatenatedFollows
					// false.
					if (a.ConcatenatedActions.Count > 0)
						a.ConcatenatedActions[a.ConcatenatedActions.Count - 1].ConcatenatedFollows = true;

					a.ConcatenatedActions.Add(next);
					a.ConcatenatedFollows = true;
				}

				if (i < cbusActions.Length) throw new Exception("Invalid C-Bus command");
			}

			index = len;
			return a;
		}

		/// <summary>
		/// Decides whether this action can join the command of the last action in actionList, and
		/// marks both actions if so. actionList is expected to end with the action before this one.
		/// </summary>
		public void CheckForConcatenation(List<ResponseAction> actionList)
		{
			if (actionList.Count == 0 || !(actionList[actionList.Count - 1] is ActionCbus)) return;

			ActionCbus lastAction = (ActionCbus)actionList[actionList.Count - 1];

			if (lastAction.operation == CbusOperationType.Label) return;
			if (ucmNumber != lastAction.ucmNumber) return;

			UcmCbus ucm = (UcmCbus)configuration.UCMs[ucmNumber - 1];
			if (!ucm.Concatenate) return;
			// Equal bridge lists give equal strings, so this compares the lists by content.
			if (Bridges != lastAction.Bridges) return; // bridges change - can't concat

			int len = bridges.Length;
			// Estimated size: bridge bytes plus 3 per action, summed over this action and each
			// chained action walking back through the list, plus the first action's application.
			len += 3;

			for (int i = actionList.Count - 1; i >= 0; i--)
			{
				ActionCbus a = actionList[i] as ActionCbus;
				if (a == null) break;
				// The last element is always counted. Earlier ones are counted only while they
				// chain forward through ConcatenatedFollows, so the walk stops before the start of
				// the current chain.
				if (i < actionList.Count - 1 && !a.ConcatenatedFollows) break;

				len += 3;
				if (!a.Concatenated) len += 1; // application byte of the first action
			}

			// With no bridges, a standalone last action gives 3 + 3 + 1 = 7, and each further
			// chained action adds 3. So at most five earlier actions fit (3 + 15 + 1 = 19), and a
			// sixth would give 22 and is refused.
			if (len > 19) return;

			Concatenated = true;
			lastAction.ConcatenatedFollows = true;
		}
		#endregion
	}

	[Serializable]
	public class SystemSettings
	{
		public string HardwareProductName;
		public string SoftwareProductName;
		public string Company;
		public string Publisher;
		public string WebSiteUrl;
	}
}
