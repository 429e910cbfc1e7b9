/*
 * Handles the action that turns a numbered Time Program on or off, converting between a source
 * line such as "TimeProgram 3 Enable" and a three-byte code. Program numbers are 1-based and must
 * not exceed configuration.TimePrograms.Length, both when compiled and when decoded. The enabled
 * state is the keyword Enable or Disable in text and the byte 1 or 0 in code; Decode rejects any
 * other byte.
 */
using System;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Disable/enable a Time Program.
	/// </summary>
	[Serializable] public class ActionTimeProgramEnable : ResponseAction
	{
		public static byte ActionCode = 0x93;
		/// <summary>
		/// Program number then keyword, e.g. "TimeProgram 3 Enable".
		/// </summary>
		private static string template = "TimeProgram {0} {1}";

		private string description = "";
		/// <summary>
		/// 1-based program number, so a new action points at the first program.
		/// </summary>
		private byte timeProgramNumber = 1;
		private bool enable;

        [SRCategory("TimeProgramEnable")]
        [SRDisplayName("Description")]
        [SRDescription("_ActionDescription")]
        [VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }

            set { description = value; }
        }

        [SRCategory("TimeProgramEnable")]
        [SRDisplayName("TimeProgramName")]
        [SRDescription("_TimeProgramName")]
        [PropertyFeel("list")]
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        public string TimeProgramName
        {
            // Passes the stored 1-based number to the list helper together with
            // configuration.TimePrograms.
            get { return ConfigListItem.GetListItemName(configuration.TimePrograms, this.timeProgramNumber); }
            set { this.timeProgramNumber = (byte)ConfigListItem.GetListItemNumber(configuration.TimePrograms, value); }
        }

        [SRCategory("TimeProgramEnable")]
        [SRDisplayName("Enabled")]
        [SRDescription("_TimeProgramEnabled")]
        [PropertyFeel("checkbox")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [SRPropertyValueDisplayedAs("Yes","No")]
        public bool Enable
        {
            get { return enable;}
            set { enable = value; }
        }

		/// <summary>
		/// Gets the action description identifier, without the "Action" 
		/// prefix. <seealso cref="ResponseAction.GetDescriptionId()"/>
		/// </summary>
		public override string GetDescriptionId()
		{
			return "TimeProgramEnable";
		}

		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionTimeProgramEnable action = new ActionTimeProgramEnable();
			// Attached first so TimeProgramName can resolve the stored number.
			action.configuration = configuration;
			int timeProgram;
			// With 4 programs, 1 to 4 pass; 0 and 5 are rejected.
			if(!Int32.TryParse(parameters[0], out timeProgram) || timeProgram < 1 || timeProgram > configuration.TimePrograms.Length)
				throw new Exception(String.Format("Invalid Time Program number: {0}", line));
			action.timeProgramNumber = (byte)timeProgram;
			// Lower-casing makes the keyword case-insensitive, so "ENABLE" works too.
			if(parameters[1].ToLower() == "disable")
				action.enable = false;
			else if(parameters[1].ToLower() == "enable")
				action.enable = true;
			else throw new Exception(String.Format("Invalid keyword: {0}", line));
			return action;
		}

		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			codes[1] = timeProgramNumber;
			// True becomes 1 and false 0, the only two values Decode accepts.
			codes[2] = enable?(byte)1:(byte)0;
			return codes;
		}

		public override string ToSource()
		{
			// Bool is written back as the keyword Compile expects, so the text round-trips.
			return String.Format(template, timeProgramNumber, enable?"Enable":"Disable") + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionTimeProgramEnable action = new ActionTimeProgramEnable();
			action.configuration = configuration;
			action.timeProgramNumber = (byte)(int)codes[index+1];
			// Same 1-based bound as Compile, so stored bytes cannot name program 0.
			if(action.timeProgramNumber<1 || action.timeProgramNumber>configuration.TimePrograms.Length)
				throw new Exception(String.Format("Invalid Time Program number: {0}", action.timeProgramNumber));
			// Only 0 and 1 are valid; any other byte raises an invalid keyword error.
			if(codes[index+2]==0)
				action.enable = false;
			else if(codes[index+2]==1)
				action.enable = true;
			else throw new Exception(String.Format("Invalid keyword: {0}", codes[index+2]));
			// Moves past opcode, program number and flag to the next action.
			index += 3;
			return action;
		}
	}
}
