using System;

using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort
{
	/// <summary>
	/// A relative jump within a response, encoded as action code and one signed offset byte.
	/// </summary>
	[Serializable]
	public class ActionBranch : ResponseAction
    {
        #region Properties
        
        private string description = "";
        protected int offset;

        [Browsable(false)]
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        [
        SRCategory("Branch"),
        SRDescription("_ActionDescription"),
        SRDisplayName("Description"),
        SortedProperty(100)
        ]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        #endregion

        #region Methods

        public ActionBranch() { }

		public ActionBranch(Configuration configuration, int offset)
		{
            this.configuration = configuration;
			this.offset = offset;
		}

		public override string ToString()
		{
			return GetType().ToString() + " " + offset.ToString();
		}

		// Return the category used in the property grid for the different action description properties
		// This description can be found in the resource files SR.*.resx 
		// and used for displaying help text at the bottom of the SmartPropertyGrid
		public override string GetDescriptionId()
        {
            return "Branch";
        }

		// Creates an instance of this action based on the source text parameter(s), which will have already been parsed
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			int offset;
			// The offset must fit in a signed byte, -128 to 127.
			if (!int.TryParse(parameters[0], out offset) || offset < -128 || offset > 127)
				throw new Exception(String.Format("Invalid offset: {0}", line));

			ActionBranch action = new ActionBranch();
            action.configuration = configuration;
            action.offset = (sbyte)offset;

            return action;
		}

		// Returns an array of bytes for this action, for downloading to the alarm
		public override byte[] Encode()
		{
			byte[] codes = new byte[2];
			codes[0] = ActionCode;
			// Negative offsets are written in two's complement, e.g. -2 becomes 254.
			codes[1] = (byte)offset;
			return codes;
		}

		private static string template = "Branch {0}";

		// Returns a string representation of this action, used for uploading and viewing in the UI
		public override string ToSource()
		{
			return String.Format(template, offset.ToString()) + DescriptionSuffix;
		}

		public static byte ActionCode = 0x71;					// Instruction number
		
		// Creates an instance of this action based on the bytes provided, which will have been uploaded from an alarm
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionBranch action = new ActionBranch();
            action.configuration = configuration;
            // Casting through sbyte restores the sign, so 254 reads back as -2.
            action.offset = (sbyte) codes[index+1];
			// A branch is two bytes long, not three like most other steps.
			index += 2;
			return action;
		}

        #endregion
    }
}
