/*
 * Wraps action byte codes for a stream in which 0xFF ends a command. ReplaceFFAndTerminate
 * rewrites a code list in place so that no raw 0xFF remains and the list ends in 0x0F 0xFE.
 * Unescape reads one such command back from an offset. Encoders such as ActionZwave.Encode call
 * the first as their last step and decoders call the second first, so the two rules must stay
 * matched.
 */
using System;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using System.Collections.Generic;

namespace Comfort
{
    /// <summary>
    /// A collection of various helper functions for Actions.
    /// </summary>
    public class ActionUtil
    {
        /// <summary>
        /// Since 0xFF is the terminate character, it is masked in the command strings,
        /// 0x0F is escaped and the command is terminated with 0x0F 0xFE.
        /// </summary>
        /// <param name="codes"></param>
        public static void ReplaceFFAndTerminate(List<byte> codes)
        {
            // i is advanced by hand because inserts and removals shift later elements; each branch
            // moves i past every byte it wrote or checked.
            for (int i = 0; i < codes.Count; )
            {
                byte code = codes[i];
                if (code == (byte)0x0F)
                {
                    ++i;
                    // A following 0x0F, 0xFD or 0xFE is left alone only when it is not the last
                    // byte. Otherwise a second 0x0F is inserted, so [0x0F, 0x01] becomes [0x0F,
                    // 0x0F, 0x01], and i then steps past both bytes.
                    if (i < codes.Count-1 && ((codes[i] == (byte)0x0F) || (codes[i] == (byte)0xFD) || (codes[i] == (byte)0xFE)))
                    {
                        // don't escape 0x0F or 0xFD/254 after 0x0f
                    }
                    else
                        codes.Insert(i, (byte)0xF);

                    ++i;
                    continue;
                }

                if (code == (byte)0xFF)
                {
                    // For example, [0xC5, 0xFF] becomes [0xC5, 0x0F, 0xFD], with i left just past
                    // 0xFD.
                    codes.RemoveAt(i);
                    codes.Insert(i++, (byte)0x0F);
                    codes.Insert(i++, (byte)0xFD);
                    continue;
                }
                ++i;
            }

            // The terminator is added only if the list doesn't already end in 0x0F 0xFE; an empty
            // list becomes [0x0F, 0xFE].
            if (codes.Count < 2 || (codes[codes.Count - 2] != (byte)0x0F || codes[codes.Count - 1] != (byte)0xFE))
            {
                codes.Add((byte)0x0F);
                codes.Add((byte)0xFE);
            }
        }

        /// <summary>
        /// This does the opposite of ReplaceFFAndTerminate
        /// </summary>
        public static byte[] Unescape(byte[] actionCodes, int index, ref int newIndex)
        {
            List<byte> results = new List<byte>();
            // On return newIndex is just past the terminator (0x0F 0xFE or a raw 0xFF), or at the
            // array end if none was found.
            newIndex = index;
            while (newIndex < actionCodes.Length)
            {
                if (actionCodes[newIndex] == (byte)0xFF)
                {
                    newIndex++;
                    break;
                }

                // 0x0F 0x0F gives 0x0F and 0x0F 0xFD gives 0xFF. A 0x0F before any other byte, or
                // as the last byte, is kept as it is.
                if (actionCodes[newIndex] == (byte)0x0F)
                {
                    if (newIndex < actionCodes.Length - 1)
                    {
                        if (actionCodes[newIndex + 1] == (byte)0x0F)
                        {
                            results.Add(0x0F);
                            newIndex += 2;
                            continue;
                        }
                        else if (actionCodes[newIndex + 1] == (byte)0xFD)
                        {
                            results.Add(0xFF);
                            newIndex += 2;
                            continue;
                        }
                        else if (actionCodes[newIndex + 1] == (byte)0xFE)
                        {
                            newIndex += 2;
                            break;
                        }
                    }
                    results.Add(0x0F);
                    ++newIndex;
                    continue;
                }
                else
                {
                    results.Add(actionCodes[newIndex++]);
                    continue;
                }
            }
            return results.ToArray();
        }
    }
}
