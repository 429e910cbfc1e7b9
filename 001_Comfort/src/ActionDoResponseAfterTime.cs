/*
 * Represents a response action that starts a configured timer and runs a named response when the
 * delay runs out. It converts that action between script text, the property grid and a fixed byte
 * encoding. Compile builds it from parsed script parameters, Decode rebuilds it from bytes at a
 * moving index, and Encode and ToSource turn it back into bytes and text. The response is held by
 * name and is turned into a number through configuration.Responses only when that number is
 * needed, so configuration must be set before ResponseNumber, TimerName or Encode are used.
 * configuration.TwoByteResponses decides whether the response number takes one byte or two.
 */
using System;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Drawing.Design;

namespace Comfort
{
	[Serializable]
	public class ActionDoResponseAfterTime : ResponseAction
	{
		public ActionDoResponseAfterTime()
		{
		}

		#region Associated Properties and Fields

		string description = "";

		[SRCategory("DoResponseAfterTimerExpires")]
		[SRDescription("_ActionDescription")]
		[SRDisplayName("Description")]
		[SortedProperty(100)]
		public override string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Stored by name; "NullResponse" stands for response number 0 and is never looked up in
		/// the configuration.
		/// </summary>
		internal string responseName = "NullResponse";

		[SRCategory("DoResponseAfterTimerExpires")]
		[SRDescription("_ResponseName")]
		[SRDisplayName("ResponseName")]
		[SortedProperty(1)]
		[UITypeEditorTextBoxVisibility(false)]
		[Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
		public string ResponseName
		{
			get { return responseName; }
			set { responseName = value; }
		}

		/// <summary>
		/// Maps between the stored name and the number used in the encoding. 0 and "NullResponse"
		/// convert to each other directly, and any other value goes through
		/// configuration.Responses.
		/// </summary>
		[Browsable(false)]
		public short ResponseNumber
		{
			get
			{
				if (responseName == null || responseName == "NullResponse")
					return 0;
				else
					return (short) ConfigListItem.GetListItemNumber(configuration.Responses, responseName);
			}

			set
			{
				if (value == 0)
					responseName = "NullResponse";
				else
					responseName = ConfigListItem.GetListItemName(configuration.Responses, value);
			}
		}

		private ushort delay;

		[SRCategory("DoResponseAfterTimerExpires")]
		[SRDescription("_DoResponseAfterTimerExpires")]
		[SRDisplayName("Delay")]
		[SortedProperty(2)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (ushort) 1, (ushort) 0xFEFE)]
		[PropertyFeel("editupdown")]
		public ushort Delay
		{
			get { return delay; }
			set { delay = value; }
		}

		/// <summary>
		/// Number of the timer in configuration.Timers; TimerName reads and writes it by name.
		/// </summary>
		private byte timerNumber = 0x01;

		[SRCategory("DoResponseAfterTimerExpires")]
		[SRDescription("_TimerName")]
		[SRDisplayName("TimerName")]
		[SortedProperty(3)]
		[PropertyFeel("list")]
		public string TimerName
		{
			get { return ConfigListItem.GetListItemName(configuration.Timers, timerNumber); }
			set { timerNumber = (byte) ConfigListItem.GetListItemNumber(configuration.Timers, value); }
		}

		#endregion

		#region Overrides

		public static byte ActionCode = 0xC2;

		public override string GetDescriptionId()
		{
			return "DoResponseAfterTimerExpires";
		}

		/// <summary>
		/// Expects parameters in script order: response name, delay in whole seconds within
		/// 1..0xFEFE, then timer name, as in "Do Alarm After 30 Seconds Using Timer1". Each failed
		/// check throws with the whole source line in the message.
		/// </summary>
		public static new ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionDoResponseAfterTime action = new ActionDoResponseAfterTime();
			action.configuration = configuration;

			int n = ConfigListItem.GetListItemNumber(configuration.Responses, parameters[0]);
			if (n == -1)
				throw new Exception(String.Format("Response name not present in configuration: {0}", line));
			action.responseName = parameters[0];

			if (!int.TryParse(parameters[1], out n) || n < 1 || n > 0xFEFE)
				throw new Exception(String.Format("Invalid delay: {0}", line));
			action.delay = (ushort) n;

			n = ConfigListItem.GetListItemNumber(configuration.Timers, parameters[2]);
			if (n == 0)
				throw new Exception(String.Format("Timer name not present in configuration: {0}", line));
			action.timerNumber = (byte) n;

			return action;
		}

		public override byte[] Encode()
		{
			byte[] codes;

			// Delay is written high byte first, while a two-byte response number is written low
			// byte first. So delay 300 and response 258 give the action code, the timer, 01, 2C,
			// 02, 01.
			if (configuration.TwoByteResponses)
			{
				codes = new byte[6];

				codes[0] = ActionCode;
				codes[1] = timerNumber;
				codes[2] = (byte) (delay / 0x100);
				codes[3] = (byte) (delay % 0x100);
				codes[4] = (byte) (ResponseNumber % 0x100);
				codes[5] =  (byte) (ResponseNumber / 0x100);
			}
			else
			{
				codes = new byte[5];

				codes[0] = ActionCode;
				codes[1] = timerNumber;
				codes[2] = (byte) (delay / 0x100);
				codes[3] = (byte) (delay % 0x100);
				// In one-byte mode only the low byte of the response number is kept.
				codes[4] = (byte) ResponseNumber;
			}

			return codes;
		}

		private static string template = "Do {0} After {1} Seconds Using {2}";

		public override string ToSource()
		{
			return String.Format(template, ResponseName, delay.ToString(), TimerName) + DescriptionSuffix;
		}

		public static new ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			int length = configuration.TwoByteResponses ? 6 : 5;

			// Too few bytes are left, so the remainder is kept as a comment action listing the
			// bytes in decimal. index moves to the end so that nothing more is read.
			if (index + length > codes.Length)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				for (int i = index; i < codes.Length; i ++)
				{
					if (sb.Length > 0)
						sb.Append(",");
					sb.Append(codes[i].ToString());
				}

				ActionComment comment = new ActionComment();
				comment.Description = String.Format("Invalid codes: {0}", sb);
				index = codes.Length;
				return comment;
			}
			else
			{
				ActionDoResponseAfterTime action = new ActionDoResponseAfterTime();
				// Configuration must be set before ResponseNumber is assigned, since its setter
				// looks the name up in configuration.Responses.
				action.configuration = configuration;

				action.timerNumber = codes[index + 1];
				// Delay bytes are read high byte first, mirroring Encode, so 01, 2C gives 300.
				action.delay = (ushort) (codes[index + 2] * 0x100 + codes[index + 3]);

				if (configuration.TwoByteResponses)
				{
					action.ResponseNumber = (short) (codes[index + 4] + codes[index + 5] * 0x100);
					index += 6;
				}
				else
				{
					action.ResponseNumber = codes[index + 4];
					index += 5;
				}

				// A number with no matching response is kept visible in the description and is
				// then replaced by 0, so ToSource writes NullResponse.
				if (ConfigListItem.GetResponse(configuration.Responses, action.ResponseNumber) == null)
				{
					action.description = String.Format("Non-existent response number {0} replaced by NullResponse", action.ResponseNumber);
					action.ResponseNumber = 0;
				}

				return action;
			}
		}

		#endregion
	}
}
