using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace Comfort
{
    /// <summary>
    /// String resources used in this assembly.
    /// </summary>
    public sealed class SR
    {
        /// <summary>
        /// Holds one loader per resource name, created on first request; read outside the lock,
        /// so it is a concurrent dictionary.
        /// </summary>
        static ConcurrentDictionary<string, SR> _loaders = new ConcurrentDictionary<string, SR>();
        static object _lock = new Object();

        #region Text elements, like messages

        // double checked locking to reduce locking
        private static SR GetLoader(string resourceName)
        {
            if (!_loaders.ContainsKey(resourceName))
            {
                lock (_lock)
                {
                    if (!_loaders.ContainsKey(resourceName))
                        _loaders[resourceName] = new SR(resourceName);
                }
            }
            return _loaders[resourceName];
        }

        ResourceManager _rm;
        SR(string resourceName)
        {
            // Resources are looked up in the assembly that contains SR.
            _rm = new ResourceManager(resourceName, GetType().Assembly);
        }

        ResourceManager Resources
        {
            get { return _rm; }
        }


        #region GetStrings
        public static string GetString(string name)
        {
            return GetString(null, name);
        }
        /// <summary>
        /// Version that splits lines exceeding a maximum number of characters
        /// </summary>
        public static string GetString(string name, int maxCharactersInLine)
        {
            // A null culture lets the ResourceManager use the current UI culture.
            string allText = GetString(null, name);
            string[] lines = allText.Split('\n');
            StringBuilder sb = new StringBuilder();
            // for loop to split the text at newlines given in the resource
            for (int i = 0; i < lines.Length; i++)
            {
                // Trim also drops the '\r' left behind when CRLF text is split on '\n'.
                string current = lines[i].Trim();
                // if the text is short enough
                if (current.Length <= maxCharactersInLine)
                    // add the text
                    sb.AppendLine(current);
                else
                {
                    // Words are packed greedily. For example, with a width of 10, "alpha beta
                    // gamma" becomes "alpha beta" and "gamma". A single word longer than the width
                    // is never broken.
                    StringBuilder sbLine = new StringBuilder();
                    // for loop to split the line into words
                    foreach (string s in current.Split(' '))
                    {
                        // if appending the string (with 1 space) doesn't exceed the max length
                        if (sbLine.Length + 1 + s.Length <= maxCharactersInLine)
                        {
                            // starting a new line ? omit the space
                            if (sbLine.Length > 0)
                                sbLine.Append(" ");
                            // append the next string
                            sbLine.Append(s);
                        }
                        else
                        {
                            // the max length would get exceeded - start a new line
                            sb.AppendLine(sbLine.ToString());
                            // and start the new line with the string that wouldn't fit
                            sbLine.Length = 0;
                            // if starting a new line, don't add the space
                            if (sbLine.Length > 0)
                                sbLine.Append(" ");
                            // append the next string
                            sbLine.Append(s);
                        }
                    } // end foreach word
                    // if the string contained any text at all
                    if (sbLine.Length > 0)
                        // add the text
                        sb.AppendLine(sbLine.ToString());
                } // end else (if the original line was too long)
            } // end for each line
            // An empty char array makes TrimEnd strip trailing whitespace, which removes the final
            // line break left by AppendLine.
            return sb.ToString().TrimEnd(new char[] { });
        } // end GetString

        /// <summary>
        /// returns the requested string using the resource manager
        /// </summary>
        public static string GetString(CultureInfo culture, string name)
        {

            // By naming convention, a name starting with "_" is looked up in the help text
            // resources and any other name in the general text resources.
            SR loader;
            // to split into generic names and helptext names, use naming convention:
            // text starting with "_" starts helptext; short form: _nicknameHelp
            if (name.StartsWith("_"))
                loader = GetLoader("Comfort.HelpText");
            else 
                loader = GetLoader("Comfort.Text");
            string s = null;
            if (null != loader)
                s = loader.Resources.GetString(name, culture);
            // When a name has no resource, the name itself is shown and still passes through the
            // replacements.
            if (s == null)
                // no resources available - use the name itself
                s = name;

            return CustomReplace(s);
        }
        #endregion
        #endregion

        #region Replacements like VariationID, VariationIDs
        static string[] replacements = null;

        public static string CustomReplace(string text)
        {
            // Replacements are read once, on first use, and kept for the process lifetime. The
            // entries are separated by ';' and each has the form "old>new".
            if (replacements == null)
            {
                string textPairs = Custom.CustomResources.ResourceManager.GetString("SRReplacements");
                if (textPairs != null)
                    replacements = textPairs.Split(new char[] { ';' });
                else
                    replacements = new string[0];
            }
            string result = text;
            // Pairs are applied in their listed order, so a later pair also sees text produced by
            // an earlier one.
            foreach (string pair in replacements)
            {
                string[] parts = pair.Split(new char[] { '>' });
                // An entry without '>' is skipped, and anything after a second '>' is ignored.
                if (parts.Length < 2)
                    continue;
                result = result.Replace(parts[0], parts[1]);
            }
            return result;
        }
        #endregion
    }
}
