using System;
using System.Collections.Generic;
using System.IO;

namespace Comfort
{
    /// <summary>
    /// Represents the settings from an I/O map definition file.
    /// </summary>
    /// Due to the huge number of nearly identical fields, Response now uses a list of this class
    /// rather than .NET's Hashtable class.  Experience indicated that Hashtable was rather slow
    /// to load due to the literal way the deserializer constructed the list.  Hopefully this
    /// class is better.
    [Serializable]
    public class IoMap
    {
        /// <summary>
        /// Gets the name of the CPU model (e.g., "ACC", "SRX", "RSX", "DSR", "MMT", or "ERX").
        /// </summary>
        private string model;
        public string Model { get { return model; } }

        private Dictionary<string, int> map = new Dictionary<string, int>();
        private Dictionary<string, int> minimums = new Dictionary<string, int>();
        private Dictionary<string, int> maximums = new Dictionary<string, int>();
        private Dictionary<string, int> defaults = new Dictionary<string, int>();
        
        /// <summary>
        /// Initializes a new instance of the IoMap class.
        /// </summary>
        /// <param name="filename">The iomap.cym file.</param>
        /// <param name="version">The definitions version.</param>
        public IoMap(string filename, int version)
        {
            try
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    // Advance to our version first:
                    string vtag = string.Format(">{0}", version); // Format without quotes.
                    string line;
                    // Skips lines until one equals ">version" exactly after trimming, so version 3
                    // matches ">3" but not "> 3" or ">03". If the tag is absent, or is the last
                    // line, the stream ends and the check below throws.
                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine().Trim();
                        if (line.Length == 0) continue;
                        if (line == vtag) break;
                    }
                    // No definitions? The ONLY reason this happens is if someone carefully engineers
                    // a Response that does not use the affected versions.  ERX is an odd beast, so don't
                    // bother to support a "no version needed" backup definition.  This scenario should
                    // essentially never happen.
                    if (sr.EndOfStream) throw (new Exception(string.Format("No definitions found in {0} for version {1}", filename, version)));
                    // Now we have the version, only the version... read until we find another version or
                    // the end of the file.
                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine().Trim();
                        if (line.Length == 0) continue;
                        // The next ">" header ends this version's block, so only one version's
                        // entries are ever loaded.
                        if (line.StartsWith(">"))
                        {
                            break; // There are no more definitions.
                        }
                        // Each line must hold exactly one '='. A value that contains '=' is
                        // rejected like a line with none.
                        string[] items = line.Split('=');
                        if (items.Length != 2) throw (new Exception(string.Format("Invalid entry in {0}: {1}", filename, line)));
                        // Keys are stored lower-case and every getter lowercases its keyword, so
                        // lookups ignore case. A repeated key overwrites the earlier one.
                        string key = items[0].ToLower().Trim();
                        // Lowercasing the value lets an "0X" prefix match the "0x" test below.
                        string values = items[1].ToLower();
                        string[] range = values.Split(',');
                        // The model name keeps its original case.
                        if (key == "model")
                        {
                            // Straight string compare, don't convert it:
                            model = items[1].Trim();
                        }
                        else
                        {
                            // We can store the proper version here because we know there is only one
                            // definition per item in this case.
                            try
                            {
                                // The first field is required and is the I/O value. For example,
                                // "Relay1 = 0x1A, 0, 100, 10" stores 26, with minimum 0, maximum
                                // 100 and default 10.
                                string s = range[0].Trim();
                                int value;
                                if (s.StartsWith("0x"))
                                {
                                    // With AllowHexSpecifier no sign is accepted. Eight hex digits
                                    // wrap to negative, so "0xFFFFFFFF" gives -1, and nine digits
                                    // fail.
                                    value = int.Parse(s.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
                                }
                                else
                                {
                                    value = int.Parse(s);
                                }
                                map[key] = value;
                            }
                            catch
                            {
                                throw (new Exception(string.Format("Invalid entry in {0}: {1}", filename, line)));
                            }
                            // The optional fields are not trimmed, but TryParse accepts
                            // surrounding spaces. An empty or unparsable field is skipped
                            // silently, so the getter's fallback applies.
                            if (range.Length > 1)
                            {
                                int value;
                                if (int.TryParse(range[1], out value)) minimums[key] = value;
                            }
                            if (range.Length > 2)
                            {
                                int value;
                                if (int.TryParse(range[2], out value)) maximums[key] = value;
                            }
                            if (range.Length > 3)
                            {
                                int value;
                                if (int.TryParse(range[3], out value)) defaults[key] = value;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(string.Format("Error reading {0}: {1}", filename, ex.Message)));
            }
        }

        /// <summary>
        /// A missing key returns -1 when reportMissing is false. That matches an entry whose value
        /// really is -1, so use Defined to tell them apart.
        /// </summary>
        public int GetValue(string keyword, bool reportMissing)
        {
            if (map.ContainsKey(keyword.ToLower())) return map[keyword.ToLower()];
            if (reportMissing) throw (new Exception(string.Format("No entry in iomap.cym for {0}", keyword)));
            return (-1);
        }

        public int GetValue(string keyword)
        {
            return GetValue(keyword, true);
        }

        public int GetMinimum(string keyword, int def)
        {
            if (minimums.ContainsKey(keyword.ToLower())) return minimums[keyword.ToLower()];
            return def;
        }

        public int GetMinimum(string keyword)
        {
            return GetMinimum(keyword, 0);
        }

        public int GetMaximum(string keyword, int def)
        {
            if (maximums.ContainsKey(keyword.ToLower())) return maximums[keyword.ToLower()];
            return def;
        }

        public int GetMaximum(string keyword)
        {
            // When the file gives no maximum, the fallback is 255. GetMinimum's fallback is 0.
            return GetMaximum(keyword, 255);
        }

        public int GetDefault(string keyword, int def)
        {
            if (defaults.ContainsKey(keyword.ToLower())) return defaults[keyword.ToLower()];
            return def;
        }

        public bool Defined(string keyword)
        {
            return map.ContainsKey(keyword.ToLower());
        }

        /// <summary>
        /// Reads the named file independently of what this instance loaded. It returns every
        /// numeric "&gt;n" header in file order, keeps duplicates and skips non-numeric headers.
        /// </summary>
        public int[] GetFileSystems(string filename)
        {
            List<int> fsintlist = new List<int>();

            using (StreamReader sr = new StreamReader(filename))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine().Trim();
                    if (line.Length == 0) continue;
                    if (line.StartsWith(">"))
                    {
                        int fs;
                        if (int.TryParse(line.Substring(1), out fs)) fsintlist.Add(fs);
                    }
                }
            }

            return (fsintlist.ToArray());
        }
    }
}
