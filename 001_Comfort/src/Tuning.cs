/*
 * Holds one numbered tuning parameter value and moves it between the property grid, CCL text and
 * the parent's Image buffer. Its byte address is "Tuning" plus its distance from "tuneparamstart",
 * doubled when parent.DspType is Type4K. The value takes two little-endian bytes when TwoByte is
 * set or the DSP is Type4K. The per-item ToCCL returns nothing, and the static ToCCL writes all of
 * the configuration's tunings at once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Comfort
{
	[Serializable]
	public class Tuning : ConfigListItem
	{
		private int value;

		[XmlAttribute]
		[System.ComponentModel.ReadOnly(true)]
		[VisualHint.SmartPropertyGrid.SortedProperty(1)]
		[SRCategory("TuningProperties")]
		[SRDisplayName("Index")]
		[SRDescription("_TuningIndex")]
		public override int Number
		{
			get { return this.number; }
			set { this.number = value; }
		}

		[XmlAttribute]
		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
		[SRCategory("TuningProperties")]
		[SRDisplayName("Value")]
		[SRDescription("_TuningValue")]
		public int Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		[VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[ReadOnly(true)]
		[ListableAttribute(true)]
		[SRCategory("TuningProperties")]
		[SRDisplayName("Description")]
		[SRDescription("_TuningDescription")]
		[Browsable(false)]
		[XmlIgnore]
		public override string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Marked NonSerialized and XmlIgnore, so it is not saved with the item and stays false
		/// unless it is set after loading.
		/// </summary>
		[NonSerialized] private bool twoByte = false;
		[Browsable(false)]
		[XmlIgnore]
		public bool TwoByte
		{
			get { return twoByte; }
			set { twoByte = value; }
		}

		public Tuning()
		{
		}

		public Tuning(Configuration parent, string name)
			: base(parent, name)
		{
		}

		public override string ToCCL()
		{
			return "";
		}

		public static string ToCCL(Configuration configuration)
		{
			StringBuilder CCL = new StringBuilder();

			for (int i = 0; i < configuration.Tunings.Length; i++)
			{
				Tuning tuning = configuration.Tunings[i];
				// A two-byte tuning is written as two one-byte entries, the low byte at its own
				// number and the high byte at number + 1: value 300 gives Value=44, then Value=1.
				if (tuning.twoByte)
				{
					CCL.AppendLine(string.Format("Tuning={0}, Value={1}", tuning.number, tuning.value % 256));
					CCL.AppendLine(string.Format("Tuning={0}, Value={1}", tuning.number + 1, tuning.value / 256));
				}
				else
				{
					CCL.AppendLine(string.Format("Tuning={0}, Value={1}", tuning.number, tuning.value));
				}
			}

			return CCL.ToString();
		}

		public override void Encode()
		{
			int offset;
			// On Type4K each parameter occupies two bytes, so parameter tuneparamstart + 3 sits 6
			// bytes past "Tuning" instead of 3.
			if (parent.DspType == Configuration.DspTypes.Type4K)
				offset = parent.IoMap.GetValue("Tuning") + 2 * (number - parent.IoMap.GetValue("tuneparamstart"));
			else
				offset = parent.IoMap.GetValue("Tuning") + number - parent.IoMap.GetValue("tuneparamstart");
			// Two-byte values are stored low byte first, so 300 becomes 44 then 1; in the one-byte
			// case only the low byte is kept.
			if (twoByte || parent.DspType == Configuration.DspTypes.Type4K)
			{
				parent.Image[offset] = (byte)(value & 0xFF);
				parent.Image[offset + 1] = (byte)(value >> 8);
			}
			else
				parent.Image[offset] = (byte)value;
		}

		public override void Decode()
		{
			int offset;
			if (parent.DspType == Configuration.DspTypes.Type4K)
				offset = parent.IoMap.GetValue("Tuning") + 2*(number - parent.IoMap.GetValue("tuneparamstart"));
			else
				offset = parent.IoMap.GetValue("Tuning") + number - parent.IoMap.GetValue("tuneparamstart");
			// Uses the same offset and width rules as Encode, so bytes 44 and 1 combine back to
			// 300.
			if (twoByte || parent.DspType == Configuration.DspTypes.Type4K)
				value = parent.Image[offset] + (parent.Image[offset + 1] << 8);
			else
				value = parent.Image[offset];
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("Tuning"),parent.IoMap.GetValue("NumTuning")));
		}

		public override string GetIoData(string name)
		{
			int offset;
			if (parent.DspType == Configuration.DspTypes.Type4K)
				offset = parent.IoMap.GetValue("Tuning") + 2 * (number - parent.IoMap.GetValue("tuneparamstart"));
			else
				offset = parent.IoMap.GetValue("Tuning") + number - parent.IoMap.GetValue("tuneparamstart");
			// This prints the value field directly and does not call Encode first, unlike the
			// other items' GetIoData.
			if (twoByte || parent.DspType == Configuration.DspTypes.Type4K)
				return string.Format("({0}) = {1},{2}", offset, value & 0xFF, value >> 8);
			else
				return string.Format("({0}) = {1}", offset, value);
		}

		public static Tuning GetItem(Tuning[] itemList, int number)
		{
			return (Tuning)GetListItem(itemList, number);
		}

		public static string GetHeading()
		{
			return SR.GetString("Tuning");
		}

	}
}
