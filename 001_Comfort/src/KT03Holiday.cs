/*
 * Writes the configuration's holiday dates into a KT03 memory image. The work is done by the
 * static Encode, which finds the holiday table address in the module IO map, records the byte
 * range it fills, and stores each date as two converted bytes. The instance overrides do nothing,
 * return an empty string, or throw, because this item is not handled one at a time.
 */
using System;
using System.Collections.Generic;

namespace Comfort
{
    [Serializable]
    public class KT03Holiday : ConfigListItem
    {
        public override string ToCCL()
        {
            throw new Exception("Invalid call");
        }

        public override void Encode()
        {
        }

        /// <summary>
        /// Requires kt03.Parent to supply both the IO map and the Holidays array. The range is
        /// added before any byte is written, so rangeList describes the whole table even when it is
        /// empty.
        /// </summary>
        public static void Encode(KT03 kt03, List<IoMapRange> rangeList)
        {
            ModulesIoMap ioMap = kt03.Parent.modulesIoMap;

            // holiday dates
            int address = ioMap.GetValue(typeof(KT03), "HolidaysTable");
            // Each holiday takes two bytes. With three holidays and a table address A, the range
            // is (A, 6), and bytes A to A+5 receive month, day, month, day, month, day.
            rangeList.Add(new IoMapRange(address, 2 * kt03.Parent.Holidays.Length));

            for (int i = 0; i < kt03.Parent.Holidays.Length; i++)
            {
                Holiday holiday = kt03.Parent.Holidays[i];
                // Month is written before day. Both values pass through Util.ToBCD, and address
                // advances once after each byte.
                kt03.Image[address++] = Util.ToBCD(holiday.Month);
                kt03.Image[address++] = Util.ToBCD(holiday.Day);
            }
        }

        public override void Decode()
        {
        }

        public static void Decode(KT03 kt03)
        {
        }

        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            throw new Exception("This should not be called");
        }

        public override string GetIoData(string name)
        {
            return "";
        }

    }
}
