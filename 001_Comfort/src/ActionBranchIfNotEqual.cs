using System;

namespace Comfort
{
	/// <summary>
	/// If condition NOT met, ajust the response pointer. <seealso cref="ActionBranchIfGreaterThanOrEqual"/>. 
	/// </summary>
	[Serializable]
	public class ActionBranchIfNotEqual : ActionBranch
	{
		private byte value;

		[System.ComponentModel.Browsable(false)]
		public byte Value
		{
			get{return value;}
			set{this.value = value;}
		}

        [SRCategory("BranchIfNotEqual")]
        [SRDisplayName("Description")]
        [SRDescription("_ActionDescription")]
        [VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

		private string description = "";


		/// <summary>
		/// Default constructor. 
		/// </summary>
		public ActionBranchIfNotEqual()
		{
		}

		/// <summary>
		/// Constructor for ActionBranchIfNotEqual. 
		/// </summary>
		/// <param name="configuration">The configuration data.</param>
		/// <param name="value">Value to compare against current response.</param>
		/// <param name="offset">Offset to add to response pointer.</param>
		public ActionBranchIfNotEqual(Configuration configuration, byte value, int offset)
		{
			this.configuration = configuration;
			this.value = value;
			this.offset = offset;
		}

		/// <summary>
		/// Gets the action description identifier, without the "Action" 
		/// prefix. <seealso cref="ResponseAction.GetDescriptionId()"/>
		/// </summary>
		public override string GetDescriptionId()
		{
			return "BranchIfNotEqual";
		}

		public static byte ActionCode = 0x92;
		private static string template = "BranchIfNotEqual {0} {1}";

		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			int offset;
			// The offset range -128..127 matches the single signed byte used by Encode.
			if(!Int32.TryParse(parameters[0], out offset) || offset < -128 || offset > 127)
				throw new Exception(String.Format("Invalid offset: {0}", line));

			int value;
			if(!Int32.TryParse(parameters[1], out value) || value < 0 || value > 255)
				throw new Exception(String.Format("Invalid parameter: {0}", line));

			// The sbyte cast preserves the sign of the range-checked offset.
			return new ActionBranchIfNotEqual(configuration, (byte)value, (int)(sbyte)offset);
		}

		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			// For example, an offset of -4 is written as 0xFC.
			codes[1] = (byte)offset;
			codes[2] = value;
			return codes;
		}

		public override string ToSource()
		{
			// The offset and value are written in the order Compile expects.
			return String.Format(template, offset.ToString(), value.ToString()) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			// The layout is [code, offset, value]. The offset is sign-extended on the way back.
			ResponseAction action = new ActionBranchIfNotEqual(configuration, codes[index+2], (int)(sbyte)codes[index+1]);
			// Moving past all three bytes leaves the index on the next action code.
			index += 3;
			return action;
		}

	}
}
