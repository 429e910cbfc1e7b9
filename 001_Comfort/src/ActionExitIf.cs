using System;

namespace Comfort
{
	/// <summary>
	/// If condition is met, exit the response processor without executing any 
	/// additional actions in this response. Note that ExitIf is different 
	/// from subroutine ExitIf - ExitIf only ends the current response, not 
	/// the current subroutine. If condition is met for subroutine ExitIf, 
	/// then the subroutine is exited completely. See <see cref="ActionExitIf"/>. 
	/// This function does not set the response pointer. 
	/// </summary>
	[Serializable] public class ActionExitIf : ResponseAction
	{
		public static byte ActionCode = 0x90;
		private static string template = "ExitIf {0} {1}";

		/// <summary>
		/// Condition to test to determine if response processing needs to 
		/// end. 
		/// </summary>
		public enum Condition
		{
			Equals = 0,				// Equals Value
			NotEquals = 1,			// Not Equals Value
			GreaterThanOrEquals = 2,	// Greater than or equals Value
			LessThan = 3,			// Less than Value
		}; 

		private Condition condition;
		private byte value;

        private string description = "";


        [SRCategory("ExitIf")]
        [SRDisplayName("Description")]
        [SRDescription("_ActionDescription")]
        [VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }

            set { description = value; }
        }

		/// <summary>
		/// Gets the action description identifier, without the "Action" 
		/// prefix. <seealso cref="ResponseAction.GetDescriptionId()"/>
		/// </summary>
		public override string GetDescriptionId()
		{
			return "ExitIf";
		}

		/// <summary>
		/// Compiles a ExitIf action <paramref name="parameters"/>. 
		/// </summary>
		/// <param name="line">The source line text.</param>
		/// <param name="parameters">The source line parameters.</param>
		/// <param name="configuration">The configuration data.</param>
		/// <returns>A new <see cref="ActionExitIf"/>.</returns>
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionExitIf action = new ActionExitIf();
			action.configuration = configuration;
			try 
			{
				// Condition names match in any letter case. Any parse failure, including a missing
				// parameter, is reported together with the whole source line.
				action.condition = (Condition)Enum.Parse(typeof(Condition), parameters[0], true);
			}
			catch
			{
				throw new Exception(String.Format("Invalid condition: {0}", line));
			}

			// byte.TryParse limits the comparison value to 0..255, matching the single byte it
			// takes in the encoding.
			if(!byte.TryParse(parameters[1], out action.value))
				throw new Exception(String.Format("Invalid action value: {0}", line));

			return action;
		}

		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			// The condition is stored as its numeric enum value, so renumbering Condition would
			// change the meaning of existing byte codes.
			codes[1] = (byte)condition;
			codes[2] = value;
			return codes;
		}

		public override string ToSource()
		{
			// The condition is written by name so that Compile can parse it back.
			return String.Format(template, condition.ToString(), value.ToString()) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionExitIf action = new ActionExitIf();
			action.configuration = configuration;
			byte conditionCode = codes[index + 1];
			// Bytes outside the defined conditions are rejected, so no unnamed Condition value
			// reaches ToSource or Encode.
			if(!Enum.IsDefined(typeof(Condition), (int)conditionCode))
				throw new Exception(String.Format("Invalid condition code: {0}", conditionCode));
			action.condition = (Condition)conditionCode;
			action.value = codes[index+2];
			// ExitIf is always three bytes: code, condition and value.
			index += 3;
			return action;
		}

	}
}
