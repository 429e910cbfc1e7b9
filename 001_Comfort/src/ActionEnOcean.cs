/*
 * Represents a response action that sends an EnOcean telegram through a numbered UCM, holding an
 * ID byte plus four data bytes whose meaning depends on the telegram type. Compile parses a
 * parameter list into an action, ToSource writes the same fields back in the order Compile reads
 * them, Encode produces the byte sequence led by ActionCode, and Decode rebuilds an action from
 * that sequence. The property grid edits the same fields through typed views that pack bits into
 * data3 or map inputs onto data0 to data3, and IdType decides which views are shown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class ActionEnOcean : ResponseAction
	{

		/// <summary>
		/// First byte of every encoded action; Decode reads its fields from offset 1 onward.
		/// </summary>
		public static byte ActionCode = 0xc5;
		/// <summary>
		/// Names are parsed case-insensitively by Compile and written by ToSource, and the grid's
		/// display labels follow the declaration order.
		/// </summary>
		public enum EnOceanType : int { PTM, CTM, STM1, STM4 };

		// Instance fields
		private string description = "";
		/// <summary>
		/// Kept in 1..8 by Compile and Decode; Encode stores it offset by 16.
		/// </summary>
		private byte ucmNumber;
		private byte id = 0;
		/// <summary>
		/// data0 to data2 carry values only for STM4; the other types keep them at zero.
		/// </summary>
		private byte data0 = 0;
		private byte data1 = 0;
		private byte data2 = 0;
		private byte data3 = 0;
		private EnOceanType idType = EnOceanType.PTM;
		private bool rocker2Button = false;

		// Displayable properties


		[SRDisplayName("Description")]
		[SRDescription("_ResponseDescription")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(100)]
		public override string Description
		{
			get { return description; }
			set { description = value; }
		}


		[SRDisplayName("UcmName")]
		[SRDescription("_UcmName")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(2)]
		[PropertyFeel("list")]
		public string UcmName
		{
			get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
			// Stores whatever number the lookup returns for the chosen name, cast to a byte.
			set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
		}

		[SRDisplayName("ID")]
		[SRDescription("_EnOceanID")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(3)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
		[PropertyFeel("editupdown")]
		public byte ID { get { return id; } set { id = value; } }

		[SRDisplayName("EnOceanType")]
		[SRDescription("_EnOceanType")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(4)]
		[SRPropertyValueDisplayedAs("PTM (RPS)", "CTM (HRC)", "1 byte STM (1BS)", "4 byte STM (4BS)")]
		public EnOceanType IdType
		{
			get { return idType; }
			// Clearing all four data bytes keeps bits set under one type's layout from being read
			// with another type's meaning. Compile and Decode assign the field directly, so their
			// parsed data survives.
			set
			{
				idType = value;
				data0 = 0;
				data1 = 0;
				data2 = 0;
				data3 = 0;
			}
		}

		[SRDisplayName("Rocker1ID")]
		[SRDescription("_EnOceanRocker1ID")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(5)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)3)]
		[PropertyFeel("editupdown")]
		[DynamicPropertyFilter("IdType", "PTM")]
		public byte Rocker1ID
		{
			// Bits 7-6 of data3. For data3 = 0xB0 the getter returns 2; setting 3 keeps the low
			// six bits and ORs in 0xC0. Values above 3 lose their high bits in the byte cast, and
			// the validator limits input to 0..3.
			get { return (byte)(data3 >> 6); }
			set { data3 = (byte)((data3 & 0x3f) | (value << 6)); }
		}

		[SRDisplayName("Rocker1Button")]
		[SRDescription("_EnOceanRocker1Button")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(6)]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		[SRPropertyValueDisplayedAs("1", "0")]
		[DynamicPropertyFilter("IdType", "PTM")]
		public bool Rocker1Button
		{
			// Bit 5 is inverted: the button reads true when the bit is clear, and setting true
			// clears 0x20.
			get { return (data3 & 0x20) == 0; }
			set { data3 = (byte)((data3 & 0xdf) | (value ? 0 : 0x20)); }
		}

		[SRDisplayName("Rocker2ID")]
		[SRDescription("_EnOceanRocker2ID")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(7)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)3)]
		[PropertyFeel("editupdown")]
		[DynamicPropertyFilter("IdType", "PTM")]
		public byte Rocker2ID
		{
			// Bits 3-2 of data3. For data3 = 0x0C the getter returns 3.
			get { return (byte)((data3 >> 2) & 3); }
			set { data3 = (byte)((data3 & 0xf3) | (value << 2)); }
		}

		[SRDisplayName("Rocker2Button")]
		[SRDescription("_EnOceanRocker2Button")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(8)]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		[SRPropertyValueDisplayedAs("1", "0")]
		[DynamicPropertyFilter("IdType", "PTM")]
		public bool Rocker2Button
		{
			// Bit 1 is inverted in the same way as Rocker1Button.
			get { return (data3 & 0x02) == 0; }
			set { data3 = (byte)((data3 & 0xfd) | (value ? 0 : 0x02)); }
		}

		[SRDisplayName("RockerID")]
		[SRDescription("_EnOceanRockerID")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(9)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)3)]
		[PropertyFeel("editupdown")]
		[DynamicPropertyFilter("IdType", "CTM")]
		public byte RockerID
		{
			// Uses the same bits 7-6 as Rocker1ID but is shown only for CTM.
			get { return (byte)(data3 >> 6); }
			set { data3 = (byte)((data3 & 0x3f) | (value << 6)); }
		}

		[SRDisplayName("RockerButton")]
		[SRDescription("_EnOceanRockerButton")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(10)]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		[SRPropertyValueDisplayedAs("1", "0")]
		[DynamicPropertyFilter("IdType", "CTM")]
		public bool RockerButton
		{
			get { return (data3 & 0x20) == 0; }
			set { data3 = (byte)((data3 & 0xdf) | (value ? 0 : 0x20)); }
		}

		[SRDisplayName("EnergyBow")]
		[SRDescription("_EnOceanEnergyBow")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(11)]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		[SRPropertyValueDisplayedAs("Pressed", "Released")]
		[DynamicPropertyFilter("IdType", "PTM,CTM")]
		public bool Pressed
		{
			// Bit 4 of data3, shared by the PTM and CTM layouts.
			get { return ((data3 & 0x10) != 0); }
			set { data3 = (byte)((data3 & 0xef) | (value ? 0x10 : 0)); }
		}

		[SRDisplayName("StoreRecall")]
		[SRDescription("_EnOceanStoreRecall")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(12)]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		[SRPropertyValueDisplayedAs("Store", "Recall")]
		[DynamicPropertyFilter("IdType", "CTM")]
		public bool Store
		{
			// Bit 3 of data3, the same bit as the upper half of Rocker2ID in the PTM layout;
			// IdType selects which view applies.
			get { return ((data3 & 0x08) != 0); }
			set { data3 = (byte)((data3 & 0xf7) | (value ? 0x08 : 0)); }
		}

		[SRDisplayName("SensorData")]
		[SRDescription("_EnOceanSensorData")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(13)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
		[PropertyFeel("editupdown")]
		[DynamicPropertyFilter("IdType", "STM1")]
		public byte SensorData { get { return data3; } set { data3 = value; } }

		[SRDisplayName("AnalogInput1")]
		[SRDescription("_EnOceanAnalogInput1")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(13)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
		[PropertyFeel("editupdown")]
		[DynamicPropertyFilter("IdType", "STM4")]
		public byte AnalogInput1 { get { return data1; } set { data1 = value; } }

		[SRDisplayName("AnalogInput2")]
		[SRDescription("_EnOceanAnalogInput2")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(14)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
		[PropertyFeel("editupdown")]
		[DynamicPropertyFilter("IdType", "STM4")]
		public byte AnalogInput2 { get { return data2; } set { data2 = value; } }

		[SRDisplayName("AnalogInput3")]
		[SRDescription("_EnOceanAnalogInput3")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(15)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
		[PropertyFeel("editupdown")]
		[DynamicPropertyFilter("IdType", "STM4")]
		public byte AnalogInput3 { get { return data3; } set { data3 = value; } }

		[SRDisplayName("DigitalInput")]
		[SRDescription("_EnOceanDigitalInput")]
		[SRCategory("EnOceanAction")]
		[SortedProperty(16)]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)15)]
		[PropertyFeel("editupdown")]
		[DynamicPropertyFilter("IdType", "STM4")]
		public byte DigitalInput { get { return data0; } set { data0 = value; } }

		public override string GetDescriptionId()
		{
			return "EnOcean";
		}

		private static string template = "EnOcean {0} {1} +";

		/// <summary>
		/// Reads parameters[0] as the type, [1] as the UCM (1..8), [2] as the ID and [3] as data3;
		/// STM4 adds data2, data1 and data0 in [4] to [6]. For example,
		/// {"STM4","3","10","1","2","3","4"} gives ucm 3, id 10, data3 1, data2 2, data1 3, data0
		/// 4. Every failure throws an Exception naming the whole line.
		/// </summary>
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionEnOcean action = new ActionEnOcean();

			try
			{
				// The catch turns any parse failure, including an unknown name, into the same
				// message.
				action.idType = (EnOceanType)Enum.Parse(typeof(EnOceanType), parameters[0], true);
			}
			catch
			{
				throw new Exception(string.Format("Invalid EnOcean action: {0}", line));
			}

			int minParamCount = 4;
            if (action.idType == EnOceanType.STM4) minParamCount = 7;
			// The count must match exactly: 7 parameters for STM4 and 4 for every other type.
			if (parameters.Length != minParamCount) throw new Exception(string.Format("Invalid syntax: {0}", line));

			// UCM number
			int ucm;
			// Parse failures and numbers outside 1..8 are both rejected.
			if (!int.TryParse(parameters[1], out ucm) || ucm < 1 || ucm > 8) throw new Exception(string.Format("Invalid UCM number: {0}", line));
			action.ucmNumber = (byte)ucm;

			// ID
			if (!byte.TryParse(parameters[2], out action.id)) throw new Exception(string.Format("Invalid syntax: {0}", line));

			// Data3
			if (!byte.TryParse(parameters[3], out action.data3)) throw new Exception(string.Format("Invalid syntax: {0}", line));

			if (action.idType == EnOceanType.STM4)
			{
				// Data2
				if (!byte.TryParse(parameters[4], out action.data2)) throw new Exception(string.Format("Invalid syntax: {0}", line));

				// Data1
				if (!byte.TryParse(parameters[5], out action.data1)) throw new Exception(string.Format("Invalid syntax: {0}", line));

				// Data0
				if (!byte.TryParse(parameters[6], out action.data0)) throw new Exception(string.Format("Invalid syntax: {0}", line));
			}
			else
			{

				// Zeroing these lets Encode and Decode treat non-STM4 data as absent.
				action.data0 = 0;
				action.data1 = 0;
				action.data2 = 0;
			}

			return action;
		}

		/// <summary>
		/// Builds ActionCode, ucmNumber + 16, 0x45, id, data3, data2, data1, data0. For UCM 3 the
		/// second byte is 19. Non-STM4 types pad with three zeros, so the body is always eight
		/// bytes, which is the length Decode requires.
		/// </summary>
		public override byte[] Encode()
		{
			List<byte> actionBytes = new List<byte>();

			actionBytes.Add(ActionCode);
			actionBytes.Add((byte)(ucmNumber + 16));

			actionBytes.Add(0x45);	// 'E'
			actionBytes.Add(id);
			actionBytes.Add(data3);

			if (idType == EnOceanType.STM4)
			{
				actionBytes.Add(data2);
				actionBytes.Add(data1);
				actionBytes.Add(data0);
			}
			else
			{
				actionBytes.Add(0);
				actionBytes.Add(0);
				actionBytes.Add(0);
			}

			// Runs on the finished list, so Decode passes the bytes through ActionUtil.Unescape
			// before reading any field.
			ActionUtil.ReplaceFFAndTerminate(actionBytes);
			return actionBytes.ToArray();
		}

		public override string ToSource()
		{
			StringBuilder line = new StringBuilder();
			line.Append("EnOcean ");
			line.Append(idType.ToString());
			line.Append(" ");
			line.Append(ucmNumber.ToString());
			line.Append(" ");
			line.Append(id.ToString());
			line.Append(" ");
			line.Append(data3.ToString());
			if (idType == EnOceanType.STM4)
			{
				line.Append(" ");
				line.Append(data2.ToString());
				line.Append(" ");
				line.Append(data1.ToString());
				line.Append(" ");
				line.Append(data0.ToString());
			}
			// The parameter order matches what Compile reads, so the line can be compiled back.
			line.Append(DescriptionSuffix);
			return line.ToString();
		}

		/// <summary>
		/// Unescapes from index and advances newIndex past the action. The caller's index is
		/// updated only after every check passes, so an exception leaves it unchanged.
		/// </summary>
		public static ResponseAction Decode(byte[] actionCodes, ref int index, Configuration configuration)
		{
			int newIndex = index;
			byte[] cmdBytes = ActionUtil.Unescape(actionCodes, index, ref newIndex);



			ActionEnOcean action = new ActionEnOcean();

			// UCM number
			int ucm = cmdBytes[1] - 16;
			// The range check runs before the configuration lookup; the UCM must also exist and be
			// of EnOcean type.
			if (ucm < 1 || ucm > 8) throw new Exception(string.Format("Invalid UCM value: {0}", cmdBytes[1]));
			UCM theUCM = ConfigListItem.GetUcm(configuration.UCMs, ucm);
			if (theUCM == null || theUCM.Type != UCM.UcmType.EnOcean) throw new Exception(string.Format("Not an EnOcean UCM: {0}", ucm));
			action.ucmNumber = (byte)ucm;

			// Requires the unescaped command to be exactly eight bytes with 0x45 at offset 2.
			if (cmdBytes.Length != 8 || cmdBytes[2] != 0x45) throw new Exception("Invalid EnOcean command");

			action.id = cmdBytes[3];
			action.data3 = cmdBytes[4];
			action.data2 = cmdBytes[5];
			action.data1 = cmdBytes[6];
			action.data0 = cmdBytes[7];

			// The type is inferred from the padding. All-zero data0 to data2 yields PTM and
			// anything else STM4, so CTM and STM1 actions, and STM4 actions whose three bytes are
			// all zero, come back as PTM.
			if (action.data0 == 0 && action.data1 == 0 && action.data2 == 0) action.idType = EnOceanType.PTM;
			else action.idType = EnOceanType.STM4;

			index = newIndex;

			return action;
		}
	}

}
