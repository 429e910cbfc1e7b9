/*
 * Represents a response action that sends a KNX or EIB group message through a configured UCM, in
 * one of six forms: switch on or off, relative or absolute dim, a 2-byte floating point value or a
 * 14-character string. Compile builds it from a tokenized source line and ToSource writes the same
 * form back, while Encode produces the action byte sequence and Decode rebuilds an action from
 * one. All forms share the packed 16-bit group address, which the MainGroup, SubGroup2, MidGroup
 * and SubGroup3 properties view as a two-level or three-level split. The UCM name, the address
 * system and the encoded header depend on the shared configuration, so that object must be set
 * before those members are used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Performs an Instabus EIB Push button action.  This class also works for KNX responses, since the KNX bus
	/// is basically a superset of the EIB bus, and KNX pushbutton messages are understood by EIB UCM channels.  KNX
	/// UCM channels also understand EIB messages.
	/// </summary>
	[Serializable]
	public class ActionEib : ResponseAction
	{
		/// <summary>
		/// List of DimValues
		/// </summary>
		public enum DimValue : int
										{
											/// <summary>1/2 Dim</summary>
											Dim1_2				= 2,
											/// <summary>1/4 Dim</summary>
											Dim1_4				= 3,
											/// <summary>1/8 Dim</summary>
											Dim1_8				= 4,
											/// <summary>1/16 Dim</summary>
											Dim1_16				= 5,
											/// <summary>1/32 Dim</summary>
											Dim1_32				= 6,
											/// <summary>1/64 Dim</summary>
											Dim1_64				= 7,
											/// <summary>Stop brightening</summary>
											StopBrightening		= 8,
											/// <summary>1/1 Brighten</summary>
											Brighten1			= 9,
											/// <summary>1/2 Brighten</summary>
											Brighten1_2			= 10,
											/// <summary>1/4 Brighten</summary>
											Brighten1_4			= 11,
											/// <summary>1/8 Brighten</summary>
											Brighten1_8			= 12,
											/// <summary>1/16 Brighten</summary>
											Brighten1_16		= 13,
											/// <summary>1/32 Brighten</summary>
											Brighten1_32		= 14,
											/// <summary>1/64 Brighten</summary>
											Brighten1_64		= 15
										}

		/// <summary>
		/// List of EIB operations
		/// </summary>
		public enum EibOperationType : int
										{
											/// <summary>Dim absolute</summary>
											DimAbs				= 0,
											/// <summary>Dim relative</summary>
											DimRel				= 1,
											/// <summary>Off</summary>
											Off					= 2,
											/// <summary>On</summary>
											On					= 3,
											/// <summary>Floating point value</summary>
											FloatingPoint		= 4,
											/// <summary>String</summary>
											String				= 5
										}

		private string description = "";
		
		/// <summary>
		/// Selects the payload layout in Encode and ToSource, and which value property the grid
		/// shows through DynamicPropertyFilter.
		/// </summary>
		private EibOperationType operation;

		/// <summary>
		/// UCM number, 1 to 8 when set by Compile or Decode; Encode sends it offset by 0x10.
		/// </summary>
		private byte ucmNumber = 0;

		/// <summary>
		/// Main group in bits 15..11; two-level uses bits 10..0 as sub group, three-level splits
		/// them into mid (10..8) and sub (7..0). The split only changes the view: main 3, mid 2,
		/// sub 5 is 0x1A05 (6661).
		/// </summary>
		private short groupAddress = 0;

		/// <summary>
		/// Range 0..0xFE, because Decode treats 0xFF as the second payload byte as an Off or On
		/// marker.
		/// </summary>
		private byte absoluteDimValue = 0;

		private DimValue relativeDimValue = DimValue.Brighten1_64;

		private float floatingPointValue = 0;

		private string stringValue = null;

		/// <summary>
		/// First byte of every encoded EIB action; Decode leaves it unchecked.
		/// </summary>
		static public byte ActionCode = 0xC5;

		/// <summary>
		/// Constructor
		/// </summary>
		public ActionEib()
		{
		}

		/// <summary>
		/// The description
		/// </summary>
		[SRCategory("EibAction")]
		[SRDisplayName("Description")]
		[SRDescription("_ResponseDescription")]
		[SortedProperty(100)]
		public override string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		/// <summary>
		/// The EIB operation
		/// </summary>
		[SRCategory("EibAction")]
		[SRDisplayName("EibAction")]
		[SRDescription("_EibAction")]
		[SRPropertyValueDisplayedAs("DimAbsolute", "DimRelative", "SwitchOff", "SwitchOn", "FloatingPointValue", "String")]
		[SortedProperty(1)]
		public EibOperationType EibAction
		{
			get
			{
				return this.operation;
			}
			set
			{
				this.operation = value;
			}
		}

		/// <summary>
		/// The UCM name
		/// </summary>
		[SRDescription("_UcmName")]
		[SRDisplayName("UcmName")]
		[SRCategory("EibAction")]
		[PropertyFeel("list")]
		[SortedProperty(2)]
		public string UcmName
		{
			get
			{
				// Maps the stored number to a name through the configuration's UCM list; the
				// setter does the reverse lookup.
				return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber);
			}
			set
			{
				ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value);
			}
		}

		/// <summary>
		/// EIB or KNX group address system
		/// </summary>
		[SRCategory("EibAction")]
		[SRDisplayName("GroupAddressSystem")]
		[SRDescription("_EibGroupAddressSystem")]
		[SRPropertyValueDisplayedAs("TwoLevel", "ThreeLevel")]
		[SortedProperty(3)]
		public UcmKnx.GroupAddressSystem AddressSystem
		{
			get
			{
				// Kept in the configuration's ConfigInfo rather than in this action, so changing
				// it affects the address split shown for every action sharing that configuration;
				// groupAddress itself is untouched.
				return configuration.ConfigInfo.KnxGroupAddressSystem;
			}
			set
			{
				configuration.ConfigInfo.KnxGroupAddressSystem = value;
			}
		}

		/// <summary>
		/// EIB main group
		/// </summary>
		[SRDescription("_EibMainGroup")]
		[SRDisplayName("MainGroup")]
		[SRCategory("EibAction")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0x0F)]
		[SortedProperty(4)]
		public byte MainGroup
		{
			get
			{
				return (byte)(groupAddress >> 11);
			}
			set
			{
				// Keeps the low 11 bits and replaces the top bits, so main 3 adds 0x1800.
				groupAddress = (short)((groupAddress & 0x7FF) + (value << 11));
			}
		}

		/// <summary>
		/// EIB sub group
		/// </summary>
		[SRCategory("EibAction")]
		[SRDisplayName("SubGroup")]
		[SRDescription("_EibSubGroup")]
		[DynamicPropertyFilter("AddressSystem", "TwoLevel")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (short)0, (short)0x07FF)]
		[SortedProperty(5)]
		public short SubGroup2
		{
			get
			{
				return (short)(groupAddress & 0x7FF);
			}
			set
			{
				// Keeps the top 5 bits and adds the value; this relies on the validator's 0..0x7FF
				// range, since a larger value would carry into the main group.
				groupAddress = (short)((groupAddress & 0xF800) + value);
			}
		}

		/// <summary>
		/// EIB middle group
		/// </summary>
		[PropertyFeel("editupdown")]
		[SRDisplayName("MidGroup")]
		[SRDescription("_EibMidGroup")]
		[DynamicPropertyFilter("AddressSystem", "ThreeLevel")]
		[SRCategory("EibAction")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0x07)]
		[SortedProperty(6)]
		public byte MidGroup
		{
			get
			{
				return (byte)((groupAddress >> 8) & 0x07);
			}
			set
			{
				// Clears bits 10..8 and adds the mid group there, leaving main and sub groups
				// intact.
				groupAddress = (short)((groupAddress & 0xF8FF) + (value << 8));
			}
		}

		/// <summary>
		/// EIB sub group
		/// </summary>
		[DynamicPropertyFilter("AddressSystem", "ThreeLevel")]
		[SRDisplayName("SubGroup")]
		[SRDescription("_EibSubGroup")]
		[SRCategory("EibAction")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0xFF)]
		[SortedProperty(7)]
		public byte SubGroup3
		{
			get
			{
				return (byte)(groupAddress & 0xFF);
			}
			set
			{
				// Keeps the high byte (main and mid groups) and replaces the low byte.
				groupAddress = (short)((groupAddress & 0xFF00) + value);
			}
		}

		/// <summary>
		/// EIB absolute dim value
		/// </summary>
		[SRCategory("EibAction")]
		[SRDisplayName("AbsoluteDimValue")]
		[SRDescription("_EibAbsoluteDimValue")]
		[DynamicPropertyFilter("EibAction", "DimAbs")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)0xFE)]
		[SortedProperty(8)]
		public byte AbsoluteDimValue
		{
			get
			{
				return this.absoluteDimValue;
			}
			set
			{
				this.absoluteDimValue = value;
			}
		}

		/// <summary>
		/// EIB relative dim value
		/// </summary>
		[SRPropertyValueDisplayedAs("Dim1_2", "Dim1_4", "Dim1_8", "Dim1_16", "Dim1_32", "Dim1_64",
									"StopBrightening", "Brighten1", "Brighten1_2", "Brighten1_4",
									"Brighten1_8", "Brighten1_16", "Brighten1_32", "Brighten1_64")]
		[SRCategory("EibAction")]
		[SRDisplayName("RelativeDimValue")]
		[SRDescription("_EibRelativeDimValue")]
		[DynamicPropertyFilter("EibAction", "DimRel")]
		[SortedProperty(9)]
		public DimValue RelativeDimValue
		{
			get
			{
				return this.relativeDimValue;
			}
			set
			{
				this.relativeDimValue = value;
			}
		}

		/// <summary>
		/// Floating point value
		/// </summary>
		[SRCategory("EibAction")]
		[SRDisplayName("FloatingPointValue")]
		[SRDescription("_KnxFloatingPointValue")]
		[DynamicPropertyFilter("EibAction", "FloatingPoint")]
		[PropertyValidator(typeof(PropertyValidatorMinMaxFloat), -266.24f, 266.11f, 2)]
		[SortedProperty(10)]
		public float FloatingPointValue
		{
			get
			{
				return this.floatingPointValue;
			}
			set
			{
				this.floatingPointValue = value;
			}
		}

		/// <summary>
		/// String value
		/// </summary>
		[SRCategory("EibAction")]
		[SRDisplayName("String")]
		[SRDescription("_KnxString")]
		[DynamicPropertyFilter("EibAction", "String")]
		[PropertyValidator(typeof(PropertyValidatorTextLength), 14)]
		[SortedProperty(11)]
		public string StringValue
		{
			get
			{
				return this.stringValue;
			}
			set
			{
				this.stringValue = value;
			}
		}

		/// <summary>
		/// Used to decide which BSF file to use
		/// </summary>
		/// <returns>Always KNX</returns>
		public override string GetDescriptionId()
		{
			return "KNX";
		}

		/// <summary>
		/// Compiles a line of source code
		/// </summary>
		/// <param name="line">Source code line</param>
		/// <param name="parameters">Source code line, tokenized</param>
		/// <param name="configuration">Configuration object</param>
		/// <returns>ResponseAction</returns>
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionEib action = new ActionEib();

			try
			{
				// Case-insensitive, and Enum.Parse also accepts numeric text; a parse failure, or
				// an empty parameter array, ends in the same exception quoting the line.
				action.operation = (EibOperationType)Enum.Parse(typeof(EibOperationType), parameters[0], true);  
			}
			catch
			{
				throw new Exception(String.Format("Invalid KNX action: {0}", line));
			}

			// Operation, UCM and group address are required; the four operations that carry a
			// value need one more token.
			int n = 3;
			if (action.operation == EibOperationType.DimAbs
				|| action.operation == EibOperationType.DimRel
				|| action.operation == EibOperationType.FloatingPoint
				|| action.operation == EibOperationType.String)
				++n;

			if (parameters.Length != n)
				throw new Exception(String.Format("Invalid syntax: {0}", line));

			// n is reused here to receive the parsed UCM number.
			if (!Int32.TryParse(parameters[1], out n) || n < 1 || n > 8)
				throw new Exception(String.Format("Invalid UCM number: {0}", line));
			action.ucmNumber = (byte)n;

			// The upper bound keeps bit 15 clear, so the short stays non-negative and Encode's
			// divide and remainder by 256 give the high and low bytes.
			if (!Int32.TryParse(parameters[2], out n) || n < 0 || n > 0x7FFF)
				throw new Exception(String.Format("Invalid Group Address: {0}", line));
			action.groupAddress = (short)n;

			if (action.operation == EibOperationType.DimAbs)
			{
				if (!Int32.TryParse(parameters[3], out n) || n < 0 || n > 0xFE)
					throw new Exception(String.Format("Invalid Absolute Dim Value: {0}", line));
				action.absoluteDimValue = (byte)n;
			}
			else if (action.operation == EibOperationType.DimRel)
			{
				// Accepts 0..15 although DimValue starts at 2; Encode writes 0 and 1 as the same
				// byte as Off and On, so Decode reads them back as those.
				if (!Int32.TryParse(parameters[3], out n) || n < 0 || n > (int)DimValue.Brighten1_64)
					throw new Exception(String.Format("Invalid Relative Dim Value: {0}", line));
				action.relativeDimValue = (DimValue)n;
			}
			else if (action.operation == EibOperationType.FloatingPoint)
			{
				float f;
				// Same range as the property validator; both this parse and ToSource use the
				// current culture's number format.
				if (!float.TryParse(parameters[3], out f) || f < -266.24f || f > 266.11f)
					throw new Exception(String.Format("Invalid format for Floating Point operation: {0}", line));
				action.floatingPointValue = f;
			}
			else if (action.operation == EibOperationType.String)
			{
				// No length check here; Encode truncates or pads to 14 bytes.
				action.stringValue = parameters[3];
			}

			return action;
		}

		/// <summary>
		/// Encodes the object
		/// </summary>
		/// <returns>Encoded bytes</returns>
		public override byte[] Encode()
		{
			List<byte> actionCodes = new List<byte>();
			actionCodes.Add(ActionCode);
			// UCM 3 becomes 0x13; Decode subtracts 0x10 again.
			actionCodes.Add((byte)(ucmNumber + 0x10));

			UCM ucm = ConfigListItem.GetUcm(configuration.UCMs, (int)ucmNumber);
			if (ucm is UcmKnx)
			{
				// Only for a KNX UCM; Decode shifts every later offset by one when the configured
				// UCM is of type KNX.
				actionCodes.Add((byte)0x02);
			}


			// Big-endian: 0x1A05 gives 0x1A then 0x05.
			actionCodes.Add((byte)(groupAddress / 256));
			actionCodes.Add((byte)(groupAddress % 256));

			switch (operation)
			{
				case EibOperationType.Off:
					actionCodes.Add(0x00);
					break;

				case EibOperationType.On:
					actionCodes.Add(0x01);
					break;

				case EibOperationType.DimRel:
					// A single byte of 2..15, which Decode tells apart from Off (0) and On (1) by
					// value alone.
					actionCodes.Add((byte)relativeDimValue);
					break;

				case EibOperationType.DimAbs:
					actionCodes.Add(0x00);
					actionCodes.Add(absoluteDimValue);
					break;

				case EibOperationType.FloatingPoint:
					// KNX 2-byte float: 0x00 marker, then sign bit, 4-bit exponent and 11-bit
					// mantissa, value = 0.01 × mantissa × 2^exponent.
					actionCodes.Add(0x00);
					int i;
					bool floatIsNegative = (floatingPointValue < 0);
					float floatValue = floatIsNegative ? -floatingPointValue : floatingPointValue;
					// Finds the smallest exponent for which value/2^i ≤ 20.47, keeping the
					// mantissa value×100/2^i at or below 2047; within ±266.11 it stops by i = 4
					// (266.11/16 ≈ 16.63).
					for (i = 0; i < 16; i++)
					{
						if (floatValue / Math.Pow(2, i) <= 20.47)
							break;
					}
					// Truncates toward zero: 25.0 stops at i = 1 and gives 2500/2 = 1250 (0x4E2);
					// 0.0 gives i = 0 and mantissa 0.
					int mant = (int)(floatValue * 100 / Math.Pow(2, i));
					if (floatIsNegative)
						mant = (-mant & 0x7FF);

					// + binds tighter than |, so mantissa bits 10..8 and the exponent at bits 6..3
					// are summed before the sign is ORed in: 25.0 gives 0x0C, 0xE2 and -1.0 gives
					// 0x87, 0x9C.
					actionCodes.Add((byte)((mant >> 8) + (i << 3) | (floatIsNegative ? 0x80 : 0x00)));
					actionCodes.Add((byte)(mant & 0xFF));
					break;

				case EibOperationType.String:
					actionCodes.Add(0x00);
					// A null string encodes as empty; Encoding.ASCII turns characters outside
					// ASCII into '?'.
					byte[] stringBytes = Encoding.ASCII.GetBytes(stringValue ?? "");
					// Always exactly 14 bytes: "Hello" gives 5 bytes followed by 9 zeros.
					for (int i2 = 0; i2 < 14; i2++)
					{
						if (i2 < stringBytes.Length)
							actionCodes.Add(stringBytes[i2]);
						else
							actionCodes.Add(0x00);
					}
					break;
			}

			// The finished list, header included, goes through ActionUtil.ReplaceFFAndTerminate;
			// Decode reads codes back through ActionUtil.Unescape.
			ActionUtil.ReplaceFFAndTerminate(actionCodes);

			return actionCodes.ToArray();
		}

		/// <summary>
		/// Encodes the action to source code
		/// </summary>
		/// <returns>Source code</returns>
		public override string ToSource()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Knx ");
			// The enum name, such as DimAbs, which Compile parses case-insensitively.
			sb.Append(operation.ToString());
			sb.Append(" ");
			sb.Append(ucmNumber.ToString());
			sb.Append(" ");
			sb.Append(groupAddress.ToString());
			if (operation == EibOperationType.DimRel)
			{
				sb.Append(" ");
				// Written as a number, matching Compile's integer parse.
				sb.Append(((int)relativeDimValue).ToString());
			}
			else if (operation == EibOperationType.DimAbs)
			{
				sb.Append(" ");
				sb.Append(absoluteDimValue.ToString());
			}
			else if (operation == EibOperationType.FloatingPoint)
			{
				sb.Append(" ");
				sb.Append(floatingPointValue.ToString());
			}
			else if (operation == EibOperationType.String)
			{
				// Quoted; a null string gives empty quotes.
				sb.Append(String.Format(" \"{0}\"", stringValue));
			}
			sb.Append(DescriptionSuffix);
			return sb.ToString();
		}

		static private string template = "KNX {0} {1} +";

		/// <summary>
		/// Decodes a action code array
		/// </summary>
		/// <param name="actionCodes">Array containing the codes to decode</param>
		/// <param name="index">Code index</param>
		/// <param name="configuration">Configuration object</param>
		/// <returns>ResponseAction</returns>
		public static ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
		{
			int i = index;
			// Unescape returns this action's bytes and advances i past them; index is updated only
			// at the end, after every check passes.
			byte[] codes = ActionUtil.Unescape(actionCodes, index, ref i);
			// The minimum is action code, UCM byte, two address bytes and one payload byte.
			if (codes.Length < 5)
				throw new Exception("Invalid KNX command");
			ActionEib action = new ActionEib();

			int ucm = codes[1] - 0x10;
			if (ucm < 1 || ucm > 8)
				throw new Exception(String.Format("Invalid UCM value: {0}", codes[1]));
			UCM u = ConfigListItem.GetUcm(configuration.UCMs, ucm);
			// Decoding depends on the configuration: the UCM must exist there and be of type KNX
			// or EIB.
			if (u == null || (u.Type != UCM.UcmType.KNX && u.Type != UCM.UcmType.EIB))
				throw new Exception(String.Format("Not a KNX or EIB UCM: {0}", ucm));
			action.ucmNumber = (byte)ucm;

			int n = 0;
			// A KNX UCM has the extra 0x02 byte after the UCM byte, so n shifts every later offset
			// and the minimum length becomes 6.
			if (u.Type == UCM.UcmType.KNX)
				n = 1;

			if (n == 1)
			{
				if (codes.Length < 6)
					throw new Exception("Invalid KNX command");
			}

			action.groupAddress = (short)((codes[2 + n] << 8) + codes[3 + n]);

			// The total length alone selects the form: 5, 6, 7 or 19 bytes plus n for one-byte,
			// two-byte, floating point and string payloads.
			if (codes.Length == 5 + n)
			{
				if (codes[4 + n] == 0)
					action.operation = EibOperationType.Off;
				else if (codes[4 + n] == 1)
					action.operation = EibOperationType.On;
				else
				{
					action.operation = EibOperationType.DimRel;
					// Payload bytes 2..15 are relative dim values; anything above 15 is rejected.
					if (codes[4 + n] > 15)
						throw new Exception("Invalid relative dim value");
					action.relativeDimValue = (DimValue)codes[4 + n];
				}
			}
			else if (codes.Length == 6 + n)
			{
				// Assume dim absolute
				if (codes[4 + n] == 0 && codes[5 + n] < 0xFF)
				{
					action.operation = EibOperationType.DimAbs;
					action.absoluteDimValue = (byte)codes[5 + n];
				}
				// or off
				else if (codes[4 + n] == 0 && codes[5 + n] == 0xFF)
					action.operation = EibOperationType.Off;
				// or on
				else if (codes[4 + n] == 1 && codes[5 + n] == 0xFF)
					action.operation = EibOperationType.On;
				else
					throw new Exception("Invalid KNX command");
			}
			else if (codes.Length == 7 + n && codes[4 + n] == 0)
			{
				// Reverses Encode: 0x87, 0x9C gives sign set, exponent 0 and mantissa 0x79C, which
				// becomes 100 and then -1.0.
				action.operation = EibOperationType.FloatingPoint;
				bool sign = ((codes[5 + n] & 0x80) > 0);
				int exp = (codes[5 + n] >> 3) & 0x0F;
				int mant = codes[6 + n] + ((codes[5 + n] & 0x07) << 8);
				if (sign)
					mant = (-mant & 0x7FF);
				
				// Magnitude is 2^exp × mantissa × 0.01; the sign is applied afterwards.
				action.floatingPointValue = (float)(Math.Pow(2, exp) * (mant * 0.01f));
				if (sign)
					action.floatingPointValue = -action.floatingPointValue;
			}
			else if (codes.Length == 19 + n)
			{
				action.operation = EibOperationType.String;
				List<byte> bytes = new List<byte>();
				// Reads the 14 bytes after the 0x00 marker and stops at the first zero, so
				// Encode's zero padding is dropped.
				for (int i2 = 5 + n; i2 < 19 + n; i2++)
				{
					if (codes[i2] == 0)
						break;
					bytes.Add(codes[i2]);
				}
				action.stringValue = Encoding.ASCII.GetString(bytes.ToArray());
			}
			else
			{
				throw new Exception("Invalid KNX command");
			}

			index = i;
			return action;
		}
	}
}
