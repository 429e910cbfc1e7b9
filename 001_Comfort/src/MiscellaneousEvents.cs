/*
 * Holds the miscellaneous events section of a configuration. Its encoding, decoding and I/O map
 * members do nothing, its CCL and I/O data are empty, and GetHeading supplies its localized title.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Comfort
{
	/// <summary>
	/// The configuration's section of miscellaneous events.
	/// </summary>
	[Serializable]
	public class MiscellaneousEvents : ConfigItem
	{
		public MiscellaneousEvents() {}

		public MiscellaneousEvents(Configuration parent) : base(parent) {}

		public override void Encode() {}

		public override void Decode() {}

		public override string ToCCL()
		{
			return string.Empty;
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList) {}

		public override string GetIoData(string name)
		{
			return string.Empty;
		}

		public static string GetHeading()
		{
			return SR.GetString("MiscellaneousEvents");
		}
	}
}
