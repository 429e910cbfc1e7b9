/*
 * Represents a response action that announces up to six vocabulary words. It moves between three
 * forms: configuration source text, a byte code for firmware, and property-grid fields. Compile
 * checks each word against the configuration's vocabulary and pads unused slots with empty
 * strings. Encode turns words into vocabulary numbers and Decode turns them back. Both need the
 * configuration reference that Compile or Decode sets, because every word lookup goes through its
 * Vocabulary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class ActionAnnounceWords : ResponseAction
	{
		#region Implementation

		/// <summary>
		/// Leading byte that marks this action in encoded output; Decode is entered with index on
		/// this byte and skips it.
		/// </summary>
		public static byte ActionCode = 0xc7;

		private string description = "";

		/// <summary>
		/// Six fixed slots; PhraseWord1 to PhraseWord6 map one-to-one onto indexes 0 to 5, and
		/// Compile and Decode put empty strings in unused slots rather than leaving them null.
		/// </summary>
		private string[] words = new string[6];

		#endregion

		/// <summary>
		/// Optional action description.
		/// </summary>
		[SRDisplayName("Description")]
		[SRCategory("AnnounceWords")]
		[SRDescription("_ActionDescription")]
		[SortedProperty(100)]
		public override string Description { get { return description; } set { description = value; } }

		[SortedProperty(2)]
		[SRDisplayName("PhraseWord1")]
		[SRCategory("AnnounceWords")]
		[SRDescription("_AnnounceWords")]
		[PropertyFeel("list")]
		[Listable(false)]
		public string PhraseWord1 { get { return words[0]; } set { words[0] = value; } }

		[SortedProperty(3)]
		[SRDisplayName("PhraseWord2")]
		[SRCategory("AnnounceWords")]
		[SRDescription("_AnnounceWords")]
		[PropertyFeel("list")]
		[Listable(false)]
		public string PhraseWord2 { get { return words[1]; } set { words[1] = value; } }

		[SortedProperty(4)]
		[SRDisplayName("PhraseWord3")]
		[SRCategory("AnnounceWords")]
		[SRDescription("_AnnounceWords")]
		[PropertyFeel("list")]
		[Listable(false)]
		public string PhraseWord3 { get { return words[2]; } set { words[2] = value; } }

		[SortedProperty(5)]
		[SRDisplayName("PhraseWord4")]
		[SRCategory("AnnounceWords")]
		[SRDescription("_AnnounceWords")]
		[PropertyFeel("list")]
		[Listable(false)]
		public string PhraseWord4 { get { return words[3]; } set { words[3] = value; } }

		[SortedProperty(6)]
		[SRDisplayName("PhraseWord5")]
		[SRCategory("AnnounceWords")]
		[SRDescription("_AnnounceWords")]
		[PropertyFeel("list")]
		[Listable(false)]
		public string PhraseWord5 { get { return words[4]; } set { words[4] = value; } }

		[SortedProperty(7)]
		[SRDisplayName("PhraseWord6")]
		[SRCategory("AnnounceWords")]
		[SRDescription("_AnnounceWords")]
		[PropertyFeel("list")]
		[Listable(false)]
		public string PhraseWord6 { get { return words[5]; } set { words[5] = value; } }

		[SortedProperty(8)]
		[SRDisplayName("Phrase")]
		[SRCategory("AnnounceWords")]
		[Browsable(false)]
		public string Phrase
		{
			get
			{
				// Builds the space-separated word list in slot order that ToSource writes after
				// the keyword.
				StringBuilder phrase = new StringBuilder();
				foreach (string word in words)
				{
					if (words.Length > 0)
					{
						if (phrase.Length > 0) phrase.Append(" ");
						phrase.Append(word);
					}
				}
				return phrase.ToString();
			}
		}

		/// <summary>
		/// Used for ConfigurationEditor to select a Help topic based on selection in PropertyGrid in SmarPropertyGrid.
		/// </summary>
		public override string GetDescriptionId()
		{
			return "AnnounceWords";
		}


		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionAnnounceWords action = new ActionAnnounceWords();
			action.configuration = configuration;
			// Each parameter fills the next slot; a seventh parameter, or any word whose
			// vocabulary number is negative, aborts with an exception that quotes the whole line.
			for (int i = 0; i < parameters.Length; i++)
			{
				if (i >= 6) throw new Exception(String.Format("Too many words: {0}", line));
				if (configuration.Vocabulary.GetWordNumber(parameters[i]) < 0) throw new Exception(String.Format("Word not in vocabulary: {0}", line));
				action.words[i] = parameters[i];
			}
			// Pads the remaining slots, e.g. two parameters leave slots 2 to 5 as empty strings.
			if (parameters.Length < 6)
			{
				for (int i = parameters.Length; i < 6; i++)
				{
					action.words[i] = "";
				}
			}
			return action;
		}

		public override byte[] Encode()
		{
			List<byte> codes = new List<byte>();
			codes.Add(ActionCode);

			// Null and empty slots are skipped, so only real words produce bytes, each being the
			// word's vocabulary number cast to a byte.
			foreach (string word in words)
			{
				if ((word != null) && (word.Length > 0))
					codes.Add((byte)configuration.Vocabulary.GetWordNumber(word));
			}

			// A 0xff terminator follows unless all six words are present: three words give 5 bytes
			// (code, three numbers, 0xff), while six words give 7 bytes with no terminator, which
			// is why Decode also stops after six words.
			if (codes.Count < 7) codes.Add(0xff);

			return codes.ToArray();
		}

		private static string template = "Announce {0} +";

		public override string ToSource()
		{
			StringBuilder s = new StringBuilder();

			s.Append("Announce ");
			s.Append(Phrase);
			s.Append(DescriptionSuffix);

			return s.ToString();
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			// Needs at least the action code and one following byte; otherwise the leftover bytes
			// are listed in an ActionComment and index moves to the end so the caller stops
			// decoding.
			if (index + 2 > codes.Length)
			{
				StringBuilder s = new StringBuilder();
				for (int i = index; i < codes.Length; i++)
				{
					if (s.Length > 0) s.Append(",");
					s.Append(codes[i].ToString());
				}
				ActionComment errorComment = new ActionComment();
				errorComment.Description = String.Format("Invalid codes: {0}", s);
				index = codes.Length;
				return errorComment;
			}

			ActionAnnounceWords action = new ActionAnnounceWords();
			action.configuration = configuration;
			index++;

			int wordsProcessed = 0;

			// Reads word numbers until 0xff, the end of the codes, or six words; a number the
			// vocabulary maps to an empty string throws.
			while ((index < codes.Length) && (codes[index] != 0xff) && (wordsProcessed < 6))
			{
				string word = configuration.Vocabulary.GetWord(codes[index]);
				if (word.Length == 0) throw new Exception("Invalid word number: " + codes[index]);
				action.words[wordsProcessed++] = word;
				index++;
			}

			// Consumes the 0xff that ends a list shorter than six words, leaving index on the next
			// action's code.
			if ((index < codes.Length) && (wordsProcessed < 6) && (codes[index] == 0xff) && ((index < codes.Length + 1) || (codes[index + 1] != 0xff)))
				index++;

			// Clears the unfilled slots so that every slot is non-null, as it is after Compile.
			for (; wordsProcessed < 6; wordsProcessed++)
			{
				action.words[wordsProcessed] = "";
			}

			return action;
		}
	}
}
