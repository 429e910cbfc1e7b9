/*
 * Keeps one phone number entry of the panel configuration and moves it between its properties, a
 * CCL text line and an 11-byte record in the parent's shared Image buffer. Each record sits at the
 * "Phonestart" address plus (number - baseNumber) * 11, so with baseNumber 1 entry 3 starts 22
 * bytes in. Encode writes the type byte and then the digits packed two per byte, and Decode reads
 * them back. GetIoData runs Encode before dumping the bytes, so the dump matches the current
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class PhoneNumber : ConfigListItem
	{
		/// <summary>
		/// Stored in the record's first byte; SMS is Pager|CMS, so its byte value is 6.
		/// </summary>
		public enum PhoneType
		{
			None     = 0,
			Voice    = 1,
			Pager    = 2,
			CMS      = 4,
			SMS      = Pager|CMS,
			Intercom = 8,
		};

		private PhoneType type = PhoneType.None;
		private string dialNumber = "";

		public PhoneNumber()
		{
			// baseNumber 1 makes item numbers count from 1 when record offsets are computed.
			this.baseNumber = 1;
		}

		public PhoneNumber(Configuration parent, string name)
			: base(parent, name)
		{
				this.baseNumber = 1;
		}

		public static string GetHeading()
		{
			return SR.GetString("PhoneNumbers");
		}

		[VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[ReadOnly(true)]
		[XmlAttribute]
		[SRListName("NumberShort")]
		[SRCategory("PhoneNumberProperties")]
		[SRDisplayName("Number")]
		[SRDescription("_PhoneNumberIndex")]
		public override int Number
		{
			get { return this.number; }
			set { this.number = value; }
		}

		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorName))]
		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[XmlAttribute]
		[SRCategory("Phone Number Properties")]
		[SRDisplayName("Name")]
		[SRDescription("_PhoneNumberName")]
		public override string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		[Browsable(false)]
		[XmlAttribute]
		public PhoneType Type
		{
			get { return type; }
			set { type = value; }
		}

		[VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("list")]
		[XmlIgnore]
		[SRCategory("PhoneNumberProperties")]
		[SRDisplayName("PhoneType")]
		[SRDescription("_PhoneType")]
		public string DisplayPhoneType
		{
			get
			{
				return type.ToString();
			}
			// Parsing ignores case, so "sms" sets SMS; any text Enum.Parse rejects sets None
			// instead of throwing.
			set
			{
				try
				{
					type = (PhoneType)Enum.Parse(typeof(PhoneType), value,true);
				}
				catch
				{
					type = PhoneType.None;
				}
			}
		}

		[VisualHint.SmartPropertyGrid.SortedProperty(4)]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorPhoneNumber))]
		[XmlAttribute]
		[SRCategory("PhoneNumberProperties")]
		[SRDisplayName("PhoneNumber")]
		[SRDescription("_PhoneNumber")]
		public string DialNumber
		{
			get { return this.dialNumber; }
			set { this.dialNumber = value; }
		}

		public override string ToCCL()
		{
			StringBuilder CCL = new StringBuilder();

			// An empty dial number produces no CCL line, so the method then returns an empty
			// string.
			if (dialNumber.Length > 0)
				CCL.AppendLine(string.Format("PhoneNumber={0}, Index={1}, Type={2}, Number=\"{3}\"", name, number, type.ToString(), dialNumber));

			return (CCL.ToString());
		}

		public override void Encode()
		{
			int offset = parent.IoMap.GetValue("Phonestart") + (number - baseNumber) * 11;

			// The type takes the first byte, and offset then moves past it so the digit bytes
			// start at offset + 1.
			parent.Image[offset++] = (byte)type;

			// Filling the 10 digit bytes with 0xFF first leaves unused nibbles as 15, which Decode
			// treats as the end marker.
			for (int count = 0; count < 10; count++)
			{
				parent.Image[offset + count] = 0xFF;
			}

			for (int count = 0; count < dialNumber.Length; count++)
			{
				byte val;
				char ch = this.dialNumber[count];
				if (ch == '*')
					val = 11;
				else if (ch == '#')
					val = 12;
                else if (ch == ',')
                    val = 14;
				else
					val = (byte)(this.dialNumber[count] - '0');

                // Even positions go in the high nibble with 15 in the low nibble as a terminator,
                // which the next odd position overwrites. For "12#" the bytes become 0x12, 0xCF,
                // then 0xFF for the rest.
                if ((count & 1) == 0)
                {
                    parent.Image[offset + count / 2] = (byte)((val << 4) + 15);
                }
                else
                    parent.Image[offset + count / 2] = (byte)((parent.Image[offset + count / 2] & 240) | val);
			}
		}

		public override void Decode()
		{
			int offset = parent.IoMap.GetValue("Phonestart") + (number - baseNumber) * 11;			
			int val = parent.Image[offset++];
			// Only the defined values 0, 1, 2, 4, 6 and 8 are kept; any other byte becomes None.
			if (Enum.IsDefined(typeof(PhoneType),val))
				this.type = (PhoneType)val;
			else
				this.type = PhoneType.None;

			StringBuilder dialNumber = new StringBuilder();
			
			// Up to 20 nibbles, high before low, are read until the first 15; nibble values 10 and
			// 13 have no character and are skipped.
			for (int count = 0; count < 20; count++)
			{
				byte ch;
				if ((count & 1) == 0)
					ch = (byte)(parent.Image[offset + count / 2] >> 4);
				else
					ch = (byte)(parent.Image[offset + count / 2] & 15);

				if (ch == 15)
				{
					break;
				}
				else if (ch == 14)
					dialNumber.Append(',');
				else if (ch == 12)
					dialNumber.Append('#');
				else if (ch == 11)
					dialNumber.Append('*');
				else if(ch < 10)
					dialNumber.Append(ch.ToString());
			}

			this.dialNumber = dialNumber.ToString();
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
			// Reports the whole phone table, "PhoneCount" records of 11 bytes, not only this
			// entry.
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("Phonestart"), parent.IoMap.GetValue("PhoneCount") * 11));
		}

		public override string GetIoData(string name)
		{
			StringBuilder IoData = new StringBuilder();

			Encode();

			int offset = parent.IoMap.GetValue("Phonestart") + (number - baseNumber) * 11;
			IoData.Append(string.Format("({0}) = ", offset));
			for (int i=0; i<11; i++)
			{
				if (i > 0)
					IoData.Append(",");
				IoData.Append(parent.Image[offset + i].ToString());
				// Output stops after the first 255 byte, which is still printed, so an entry with
				// an empty number shows its type byte followed by 255.
				if (parent.Image[offset + i] == 255)
				{
					break;
				}
			}
	
			return IoData.ToString();
		}

		public static PhoneNumber GetItem(PhoneNumber[] itemList, int number)
		{
			return (PhoneNumber)GetListItem(itemList, number);
		}

	}
}
