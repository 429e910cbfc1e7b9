/*
 * Represents an action that sends an X10 function to a configured X10 transmitter. It is encoded
 * as four bytes: the action code, the housecode letter as an ASCII byte, the unit number and the
 * function code. The target is stored in unitId as the housecode letter followed by the unit, and
 * X10TxName translates between that and the transmitter names in configuration.X10Txs.
 * Configuration must therefore be set before the name is read or written. Compile and Decode both
 * reject any function that X10Function does not list.
 */
using System;
using System.Text;
using System.Reflection;
using VisualHint.SmartPropertyGrid;

#pragma warning disable 1591 // missing XML comment for publicly exposed type or member

namespace Comfort
{
	[Serializable]
	public class ActionX10Command : ResponseAction
	{
		public ActionX10Command()
		{
		}

		#region Associated Properties and Fields

		string description = "";

		[SRCategory("X10Command")]
		[SRDescription("_ActionDescription")]
		[SRDisplayName("Description")]
		[SortedProperty(100)]
		public override string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Housecode letter followed by the unit digits, such as "A0"; the X10TxName getter splits
		/// it after the first character.
		/// </summary>
		internal string unitId = "A0";

		[SRCategory("X10Command")]
		[SRDescription("_X10Name")]
		[SRDisplayName("X10Name")]
		[SortedProperty(1)]
		[PropertyFeel("list")]
		public string X10TxName
		{
			get { return X10Tx.GetName(configuration.X10Txs, unitId.Substring(0, 1), unitId.Substring(1)); }
			// Only names found in configuration.X10Txs are accepted; any other name throws and
			// unitId keeps its previous value.
			set
			{
				X10Tx item = (X10Tx) ConfigListItem.GetListItem(configuration.X10Txs, value);
				if (item != null)
					unitId = item.Id;
				else
					throw new Exception(String.Format("Invalid X10 name {0}", value));
			}
		}

		ActionX10Command.X10Function function = ActionX10Command.X10Function.NoFunction;

		[SRCategory("X10Command")]
		[SRDescription("_X10Command")]
		[SRDisplayName("X10Function")]
		[SortedProperty(2)]
		public ActionX10Command.X10Function Function
		{
			get { return function; }
			set { function = value; }
		}

		#endregion

		#region Overrides

		public static byte ActionCode = 0xC3;

		public override string GetDescriptionId()
		{
			return "X10Command";
		}

		public static new ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionX10Command action = new ActionX10Command();
			action.configuration = configuration;

			X10Tx tx = (X10Tx) ConfigListItem.GetListItem(configuration.X10Txs, parameters[0]);
			if (tx == null)
				throw new Exception(String.Format("Invalid X10 name: {0}", line));
			action.X10TxName = tx.Name;

			try
			{
				// Parsing is case-insensitive, so "on" and "ON" both give X10Function.On.
				action.function = (ActionX10Command.X10Function) Enum.Parse(typeof(ActionX10Command.X10Function), parameters[1], true);
			}
			catch
			{
				throw new Exception(String.Format("Invalid X10 function: {0}", line));
			}

			return action;
		}

		public override byte[] Encode()
		{
			X10Tx tx = null;

			// Looks the transmitter up by the name that X10TxName yields; with no match, the first
			// configured transmitter is used.
			foreach (X10Tx item in configuration.X10Txs)
			{
				if (item.Name == X10TxName)
				{
					tx = item;
					break;
				}
			}

			if (tx == null)
				tx = configuration.X10Txs[0];

			byte unit = 0;
			// A unit that isn't a byte number leaves the unit byte as 0.
			try
			{
				unit = byte.Parse(tx.Unit);
			}
			catch (Exception)
			{
			}

			byte[] codes = new byte[4];

			codes[0] = ActionCode;
			// The housecode letter is written as its character code, so A becomes 65.
			codes[1] = (byte) ((int) tx.Housecode[0]);
			codes[2] = unit;
			codes[3] = (byte) function;

			return codes;
		}

		private static string template = "X10 {0} {1}";

		public override string ToSource()
		{
			return String.Format(template, X10TxName, function) + DescriptionSuffix;
		}

		public static new ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			if (index + 4 > codes.Length)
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
				ActionX10Command action = new ActionX10Command();
				action.configuration = configuration;

				// The housecode must be a letter A to P. The unit byte is then matched as decimal
				// text, so bytes 66 and 5 look for housecode B, unit 5.
				if (codes[index + 1] < 'A' || codes[index + 1] > 'P')
					throw new Exception(String.Format("Invalid housecode: {0}", codes[index + 1]));
				X10Tx item = X10Tx.GetItem(configuration.X10Txs, ((char) codes[index + 1]).ToString(), codes[index + 2].ToString());
				if (item != null)
					action.X10TxName = item.Name;
				else
					action.X10TxName = ((char) codes[index + 1]).ToString() + codes[index + 2].ToString();

				if (! Enum.IsDefined(typeof(ActionX10Command.X10Function), (int) codes[index + 3]))
					throw new Exception(String.Format("Invalid X10 function code: {0}", codes[index + 3]));
				action.function = (ActionX10Command.X10Function) codes[index + 3];

				index += 4;

				return action;
			}
		}
		#endregion
			
		/// <summary>
		/// Values are written unchanged as the fourth encoded byte, and Decode throws on any byte
		/// not listed here.
		/// </summary>
		public enum X10Function
		{
			NoFunction				= 0x00,
			AllUnitsOff				= 0x01,
			AllLightsOn				= 0x03,
			On						= 0x05,
			Off						= 0x07,
			Dim						= 0x09,
			Bright					= 0x0B,
			AllLightsOff			= 0x0D,
			Extended1				= 0x0F,
			HailRequest				= 0x11,
			HailAcknowledge			= 0x13,
			Extended3				= 0x15,
			Extended2				= 0x19,
			StatusOn				= 0x1B,
			StatusOff				= 0x1D,
			StatusRequest			= 0x1F,
			OriginalPresetDim		= 0x35
		}
	}
}
