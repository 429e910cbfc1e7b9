/*
 * Holds the vocabulary a configuration uses: a name, its entry number in a vocab config file and
 * whether that file is the custom one, plus the word and sentence tables loaded from the files
 * that entry names. Initialize resolves the name through vocab.cfg and then vocust.cfg under the
 * application's Config folder. It accepts only an entry whose word file has a section for the
 * configuration's DSP type, then loads that word file and its sentence file. Encode and Decode
 * move the entry number and custom flag through the first two bytes of the parent's image, and
 * Decode looks the name up again from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace Comfort
{
	[Serializable]
    public class Vocab : ConfigItem
	{
		public Vocab() {}

		/// <summary>
		/// C802 configurations get a different default name; the parameterless constructor keeps
		/// the field initializer's value.
		/// </summary>
		public Vocab(Configuration parent) : base(parent)
		{
			if (parent.DspType == Configuration.DspTypes.C802)
				name = "Standard Residential";
			else
				name = "English Residential";
		}

		private string name = "English Residential";
		/// <summary>
		/// Maps word number to word text; numbers 0 and 255 hold an empty string.
		/// </summary>
		private Dictionary<int, string> wordList = new Dictionary<int, string>();
		private Dictionary<int, string> sentenceList = new Dictionary<int, string>();
		/// <summary>
		/// Maps each sentence's position in its file, counted from 0, to that sentence's number.
		/// </summary>
		private Dictionary<int, int> sentenceIndex = new Dictionary<int, int>();
		/// <summary>
		/// Names found by GetWordLists, kept and returned on later calls.
		/// </summary>
		private List<string> wordlists = new List<string>();
		/// <summary>
		/// Entry number from the WordList section that matched, written out by Encode.
		/// </summary>
		private int index;
		private bool custom;

		[XmlAttribute]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets the index of this entry in the WordList file.
		/// </summary>
		[XmlIgnore]
		public int Index
		{
			get { return index; }
		}

		/// <summary>
		/// Gets a flag that indicates if this vocab list is in the vocust.cfg file or the vocab.cfg file.
		/// </summary>
		[XmlIgnore]
		public bool Custom
		{
			get { return custom; }
		}

		[XmlIgnore]
		public Dictionary<int, string> WordList
		{
			get { return wordList; }
		}

		[XmlIgnore]
		public Dictionary<int, string> SentenceList
		{
			get { return sentenceList; }
		}

		[XmlIgnore]
		public Dictionary<int, int> SentenceIndex
		{
			get { return sentenceIndex; }
		}

		/// <summary>
		/// Load the vocab lists for this vocab.
		/// </summary>
		/// <param name="configuration"></param>
		public void Initialize(Configuration configuration)
		{
			// Three passes run in order, each depending on the one before: find this name's entry,
			// then read its words, then its sentences. The first pass leaves the word file path in
			// filename and the sentence file name in settings[2] for the later passes.
			string configpath = Path.Combine(Application.StartupPath, "Config");
			string configfile = Path.Combine(configpath, "vocab.cfg");
			string[] settings = null;
            string entry;
			string filename = "";
			StreamReader sr;
			bool found;
			string[] data;
			string fn;
			string sentencesfn;

			// Find the name in one of the vocab.cfg files
			while (true)
			{
				// The outer loop runs at most twice, once over vocab.cfg and, if no usable entry
				// is there, once over vocust.cfg. Any error inside, including a failed search,
				// comes out wrapped with the name of the file being read.
				try
				{
					using (sr = new StreamReader(configfile))
					{
						// find the WordList section
						while (!sr.EndOfStream)
						{
							entry = sr.ReadLine();
							if (entry.Trim().Length == 0)
								continue;
							// Section headers must match exactly, with no surrounding spaces.
							if (entry == ">WordList" ||
								entry == ">Custom WordList")
								break;
						}
						if (sr.EndOfStream)
							throw new Exception(string.Format("No WordList found in {0}", configfile));
						found = false;
						while (!sr.EndOfStream)
						{
							entry = sr.ReadLine();
							if (entry.Trim().Length == 0)
								continue;
							if (entry.StartsWith(">"))
								break; // changing to a new section
							// Entries look like number=name,wordfile,sentencefile. The right side
							// is lowercased before splitting, so the name match ignores case and
							// the file names are used in lower case.
							data = entry.Split(new char[] { '=' });
							if (data.Length != 2)
								throw new Exception(string.Format("Invalid entry in {0}: {1}", configfile, entry));
							fn = data[1].ToLower();
							settings = fn.Split(new char[] { ',' });
                            if (settings.Length != 3)
								throw new Exception(string.Format("Invalid entry in {0}: {1}", configfile, entry));
							if (settings[0] != name.ToLower())
								continue;
							// Found it, see if this is the right WordList section.
							filename = Path.Combine(configpath, settings[1]);
							// A matching name is taken only if its word file holds a '>WordList'
							// section for this DSP type, or a plain '>WordList' for C802.
							using (StreamReader wordSr = new StreamReader(filename))
							{
								string section = string.Format(">WordList{0}", configuration.DspType);
								while (!wordSr.EndOfStream)
								{
									entry = wordSr.ReadLine();
									if (entry.Trim().Length == 0)
										continue;
									if (entry == section)
										break;
									if ((configuration.DspType == Configuration.DspTypes.C802) && (entry == ">WordList"))
										break;
								}
								// Make sure this is the right answer
								if (wordSr.EndOfStream)
								{
									// If the word file ends without that section, this entry is
									// skipped and the next line of the config file is read.
									continue;
								}
							}

                            found = true;
                            // The number left of '=' becomes the index field that Encode writes.
                            if (!int.TryParse(data[0], out index))
								throw new Exception(string.Format("Invalid entry in {0}: {1}", configfile, entry));
							break;
						}
						// If not found, try the next vocab.cfg file (if there is one)
						if (!found)
						{
							// vocust.cfg is tried only after vocab.cfg has no usable entry; a miss
							// there too ends in an exception.
							if (configfile != Path.Combine(configpath, "vocust.cfg"))
							{
								configfile = Path.Combine(configpath, "vocust.cfg");
								continue;
							}
							throw new Exception(string.Format("No vocab entry found for {0}", Name));
						}
						// The custom flag records which file matched, and Encode uses it to choose
						// the byte layout.
						custom = (configfile == Path.Combine(configpath, "vocust.cfg"));
						break;
					}
				}
				catch (Exception e)
				{
					throw new Exception(string.Format("Error reading {0}: {1}", configfile, e.Message));
				}
			}

			// Find the sentence file that goes with this word file
			sentencesfn = Path.Combine(configpath, settings[2]);
			wordList.Clear();
			try
			{
				// The word file is read again from its start to reach the same section the first
				// pass checked.
				using (sr = new StreamReader(filename))
				{
					// find the WordList section
					string section = string.Format(">WordList{0}", configuration.DspType);
					while (!sr.EndOfStream)
					{
						entry = sr.ReadLine();
						if (entry.Trim().Length == 0)
							continue;
						if (entry == section)
							break;
						if ((configuration.DspType == Configuration.DspTypes.C802) && (entry == ">WordList"))
							break;
					}
					if (sr.EndOfStream)
						throw new Exception(string.Format("WordList not found in {0}", filename));
					int wordNumber;
					while (!sr.EndOfStream)
					{
						entry = sr.ReadLine();
						if (entry.Trim().Length == 0)
							continue;
						if (entry.StartsWith(">"))
							break;
						// Word lines look like key=word,number. The key is not used; the number
						// after the comma becomes the dictionary key, so "12=lights,40" gives
						// wordList[40] = "lights", and a repeated number keeps the last word.
						data = entry.Split(new char[] { '=' });
						if (data.Length != 2)
							throw new Exception(string.Format("Invalid entry in {0}: {1}", filename, entry));
						entry = data[1];
						data = entry.Split(new char[] { ',' });
						if (data.Length != 2)
							throw new Exception(string.Format("Invalid entry in {0}: {1}", filename, entry));
						if (!int.TryParse(data[1], out wordNumber))
							throw new Exception(string.Format("Invalid entry in {0}: {1}", filename, entry));
						// Numbers 0 and 255 get an empty string whatever the file says, so both
						// can always be looked up.
						if ((wordNumber == 0) || (wordNumber == 255))
							wordList[wordNumber] = ""; // just make sure something is here
						else
							wordList[wordNumber] = data[0];
					}
				}
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}

			// Finally, read in the sentences
			sentenceList.Clear();
			sentenceIndex.Clear();
			try
			{
				using (sr = new StreamReader(sentencesfn))
				{
					// find the Sentences section
					while (!sr.EndOfStream)
					{
						entry = sr.ReadLine();
						if (entry.Trim().Length == 0)
							continue;
						if (entry == ">Sentences")
							break;
					}
					if (sr.EndOfStream)
						throw new Exception(string.Format("Sentences not found in {0}", sentencesfn));
					// This local index counts sentences in file order and hides the field of the
					// same name, so the entry number from the first pass stays unchanged.
					int index = 0, sentenceNumber;
					while (!sr.EndOfStream)
					{
						entry = sr.ReadLine();
						if (entry.Trim().Length == 0)
							continue;
						data = entry.Split(new char[] { '=' });
						if (data.Length != 2)
							throw new Exception(string.Format("Invalid entry in {0}: {1}", sentencesfn, entry));
						entry = data[1];
						// Splitting into at most two pieces keeps commas inside the sentence text.
						// For example, a first line "1=5,Hello, world" gives sentenceList[5] =
						// "Hello, world" and sentenceIndex[0] = 5.
						data = entry.Split(new char[] { ',' }, 2);
						if (data.Length != 2)
							throw new Exception(string.Format("Invalid entry in {0}: {1}", sentencesfn, entry));
						if (!int.TryParse(data[0], out sentenceNumber))
							throw new Exception(string.Format("Invalid entry in {0}: {1}", sentencesfn, entry));
						sentenceList[sentenceNumber] = data[1];
						sentenceIndex[index++] = sentenceNumber;
					}
				}
			}
			catch (Exception e)
			{
				throw new Exception(string.Format("Error reading {0}: {1}", sentencesfn, e.Message));
			}

		}

		/// <summary>
		/// Returns a list of available vocabulary names.
		/// </summary>
		/// <returns></returns>
		public List<string> GetWordLists(Configuration configuration)
		{
			// Once the list holds any name, it is returned without rereading the files, whatever
			// configuration is passed; an empty list makes the next call read them again.
			if (wordlists.Count > 0) return wordlists;

			string configpath = Path.Combine(Application.StartupPath, "Config");
			string configfile = Path.Combine(configpath, "vocab.cfg");
			Exception ex;

			// Add the standard lists
			try
			{
				// Errors are reported through Util.ReportException instead of thrown, so a failed
				// vocab.cfg read still lets custom names load, and the returned list may be
				// partial or empty.
				AddWordLists(configuration, Path.Combine(configpath, "vocab.cfg"), wordlists);
			}
			catch (Exception e)
			{
				ex = e;
				Util.ReportException("Exception while reading vocab.cfg", ex);
			}
			string custom = Path.Combine(configpath, "vocust.cfg");
			// vocust.cfg is optional and is read only when it exists.
			if (File.Exists(custom))
			{
				try
				{
					AddWordLists(configuration, custom, wordlists);
				}
				catch (Exception e)
				{
					ex = e;
					Util.ReportException("Exception while reading vocust.cfg", ex);
				}
			}
			// Names from both files are merged and sorted together.
			wordlists.Sort();
			return wordlists;
		}

		/// <summary>
		/// Adds the name from each entry in this file's WordList section whose word file has a
		/// section for the configuration's DSP type, using the same test as Initialize. Names keep
		/// their case here. Any error, including a missing word file, stops the scan and is
		/// rethrown wrapped with this file's name.
		/// </summary>
		private void AddWordLists(Configuration configuration, string filename, List<string> wordlists)
		{
			string configpath = Path.Combine(Application.StartupPath, "Config");
            string[] dummy = null;
			string entry;
			try
			{
				using (StreamReader sr = new StreamReader(filename))
				{
					// find the WordList section
					while (!sr.EndOfStream)
					{
						entry = sr.ReadLine();
						if (entry.Trim().Length == 0)
							continue;
						if (entry == ">WordList" ||
							entry == ">Custom WordList")
							break;
					}
					if (sr.EndOfStream)
						throw new Exception(string.Format("No WordList found in {0}", filename));
					while (!sr.EndOfStream)
					{
						entry = sr.ReadLine();
						if (entry.Trim().Length == 0)
							continue;
						if (entry.StartsWith(">"))
							break; // changing to a new section (probably a comments section)
						string line = entry;
						string[] pieces = line.Split(new char[] { '=' });
						if (pieces.Length != 2)
							throw new Exception(string.Format("Invalid entry in {0}: {1}", filename, entry));
                        // An entry must have three comma parts, even though only the name and word
                        // file are used here.
                        dummy = pieces[1].Split(new char[] { ',' });
						if (dummy.Count() != 3)
							throw new Exception(string.Format("Invalid entry in {0}: {1}", filename, entry));
						int index;
						if (!int.TryParse(pieces[0], out index))
							throw new Exception(string.Format("Invalid entry in {0}: {1}", filename, entry));
                        string name = dummy[0];
                        string filepath = Path.Combine(configpath, dummy[1]);
                        using (StreamReader wordSr = new StreamReader(filepath))
                        {
                            string section = string.Format(">WordList{0}", configuration.DspType);
                            while (!wordSr.EndOfStream)
                            {
                                entry = wordSr.ReadLine();
                                if (entry.Trim().Length == 0)
                                    continue;
                                if (entry == section || ((configuration.DspType == Configuration.DspTypes.C802) && (entry == ">WordList")))
                                {
                                    wordlists.Add(name);
                                    break;
                                }
                            }
                        }
					}
				}
			}
			catch (Exception e)
			{
				throw new Exception(string.Format("Error reading {0}: {1}", filename, e.Message));
			}
		}

		public static new string GetHeading()
		{
			return SR.GetString("");
		}

		public override string ToCCL()
		{
			StringBuilder ccl = new StringBuilder();
			ccl.AppendLine(string.Format("Vocab=\"{0}\"", name));
			return ccl.ToString();
		}

		/// <summary>
		/// Two bytes of the parent image carry the choice: a custom entry becomes 0xFE followed by
		/// its number, and a standard one becomes its number followed by 0xFF. For entry 3 that is
		/// FE 03 from vocust.cfg and 03 FF from vocab.cfg.
		/// </summary>
		public override void Encode()
		{
			if (custom)
			{
				parent.Image[0] = 0xFE;
				parent.Image[1] = (byte)index;
			}
			else
			{
				parent.Image[0] = (byte)index;
				parent.Image[1] = 0xFF;
			}
		}

		public override void Decode()
		{
			int index;
			bool custom;

			// 0xFE in the first byte selects the custom layout that Encode writes.
			if (this.parent.Image[0] == 0xFE)
			{
				custom = true;
				index = this.parent.Image[1];
			}
			else
			{
				custom = false;
				index = this.parent.Image[0];
			}
			// The fields change only when the number maps to a name in the chosen file; otherwise
			// the current vocabulary stays.
			string name = FindName(custom, index);
			if (!string.IsNullOrEmpty(name))
			{
				this.name = name;
				this.index = index;
				this.custom = custom;
			}
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
			rangeList.Add(new IoMapRange(0, 2));
		}

		public override string GetIoData(string name)
		{
			return ""; // This makes no sense for vocab
		}

		public int GetIndex(out bool custom)
		{
			custom = this.custom;
			return index;
		}

		/// <summary>
		/// Looks up the name for an entry number in vocust.cfg or vocab.cfg. It skips to the first
		/// line starting with '&gt;', then checks every following number=... line to the end of the
		/// file and returns the text before the first comma. A read or parse error, such as a
		/// non-numeric number, yields null, as does a number with no entry.
		/// </summary>
		private string FindName(bool custom, int index)
		{
			string configpath = Path.Combine(Application.StartupPath, "Config");
			string configfile;
			if (custom)
				configfile = Path.Combine(configpath, "vocust.cfg");
			else
				configfile = Path.Combine(configpath, "vocab.cfg");
			string entry;
			string[] data;
			string[] moreData;
			string found;
            try
			{
				while (true)
				{
					using (StreamReader sr = new StreamReader(configfile))
					{
						// find the WordList section
						while (!sr.EndOfStream)
						{
							entry = sr.ReadLine().Trim();
							if (entry.Length == 0)
								continue;
							if (entry.StartsWith(">"))
								break;
						}
						if (sr.EndOfStream)
							throw new Exception(string.Format("No WordList found in {0}", configfile));
						found = null;
						while (!sr.EndOfStream)
						{
							entry = sr.ReadLine().Trim();
							if (entry.Length == 0)
								continue;
							string line = entry;
							data = line.Split(new char[] { '=' });
							// Lines without exactly one '=' are skipped, so later section headers
							// pass through.
							if (data.Length != 2)
								continue;
							if (int.Parse(data[0]) == index)
							{
								moreData = data[1].Split(new char[] { ',' });
								found = moreData[0];
								break;
							}
						}
						return found;
					}
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Finds the word number matching the word. Returns 255 if word is empty. 
		/// Returns -1 if not found.
		/// </summary>
		/// <param name="word"></param>
		/// <returns></returns>
		public int GetWordNumber(string word)
		{
			// An empty word maps to 255 before any search. Other words are compared exactly, case
			// included, and -1 means no match.
			if (word.Length == 0)
				return 255;
			foreach (int wordNumber in wordList.Keys)
			{
				if (wordList[wordNumber] == word)
					return wordNumber;
			}
			return -1;
		}

		/// <summary>
		/// Reads from the configuration's Vocabulary, not this instance's table; an unknown number
		/// gives an empty string.
		/// </summary>
		public string GetWord(int wordNumber)
		{
			if (parent.Vocabulary.WordList.ContainsKey(wordNumber))
				return parent.Vocabulary.WordList[wordNumber];
			return "";
		}

		/// <summary>
		/// Collects the distinct words of the configuration's Vocabulary and sorts them; the empty
		/// strings at 0 and 255 appear once if present.
		/// </summary>
		public string[] GetWordList()
		{
			List<string> allWords = new List<string>();
			foreach (string word in parent.Vocabulary.WordList.Values)
			{
				if (!allWords.Contains(word))
					allWords.Add(word);
			}
			allWords.Sort();
			return allWords.ToArray();
		}

		/// <summary>
		/// Searches this instance's sentences for an exact text match and returns -1 if none
		/// matches, whereas GetSentence reads the configuration's Vocabulary.
		/// </summary>
		public int GetSentenceNumber(string sentence)
		{
			foreach (int sentenceNumber in sentenceList.Keys)
			{
				if (sentenceList[sentenceNumber] == sentence)
					return sentenceNumber;
			}
			return -1;
		}

		public string GetSentence(int sentenceNumber)
		{
			if (parent.Vocabulary.SentenceList.ContainsKey(sentenceNumber))
				return parent.Vocabulary.SentenceList[sentenceNumber];
			return "";
		}
	}
}
