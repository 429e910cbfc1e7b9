using System;

namespace Comfort
{
	/// <summary>
	/// Check if current response is greater than or equal to a value. If so, 
	/// add an offset to the current response pointer. See 
	/// http://en.wikipedia.org/wiki/Conditional_branch for more details. 
	/// (added v2.7)
	/// </summary>
	[Serializable]
	public class ActionBranchIfGreaterThanOrEqual : ActionBranch
	{
		private byte value;

		[System.ComponentModel.Browsable(false)]
		public byte Value
		{
			get{return value;}
			set{this.value = value;}
		}

        [SRCategory("BranchIfGreaterThanOrEqual")]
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
		public ActionBranchIfGreaterThanOrEqual()
		{
		}

		/// <summary>
		/// Constructor for ActionBranchIfGreaterThanOrEqual. 
		/// </summary>
		/// <param name="configuration">The configuration data.</param>
		/// <param name="value">Value to compare against current response.</param>
		/// <param name="offset">Offset to add to response pointer.</param>
		public ActionBranchIfGreaterThanOrEqual(Configuration configuration, byte value, int offset)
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
			return "BranchIfGreaterThanOrEqual";
		}

		public static byte ActionCode = 0x8e;
		private static string template = "BranchIfGreaterThanOrEqual {0} {1}";

		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			int offset;
			// The offset must fit in a signed byte because Encode stores it in one byte. For
			// example, -3 is written as 0xFD and Decode reads it back as -3.
			if(!Int32.TryParse(parameters[0], out offset) || offset < -128 || offset > 127)
				throw new Exception(String.Format("Invalid offset: {0}", line));

			int value;
			if(!Int32.TryParse(parameters[1], out value) || value < 0 || value > 255)
				throw new Exception(String.Format("Invalid parameter: {0}", line));

			// The sbyte cast keeps the range-checked offset signed when it is stored as an int.
			return new ActionBranchIfGreaterThanOrEqual(configuration, (byte)value, (int)(sbyte)offset);
		}

		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			// Casting to byte keeps the low 8 bits in two's complement, so an offset of -2 becomes
			// 0xFE.
			codes[1] = (byte)offset;
			codes[2] = value;
			return codes;
		}

		public override string ToSource()
		{
			// The offset is written as a signed decimal number, so Compile accepts it back
			// unchanged.
			return String.Format(template, offset.ToString(), value.ToString()) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			// The byte layout is [code, offset, value]. The offset byte is sign-extended, so 0xFE
			// decodes to -2.
			ResponseAction action = new ActionBranchIfGreaterThanOrEqual(configuration, codes[index+2], (int)(sbyte)codes[index+1]);
			// Every branch action takes three bytes, so advancing by 3 leaves the index on the
			// next action code.
			index += 3;
			return action;
		}

	}
}
