/*
 * Represents one X10 transmit code: a housecode letter and a unit number, with a name the user can
 * change. InitializeList builds the full table on the configuration. The static ToCCL writes out
 * only the names that differ from the default housecode-plus-unit form, grouped by housecode.
 * Encode, Decode and the I/O map methods do nothing for these items, and panelData is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Comfort
{
	[Serializable]
	public class X10Tx : ConfigListItem
	{
		public X10Tx()
		{
			panelData = false;
			mayBeReferenced = true;
		}

		public X10Tx(Configuration parent, string name)
			: base(parent, name)
		{
			panelData = false;
			mayBeReferenced = true;
		}

		/// <summary>
		/// InitializeList sets housecode to a single letter and unit to the unit number as text.
		/// </summary>
		private string housecode;
		private string unit;

		[XmlIgnore, System.ComponentModel.Browsable(false)]
		public override int Number
		{
			get { return number; }
			set { number = value; }
		}

		[SRDisplayNameAttribute("Housecode"), SRDescriptionAttribute("_Housecode"), XmlAttribute, VisualHint.SmartPropertyGrid.SortedProperty(1), System.ComponentModel.ReadOnly(true), SRCategoryAttribute("X10TxProperties")]
		public string Housecode
		{
			get { return housecode; }
			set { housecode = value; }
		}

		[SRDisplayNameAttribute("Unit"), SRDescriptionAttribute("_X10Unit"), XmlAttribute, VisualHint.SmartPropertyGrid.SortedProperty(2), System.ComponentModel.ReadOnly(true), SRCategoryAttribute("X10TxProperties")]
		public string Unit
		{
			get { return unit; }
			set { unit = value; }
		}

		[SRDisplayNameAttribute("Name"), SRDescriptionAttribute("_X10TxName"), XmlAttribute, VisualHint.SmartPropertyGrid.SortedProperty(3), SRCategoryAttribute("X10TxProperties")]
		public override string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		///  Returns the housecode &amp; unit.
		/// </summary>
		[XmlIgnore, System.ComponentModel.Browsable(false)]
		public string Id { get { return housecode + unit; } }

		/// <summary>
		/// Linear search that returns the first item whose housecode and unit strings match
		/// exactly, or null.
		/// </summary>
		public static X10Tx GetItem(X10Tx[] itemList, string housecode, string unit)
		{
			foreach (X10Tx item in itemList)
			{
				if ((item.housecode == housecode) &&
					(item.unit == unit))
					return item;
			}
			return null;
		}

		/// <summary>
		/// Falls back to the default name, such as "B3", when no item matches.
		/// </summary>
		public static string GetName(X10Tx[] itemList, string housecode, string unit)
		{
			X10Tx item = GetItem(itemList, housecode, unit);
			if (item != null)
				return item.Name;
			return housecode + unit;
		}

		public static new string GetHeading()
		{
			return SR.GetString("X10TransmitCodes");
		}

		/// <summary>
		/// Output for the whole list comes from the static ToCCL, so a single item writes nothing.
		/// </summary>
		public override string ToCCL()
		{
			return "";
		}

		/// <summary>
		/// Walks the list in order and starts a new line whenever the housecode changes, so
		/// grouping relies on same-housecode items being adjacent, as InitializeList lays them out.
		/// Only renamed items are written: B3 named Lamp and B5 named Fan give
		/// "X10Tx=B,B3=Lamp,B5=Fan". A housecode with no renamed items emits no line.
		/// </summary>
		public static string ToCCL(Configuration configuration)
		{
			StringBuilder ccl = new StringBuilder();
			StringBuilder codes = new StringBuilder();
			string currentCode = "";
			string defaultName;

			foreach (X10Tx item in configuration.X10Txs)
			{
				if (item.housecode != currentCode)
				{
					// The pending line for the previous housecode is written before switching to
					// the new one.
					if (codes.Length > 0)
					{
						ccl.AppendLine(string.Format("X10Tx={0}{1}", currentCode, codes.ToString()));
						codes.Length = 0;
					}
					currentCode = item.housecode;
				}
				defaultName = string.Format("{0}{1}", currentCode, item.unit);
				if (item.name != defaultName)
					codes.Append(string.Format(",{0}{1}={2}", currentCode, item.unit, item.name));
			}
			// The last housecode's line is written after the loop.
			if (codes.Length > 0)
				ccl.AppendLine(string.Format("X10Tx={0}{1}", currentCode, codes.ToString()));
			return ccl.ToString();
		}

		public override void Encode()
		{
			// Nothing to do
		}

		public override void Decode()
		{
			// Nothing to do
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
			// Nothing to do
		}

		public override string GetIoData(string name)
		{
			return ""; // This makes no sense for X10 Tx
		}

		/// <summary>
		/// Replaces the configuration's list with housecodes A to P, each with units 0 to 16: 16 ×
		/// 17 = 272 items in housecode order, each given its default name such as "A0".
		/// </summary>
		public static void InitializeList(Configuration configuration)
		{
			List<X10Tx> itemList = new List<X10Tx>();

			for (char letter = 'A'; letter <= 'P'; letter++)
			{
				for (int unit = 0; unit <= 16; unit++)
				{
					X10Tx item = new X10Tx();

					item.housecode = new string(letter, 1);
					item.unit = unit.ToString();
					item.name = string.Format("{0}{1}", letter, unit);
					item.parent = configuration;
					itemList.Add(item);
				}
			}
			configuration.X10Txs = itemList.ToArray();
		}
	}
}
