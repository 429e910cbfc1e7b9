using System;

namespace Comfort
{
	/// <summary>
	/// Check if current response is lesser than a value. If so, add an offset 
	/// to the current response pointer. <seealso cref="ActionBranchIfGreaterThanOrEqual"/>
	/// </summary>
	[Serializable]
	public class ActionBranchIfLessThan : ActionBranch
	{
		private byte value;

		[System.ComponentModel.Browsable(false)]
		public byte Value
		{
			get{return value;}
			set{this.value = value;}
		}

        [SRCategory("BranchIfLessThan")]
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
		public ActionBranchIfLessThan()
		{
		}

		/// <summary>
		/// Constructor for ActionBranchIfLessThan. 
		/// </summary>
		/// <param name="configuration">The configuration data.</param>
		/// <param name="value">Value to compare against current response.</param>
		/// <param name="offset">Offset to add to response pointer.</param>
		public ActionBranchIfLessThan(Configuration configuration, byte value, int offset)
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
			return "BranchIfLessThan";
		}

		public static byte ActionCode = 0x8f;
		private static string template = "BranchIfLessThan {0} {1}";

		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			int offset;
			// The offset is limited to -128..127 because Encode keeps only one byte for it.
			if(!Int32.TryParse(parameters[0], out offset) || offset < -128 || offset > 127)
				throw new Exception(String.Format("Invalid offset: {0}", line));

			int value;
			if(!Int32.TryParse(parameters[1], out value) || value < 0 || value > 255)
				throw new Exception(String.Format("Invalid parameter: {0}", line));

			// The sbyte cast keeps the offset signed once it is stored as an int.
			return new ActionBranchIfLessThan(configuration, (byte)value, (int)(sbyte)offset);
		}

		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			// The signed offset is stored in two's complement, so -5 becomes 0xFB.
			codes[1] = (byte)offset;
			codes[2] = value;
			return codes;
		}

		public override string ToSource()
		{
			// The offset and value are written in the same order that Compile reads them.
			return String.Format(template, offset.ToString(), value.ToString()) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			// The layout is [code, offset, value]. The offset is sign-extended, so 0x80 decodes to
			// -128.
			ResponseAction action = new ActionBranchIfLessThan(configuration, codes[index+2], (int)(sbyte)codes[index+1]);
			// The action is three bytes long, so the index moves past the code and both operands.
			index += 3;
			return action;
		}

	}
}
