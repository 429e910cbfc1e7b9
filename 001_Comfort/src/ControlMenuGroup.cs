/*
 * A configuration list item that names a control group with a phrase of up to four vocabulary
 * words and owns that group's array of menu items. Encode turns each word into its vocabulary
 * number and writes the four numbers as one byte each into the parent's image. It then has every
 * menu item encode itself with the zero-based group index. Decode reverses this, and the static
 * overloads run either pass over every group of a configuration. GetIoMapRange reports the whole
 * word table plus the first menu item's range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;

using VisualHint.SmartPropertyGrid;

using SR = Comfort.SR;

namespace Comfort
{
	[Serializable]
	public class ControlMenuGroup : ConfigListItem
	{
		#region Fields

		/// <summary>
		/// Words start empty rather than null because the Specified getters and Phrase read their
		/// Length.
		/// </summary>
		private string					phraseWord1 = "";
		private string					phraseWord2 = "";
		private string					phraseWord3 = "";
		private string					phraseWord4 = "";

		private ControlMenuItem[]		controlMenuItems;

		#endregion

		#region Properties

		[SRCategory("ControlMenuGroupProperties"), SRDisplayName("Number"), SRDescription("_ControlMenuGroupNumber")]
		[ReadOnly(true), XmlAttribute, SortedProperty(1)]
		public override int Number
		{
			get { return number; }
			set { number = value; }
		}

		[Browsable(false), XmlIgnore]
		public override string Name
		{
			get { return name; }
			set { name = value; }
		}

		[SRCategory("ControlMenuGroupProperties"), SRDisplayName("PhraseWord1"), SRDescription("_ControlMenuGroupPhrase")]
		[XmlAttribute, PropertyFeel("list"), Listable(false), SortedProperty(2)]
		public string PhraseWord1
		{
			get { return phraseWord1; }
			set { phraseWord1 = value; }
		}

		/// <summary>
		/// Follows the XmlSerializer XxxSpecified pattern, so the PhraseWord1 attribute is written
		/// only when the word is non-empty; the empty setter ignores what the serializer assigns on
		/// load.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public bool PhraseWord1Specified
		{
			get { return phraseWord1.Length > 0; }
			set { }
		}

		[SRCategory("ControlMenuGroupProperties"), SRDisplayName("PhraseWord2"), SRDescription("_ControlMenuGroupPhrase")]
		[XmlAttribute, PropertyFeel("list"), Listable(false), SortedProperty(3)]
		public string PhraseWord2
		{
			get { return phraseWord2; }
			set { phraseWord2 = value; }
		}

		[Browsable(false), XmlIgnore]
		public bool PhraseWord2Specified
		{
			get { return phraseWord2.Length > 0; }
			set { }
		}

		[SRCategory("ControlMenuGroupProperties"), SRDisplayName("PhraseWord3"), SRDescription("_ControlMenuGroupPhrase")]
		[XmlAttribute, PropertyFeel("list"), Listable(false), SortedProperty(4)]
		public string PhraseWord3
		{
			get { return phraseWord3; }
			set { phraseWord3 = value; }
		}

		[Browsable(false), XmlIgnore]
		public bool PhraseWord3Specified
		{
			get { return phraseWord3.Length > 0; }
			set { }
		}

		[SRCategory("ControlMenuGroupProperties"), SRDisplayName("PhraseWord4"), SRDescription("_ControlMenuGroupPhrase")]
		[XmlAttribute, PropertyFeel("list"), Listable(false), SortedProperty(5)]
		public string PhraseWord4
		{
			get { return phraseWord4; }
			set { phraseWord4 = value; }
		}

		[Browsable(false), XmlIgnore]
		public bool PhraseWord4Specified
		{
			get { return phraseWord4.Length > 0; }
			set { }
		}

		[Browsable(false), XmlIgnore, SRListName("Phrase")]
		[SRCategory("ControlMenuGroupProperties"), SortedProperty(5)]
		public string Phrase
		{
			get
			{
				// An empty first word yields an empty phrase even if later words are set, and
				// empty later words are skipped, so "ALL", "", "OFF", "" gives "ALL OFF".
				if (phraseWord1.Length == 0) return "";
				StringBuilder sb = new StringBuilder();
				sb.Append(phraseWord1);
				if (phraseWord2.Length > 0)
				{
					sb.Append(" ");
					sb.Append(phraseWord2);
				}
				if (phraseWord3.Length > 0)
				{
					sb.Append(" ");
					sb.Append(phraseWord3);
				}
				if (phraseWord4.Length > 0)
				{
					sb.Append(" ");
					sb.Append(phraseWord4);
				}
				return sb.ToString();
			}
		}

		[Browsable(false)]
		public ControlMenuItem[] ControlMenuItems
		{
			get { return controlMenuItems; }
			set { controlMenuItems = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Leaves ControlMenuItems null until something assigns it, so Encode, Decode and
		/// GetIoMapRange need that done first.
		/// </summary>
		public ControlMenuGroup()
		{
		}

		public ControlMenuGroup(Configuration parent, string name)
			: base(parent, name)
		{
			// Every group created this way gets ten menu items numbered 0 to 9, sharing the
			// group's parent configuration.
			controlMenuItems = new ControlMenuItem[10];
			for (int i = 0; i < controlMenuItems.Length; i++)
			{
				controlMenuItems[i] = new ControlMenuItem(parent, null);
				controlMenuItems[i].Number = i;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Group output needs the group number, so only the ToCCL(int) overload produces text.
		/// </summary>
		public override string ToCCL()
		{
			return null;
		}

		public string ToCCL(int group)
		{
			StringBuilder sb = new StringBuilder();

			// Group 2 with phrase "ALL OFF" yields the line "ControlGroup=2, Phrase=ALL OFF"; an
			// empty phrase yields an empty string.
			if (Phrase.Length > 0)
				sb.AppendLine(string.Format("ControlGroup={0}, Phrase={1}", group, Phrase));

			return sb.ToString();
		}

		public override void Encode()
		{
			if (parent.IoMap.Defined("HAgroupwords"))
			{
				// Each group owns a four-byte slot, so with HAgroupwords 0x100, number 3 and
				// baseNumber 1 the slot is 0x100 + 2 * 4 = 0x108 through 0x10B.
				int address = parent.IoMap.GetValue("HAgroupwords")
					+ (number - baseNumber) * sizeof(UInt32);

				// Word numbers are cast to a byte, so only their low eight bits are stored.
				parent.Image[address++] = (byte)parent.Vocabulary.GetWordNumber(phraseWord1);
				parent.Image[address++] = (byte)parent.Vocabulary.GetWordNumber(phraseWord2);
				parent.Image[address++] = (byte)parent.Vocabulary.GetWordNumber(phraseWord3);
				parent.Image[address++] = (byte)parent.Vocabulary.GetWordNumber(phraseWord4);
			}

			for (int i = 0; i < controlMenuItems.Length; i++)
			{
				controlMenuItems[i].Encode(number - baseNumber);
			}
		}

		public static void Encode(Configuration configuration)
		{
			for (int i = 0; i < configuration.ControlMenuGroups.Length; i++)
			{
				configuration.ControlMenuGroups[i].Encode();
			}
		}

		public override void Decode()
		{
			if (parent.IoMap.Defined("HAgroupwords"))
			{
				int address = parent.IoMap.GetValue("HAgroupwords")
					+ (number - baseNumber) * sizeof(UInt32);
				// A zero first byte marks a group with no phrase, and all four words are cleared
				// without a vocabulary lookup.
				if (parent.Image[address] == 0)
				{
					phraseWord1 = "";
					phraseWord2 = "";
					phraseWord3 = "";
					phraseWord4 = "";
				}
				else
				{
					phraseWord1 = parent.Vocabulary.GetWord(parent.Image[address++]);
					phraseWord2 = parent.Vocabulary.GetWord(parent.Image[address++]);
					phraseWord3 = parent.Vocabulary.GetWord(parent.Image[address++]);
					phraseWord4 = parent.Vocabulary.GetWord(parent.Image[address++]);
				}
			}

			for (int i = 0; i < controlMenuItems.Length; i++)
			{
				controlMenuItems[i].Decode(number - baseNumber);
			}
		}

		public static void Decode(Configuration configuration)
		{
			for (int i = 0; i < configuration.ControlMenuGroups.Length; i++)
			{
				configuration.ControlMenuGroups[i].Decode();
			}
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
			if (parent.IoMap.Defined("HAgroupwords"))
			{
				// The range spans maxsets four-byte slots, which is the table for all groups
				// rather than only this one.
				rangeList.Add(new IoMapRange(
					parent.IoMap.GetValue("HAgroupwords"),
					parent.IoMap.GetValue("maxsets") * sizeof(UInt32)));
			}
			// Only the first menu item is asked for its range.
			controlMenuItems[0].GetIoMapRange(rangeList);
		}

		public override string GetIoData(string name)
		{
			if (parent.IoMap.Defined("HAgroupwords"))
			{
				int address = parent.IoMap.GetValue("HAgroupwords")
					+ (number - baseNumber) * sizeof(UInt32);

				// Produces text such as "(264) = 12,7,3,9": the slot address followed by the four
				// word numbers.
				return string.Format("({0}) = {1},{2},{3},{4}", address,
					parent.Vocabulary.GetWordNumber(phraseWord1),
					parent.Vocabulary.GetWordNumber(phraseWord2),
					parent.Vocabulary.GetWordNumber(phraseWord3),
					parent.Vocabulary.GetWordNumber(phraseWord4));
			}
			else
				return "";
		}

		public static ControlMenuGroup GetItem(ControlMenuGroup[] itemList, int number)
		{
			return (ControlMenuGroup)GetListItem(itemList, number);
		}

		public static string GetHeading()
		{
			return SR.GetString("ControlMenu");
		}

		#endregion
	}
}
