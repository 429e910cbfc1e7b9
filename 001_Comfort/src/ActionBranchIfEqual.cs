using System;

namespace Comfort
{
	/// <summary>
	/// If condition is met, ajust the response pointer. <seealso cref="ActionBranchIfGreaterThanOrEqual"/>. 
	/// </summary>
	[Serializable]
	public class ActionBranchIfEqual : ActionBranch
	{
		private byte value;

		[System.ComponentModel.Browsable(false)]
		public byte Value
		{
			get{return value;}
			set{this.value = value;}
		}

        [SRCategory("BranchIfEqual")]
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
		public ActionBranchIfEqual()
		{
		}

		/// <summary>
		/// Constructor for ActionBranchIfEqual. 
		/// </summary>
		/// <param name="configuration">The configuration data.</param>
		/// <param name="value">Value to compare against current response.</param>
		/// <param name="offset">Offset to add to response pointer.</param>
		public ActionBranchIfEqual(Configuration configuration, byte value, int offset)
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
			return "BranchIfEqual";
		}

		public static byte ActionCode = 0x91;
		private static string template = "BranchIfEqual {0} {1}";

		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			int offset;
			// The offset must fit a signed byte; for example, -1 is encoded as 0xFF.
			if(!Int32.TryParse(parameters[0], out offset) || offset < -128 || offset > 127)
				throw new Exception(String.Format("Invalid offset: {0}", line));

			int value;
			if(!Int32.TryParse(parameters[1], out value) || value < 0 || value > 255)
				throw new Exception(String.Format("Invalid parameter: {0}", line));

			// The sbyte cast keeps the offset negative where it was given as negative.
			return new ActionBranchIfEqual(configuration, (byte)value, (int)(sbyte)offset);
		}

		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			// The offset is written in two's complement in the single operand byte.
			codes[1] = (byte)offset;
			codes[2] = value;
			return codes;
		}

		public override string ToSource()
		{
			return String.Format(template, offset.ToString(), value.ToString()) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			// The layout is [code, offset, value]. The offset is sign-extended, so 0xFF decodes to
			// -1.
			ResponseAction action = new ActionBranchIfEqual(configuration, codes[index+2], (int)(sbyte)codes[index+1]);
			// The action takes three bytes; the next action starts at index+3.
			index += 3;
			return action;
		}

	}
}
