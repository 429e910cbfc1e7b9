using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Modules.io file mapping keywords to I/O addresses
    /// </summary>
    [Serializable]
    public class ModulesIoMap
    {
        /// <summary>
        /// One table per keypad type, each mapping a lower-case keyword to an address.
        /// </summary>
        private Dictionary<Type, Dictionary<string, int>> keypadMaps = new Dictionary<Type, Dictionary<string, int>>();
        /// <summary>
        /// Holds the section being filled while the file is read. GetValue later reassigns it to
        /// the last table looked up.
        /// </summary>
        private Dictionary<string, int> map = null;
        
        /// <summary>
        /// Constructor - decode modules.io file and populate maps
        /// </summary>
        /// <param name="filename">Name of the file</param>
        public ModulesIoMap(string filename)
        {
            try
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine().Trim();
                        if (line.Length == 0)
                            continue;

                        // A line ">Name" starts a section for the type Comfort.Name. Entry lines
                        // before any such line are rejected below.
                        if (line.StartsWith(">"))  // start of new map
                        {
                            map = new Dictionary<string,int>();
                            // Type.GetType with a namespace-qualified name only finds types in the
                            // calling assembly or mscorlib.
                            Type keypadType = Type.GetType("Comfort." + line.Substring(1));
                            if (keypadType == null)
                                throw new Exception(String.Format("Invalid entry in {0}: {1}", filename, line));
                            // Add throws if the same type gets a second section, so each keypad
                            // type may appear only once.
                            keypadMaps.Add(keypadType, map);
                        }
                        else
                        {
                            if (map == null)
                                throw new Exception(String.Format("Invalid entry in {0}: {1}", filename, line));

                            // Exactly one '=' per line is required; a second '=' makes the entry
                            // invalid.
                            string[] parts = line.Split(new char[] { '=' });
                            if (parts.Length != 2)
                                throw new Exception(String.Format("Invalid entry in {0}: {1}", filename, line));

                            // Keywords are stored lower case and trimmed, which makes later
                            // lookups case-insensitive.
                            string configurationName = parts[0].ToLower().Trim();
                            string address = parts[1].ToLower();
                            // Only the first comma-separated field of the address is used; any
                            // further fields are ignored.
                            string[] addrp = address.Split(new char[] { ',' });
                            int value;
                            // Handle values entered directly in hex
                            try
                            {
                                string s = addrp[0].Trim();
                                // The text was lowered above, so "0X1A" also counts as hex. "0x1A"
                                // and "26" both give 26.
                                if (s.StartsWith("0x"))
                                {
                                    value = Int32.Parse(s.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
                                }
                                else
                                {
                                    value = Int32.Parse(s);
                                }
                            }
                            catch
                            {
                                throw new Exception(String.Format("Invalid entry in {0}: {1}", filename, line));
                            }
                            // A keyword repeated within a section silently replaces the earlier
                            // value.
                            map[configurationName] = value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, including a missing file, is rethrown as a plain Exception that
                // names the file; the original exception type is not kept.
                throw new Exception(String.Format("Error reading {0}: {1}", filename, e.Message));

            }
        }

        /// <summary>
        /// Return the value corresponding to the keyword, or exception if not found
        /// </summary>
        /// <param name="keypadType">Specify the keypad type</param>
        /// <param name="keyword">The element to map for</param>
        /// <param name="reportMissing">Report a missing keyword, or return -1</param>
        /// <returns>The value, or -1 if asked not to report missing</returns>
        public int GetValue(Type keypadType, string keyword, bool reportMissing)
        {
            if (!keypadMaps.ContainsKey(keypadType))
                throw new Exception(String.Format("No entries in modulesIoMap for type {0}", keypadType));
            // Overwrites the shared map field as a side effect of the lookup.
            map = keypadMaps[keypadType];
            if (map.ContainsKey(keyword.ToLower()))
                return map[keyword.ToLower()];
            if (reportMissing)
                throw new Exception(String.Format("No entry in modulesIoMap for {0}", keyword));
            // Reached only when the caller asked not to report a missing keyword.
            return -1;
        }

        /// <summary>
        /// Overload of GetValue that assumes the keyword must exist in the table
        /// </summary>
        /// <param name="keypadType">Specify the keypad type</param>
        /// <param name="keyword">The element to map for</param>
        /// <returns>The address in the specified space</returns>
        public int GetValue(Type keypadType, string keyword)
        {
            return GetValue(keypadType, keyword, true);
        }

        /// <summary>
        /// Determine if a particular keyword is mapped for the specified keypad type
        /// </summary>
        /// <param name="keypadType"></param>
        /// <param name="keyword"></param>
        /// <returns>True if defined</returns>
        public bool Defined(Type keypadType, string keyword)
        {
            // An unknown keypad type throws here rather than returning false.
            if (!keypadMaps.ContainsKey(keypadType))
                throw new Exception(String.Format("No entries in modulesIoMap for type {0}", keypadType));
            
            return keypadMaps[keypadType].ContainsKey(keyword.ToLower());
        }
    }
}
