/*
 * Represents an action that sends a list of raw bytes out through a numbered UCM serial port. The
 * bytes live in one array, dataList, and three string properties show and edit that same array as
 * decimal, hex or escaped text. DataFormat only picks which of those the property grid shows.
 * Compile reads the UCM number and a comma-separated hex list from script, and Encode writes the
 * action code, the UCM number plus 16 and the data before handing the list to
 * ActionUtil.ReplaceFFAndTerminate. Decode reads data up to an end marker, and ToSource always
 * writes the data in hex, whatever DataFormat is.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using System.Globalization;
using System.Xml.Serialization;

namespace Comfort
{
	[Serializable]
	public class ActionSendRS232 : ResponseAction
	{
		public ActionSendRS232()
		{
		}

		/// <summary>
		/// Selects which of the three DataList views the property grid shows; it changes neither
		/// the stored bytes nor the encoding.
		/// </summary>
		public enum DataStringFormat
		{
			Decimal,
			Hex,
			Text
		}

		#region Associated Properties and Fields

		private string description = "";

		[SRCategory("SendRS232")]
		[SortedProperty(100)]
		[SRDescription("_ActionDescription")]
		[SRDisplayName("Description")]
		public override string Description
		{
			get { return description; }
			set { description = value; }
		}

		private byte ucmNumber = 0x01;

		[SortedProperty(1)]
		[SRCategory("SendRS232")]
		[SRDescription("_UcmName")]
		[SRDisplayName("UcmName")]
		[PropertyFeel("list")]
		public string UcmName
		{
			get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
			set { ucmNumber = (byte) ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
		}

		private DataStringFormat dataFormat = DataStringFormat.Hex;

		[SortedProperty(2)]
		[SRCategory("SendRS232")]
		[SRDescription("_UcmDataFormat")]
		[SRDisplayName("DataFormat")]
		public DataStringFormat DataFormat
		{
			get { return dataFormat; }
			set { dataFormat = value; }
		}

		/// <summary>
		/// Shared store behind DataListDecimal, DataListHex and DataListText; the setter of any of
		/// them replaces the whole array.
		/// </summary>
		private byte[] dataList = new byte[] {0x00 };

		[SortedProperty(3)]
		[SRCategory("SendRS232")]
		[SRDescription("_SendRS232Decimal")]
		[SRDisplayName("DataList")]
		[PropertyValidator(typeof(PropertyValidatorDecimalByteList))]
		[DynamicPropertyFilter("DataFormat", "Decimal")]
		[XmlIgnore]
		public string DataListDecimal
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (byte b in dataList)
				{
					if (sb.Length > 0)
						sb.Append(",");
					sb.Append(String.Format("{0:d}", b));
				}
				return sb.ToString();
			}
			// Empty entries are dropped, so "1,,2" gives bytes 1 and 2 and an empty string gives
			// an empty list. A non-number or a value over 255 throws.
			set
			{
				List<byte> codes = new List<byte>();

				foreach (string s in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					byte b;
					if (!byte.TryParse(s.Trim(), out b) || b > 255)
						throw new Exception(SR.GetString("InvalidDecimalByteList"));
					codes.Add(b);
				}
				dataList = codes.ToArray();
			}
		}

		[SortedProperty(3)]
		[SRCategory("SendRS232")]
		[SRDescription("_SendRS232Hex")]
		[SRDisplayName("DataList")]
		[PropertyValidator(typeof(PropertyValidatorHexByteList))]
		[DynamicPropertyFilter("DataFormat", "Hex")]
		public string DataListHex
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (byte b in dataList)
				{
					if (sb.Length > 0)
						sb.Append(",");
					// Two uppercase hex digits per byte, so 10 shows as 0A.
					sb.Append(String.Format("{0:X2}", b));
				}
				return sb.ToString();
			}
			set
			{
				List<byte> codes = new List<byte>();

				foreach (string s in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					byte b;
					if (!byte.TryParse(s.Trim(), NumberStyles.HexNumber, null, out b) || b > 255)
						throw new Exception(SR.GetString("InvalidHexByteList"));
					codes.Add(b);
				}
				dataList = codes.ToArray();
			}
		}

		[SRCategory("SendRS232")]
		[SRDisplayName("DataList")]
		[SRDescription("_SendRS232Text")]
		[DynamicPropertyFilter("DataFormat", "Text")]
		[SortedProperty(3)]
		[XmlIgnore]
		public string DataListText
		{
			// Printable ASCII other than backslash is shown as itself, and control characters that
			// have a C-style escape get that escape. Every other byte, 0x7F and above included, is
			// shown as \xHH, so the string parses back to the same bytes.
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (byte b in dataList)
				{
					if (b >= 0x20 && b < 0x7F && b != '\\')
						sb.Append((char) b);
					else
						switch ((char) b)
						{
							case '\r':	sb.Append("\\r"); break;
							case '\n':	sb.Append("\\n"); break;
							case '\f':  sb.Append("\\f"); break;
							case '\t':	sb.Append("\\t"); break;
							case '\v':	sb.Append("\\v"); break;
							case '\b':	sb.Append("\\b"); break;
							case '\a':	sb.Append("\\a"); break;
							case '\\':  sb.Append("\\\\"); break;

							default: sb.Append("\\x" + String.Format("{0:X2}", b)); break;
						}
				}
				return sb.ToString();
			}
			set
			{
				List<byte> codes = new List<byte>();

				// Parses the escapes the getter produces. A backslash at the very end is kept as a
				// plain byte 0x5C, because the escape branch needs a following character.
				for (int i = 0; i < value.Length; )
				{
					char c = value[i ++];
					if (c == '\\' && i < value.Length)
					{
						char d = value[i ++];
						switch (d)
						{
							case 'n':	codes.Add(0x0A); break;
							case 't':	codes.Add(0x09); break;
							case 'v':	codes.Add(0x0B); break;
							case 'b':	codes.Add(0x08); break;
							case 'r':	codes.Add(0x0D); break;
							case 'f':	codes.Add(0x0C); break;
							case 'a':	codes.Add(0x07); break;
							case '\\':	codes.Add(0x5C); break;

							// Takes up to two hex digits, so "\x4" gives 0x04 and "\x41" gives
							// 0x41. If the digits don't parse, a backslash is stored and i steps
							// back so the x is read next as an ordinary character.
							case 'x':
							{
								int n = Math.Min(2, value.Length - i);
								string s = value.Substring(i, n);
								byte b;
								if (byte.TryParse(s, NumberStyles.HexNumber, null, out b))
								{
									codes.Add(b);
									i += n;
								}
								else
								{
									codes.Add(0x5C);
									i --;
								}
								break;
							}

							// Unknown escape: the backslash is stored and i steps back, so "\q"
							// gives 0x5C followed by 'q'.
							default:	codes.Add(0x5C); i --; break;
						}
					}
					else
						codes.Add((byte) c);
				}
				dataList = codes.ToArray();
			}
		}
		#endregion

		#region Overrides

		public static byte ActionCode = 0xC5;

		public override string GetDescriptionId()
		{
			return "SendRS232";
		}

		/// <summary>
		/// Parameters are a UCM number from 1 to 8 and a comma-separated list of hex bytes, as in
		/// "Send RS232 3 0A,41". Empty list entries fail to parse and throw.
		/// </summary>
		public static new ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionSendRS232 action = new ActionSendRS232();
			action.configuration = configuration;

			int n;
			if (! int.TryParse(parameters[0], out n) || n < 1 || n > 8)
				throw new Exception(String.Format("Invalid UCM number: {0}", line));
			action.UcmName = ConfigListItem.GetListItemName(configuration.UCMs, n);

			List<byte> codes = new List<byte>();
			foreach (string code in parameters[1].Split(','))
			{
				if (! int.TryParse(code, NumberStyles.HexNumber, null, out n) || n > 255)
					throw new Exception(String.Format("Invalid data code: {0}", line));
				codes.Add((byte) n);
			}
			action.dataList = codes.ToArray();

			return action;
		}

		public override byte[] Encode()
		{
			List<byte> codes = new List<byte>();

			codes.Add(ActionCode);
			// The UCM is written as its configured number plus 16, so UCM 3 becomes byte 19;
			// Decode subtracts the 16 again.
			codes.Add((byte) (ConfigListItem.GetListItemNumber(configuration.UCMs, UcmName) + 16));
			foreach (byte b in dataList)
				codes.Add(b);

			ActionUtil.ReplaceFFAndTerminate(codes);

			return codes.ToArray();
		}

		private static string template = "Send RS232 {0} {1}";

		public override string ToSource()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append("Send RS232 ");
			// The UCM is written by its number, which is the form Compile reads back.
			sb.Append(ConfigListItem.GetListItemNumber(configuration.UCMs, UcmName).ToString());
			sb.Append(" ");
			for (int i = 0; i < dataList.Length; i ++)
			{
				if (i > 0)
					sb.Append(",");
				sb.Append(dataList[i].ToString("X2"));
			}
			sb.Append(DescriptionSuffix);

			return sb.ToString();
		}

		public static new ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			// Needs at least the action code, the UCM byte and one more byte. Otherwise the
			// remaining bytes become a comment action and index moves to the end.
			if (index + 3 > codes.Length)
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
				ActionSendRS232 action = new ActionSendRS232();
				action.configuration = configuration;

				// The UCM byte must be 17..24, which is UCM 1..8 once the offset of 16 is removed,
				// or decoding stops with an exception.
				int n = codes[index + 1] - 16;
				if (n < 1 || n > 8)
					throw new Exception(String.Format("Invalid UCM value: {0}", codes[index + 1]));
				action.UcmName = ConfigListItem.GetListItemName(configuration.UCMs, codes[index + 1] - 16);

				int n0 = index + 2;
				List<byte> bytes = new List<byte>();
				// Data runs until a single 0xFF or the pair 0x0F, 0xFE; the marker is consumed and
				// not stored. If neither appears, all remaining bytes are taken as data and index
				// ends at codes.Length.
				while (n0 < codes.Length)
				{
					if (codes[n0] == 0xFF)
					{
						n0 ++; break;
					}
					else if (codes[n0] == (byte) 0x0F && n0 < codes.Length - 1 && codes[n0 + 1] == 0xFE)
					{
						n0 += 2; break;
					}
					else
						bytes.Add(codes[n0++]);
				}
				action.dataList = bytes.ToArray();
				index = n0;

				return action;
			}
		}
		#endregion
	}
}
