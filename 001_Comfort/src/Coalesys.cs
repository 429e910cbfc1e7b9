/*
 * Gathers chosen responses from a configuration, plus every item they reference by name, into one
 * ResponseCollection and writes it to an XML file; it also sorts, merges and measures lists of
 * integer ranges. Export looks up each named response, then AddResponseReferences walks that
 * response's reference strings, adding each referenced item to the matching list and recursing
 * into referenced responses. A missing name throws before anything is written, because
 * serialization is the last step. IoMapRange.Consolidate sorts ranges by Start, drops empty ones
 * and merges overlapping or touching ones in place, so GetTotalLength then counts each position
 * once.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Xml.Serialization;

using System.Windows.Forms.Design;
namespace Comfort
{
    /// <summary>
    /// The ResponseCollection class serializes a group of response objects together with all their message dependencies. 
    /// This makes it possible to transfer a response between configurations, for instance through Email.
    /// </summary>
    [Serializable()]
    public class ResponseCollection
    {
        /// <summary>
        /// Serialize the response names with all dependencies
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="responseNames"></param>
        /// <param name="filename"></param>
        public static void Export(Configuration configuration, string[] responseNames, string filename)
        {
            ResponseCollection responseCollection = new ResponseCollection();
            foreach (string responseName in responseNames)
            {
                Response response = (Response)ConfigListItem.GetListItem(configuration.Responses, responseName);
                if (response == null)
                    throw new Exception("Export response name not in configuration");
                // The Contains check keeps a response listed once when its name appears twice in
                // responseNames or it was already pulled in as another response's reference.
                if (!responseCollection.Responses.Contains(response))
                    responseCollection.Responses.Add(response);

                // This runs even when the response was already present, so its references are
                // walked again; the Contains checks in AddResponseReferences keep that from adding
                // duplicates.
                AddResponseReferences(configuration, response, responseCollection);
            }
            // Runs only after every lookup succeeded, so a failed lookup leaves no partial file.
            Util.XmlSerialize<ResponseCollection>(responseCollection, filename);
        }

        /// <summary>
        /// Each reference is "ClassName|Name", for example "Zone|Hall", which is looked up in
        /// configuration.Zones under the name "Hall" and added to responseCollection.Zones.
        /// </summary>
        private static void AddResponseReferences(Configuration configuration, Response response, ResponseCollection responseCollection)
        {
            string[] references = response.GetReferences();
            foreach (string reference in references)
            {
                // A reference with no '|' gives a one-element array, and reading items[1] then
                // throws IndexOutOfRangeException.
                string[] items = reference.Split('|');
                string classname = items[0];
                string name = items[1];

                // A class name not matched by any case is ignored, so that reference is left out
                // of the export.
                switch (classname)
                {
                    case "Response":
                        Response r = (Response)ConfigListItem.GetListItem(configuration.Responses, name);
                        if (r == null)
                            throw new Exception("Export referenced response name not in configuration");
                        if (!responseCollection.Responses.Contains(r))
                        {
                            responseCollection.Responses.Add(r);
                            // Recursion happens only when the response was newly added, which ends
                            // reference cycles: if A refers to B and B refers back to A, A is
                            // already collected and is not walked again.
                            AddResponseReferences(configuration, r, responseCollection);
                        }
                        break;
                    // Unlike responses, these item kinds are not searched for further references.
                    case "Zone":
                        Zone z = (Zone)ConfigListItem.GetListItem(configuration.Zones, name);
                        if (z == null)
                            throw new Exception("Export referenced zone name not in configuration");
                        if (!responseCollection.Zones.Contains(z))
                            responseCollection.Zones.Add(z);
                        break;
                    case "AlarmType":
                        AlarmType a = (AlarmType)ConfigListItem.GetListItem(configuration.AlarmTypes, name);
                        if (a == null)
                            throw new Exception("Export referenced alarm type name not in configuration");
                        if (!responseCollection.AlarmTypes.Contains(a))
                            responseCollection.AlarmTypes.Add(a);
                            break;
                    case "SirenType":
                        SirenType s = (SirenType)ConfigListItem.GetListItem(configuration.SirenTypes, name);
                        if (s == null)
                            throw new Exception("Export referenced siren type name not in configuration");
                        if (!responseCollection.SirenTypes.Contains(s))
                            responseCollection.SirenTypes.Add(s);
                        break;
                    case "Counter":
                        Counter c = (Counter)ConfigListItem.GetListItem(configuration.Counters, name);
                        if (c == null)
                            throw new Exception("Export referenced counter name not in configuration");
                        if (!responseCollection.Counters.Contains(c))
                            responseCollection.Counters.Add(c);
                        break;
                    case "SensorResponse":
                        SensorResponse sn = (SensorResponse)ConfigListItem.GetListItem(configuration.SensorResponses, name);
                        if (sn == null)
                            throw new Exception("Export referenced sensor name not in configuration");
                        if (!responseCollection.Sensors.Contains(sn))
                            responseCollection.Sensors.Add(sn);
                        break;
                    case "Flag":
                        Flag fl = (Flag)ConfigListItem.GetListItem(configuration.Flags, name);
                        if (fl == null)
                            throw new Exception("Export referenced flag name not in configuration");
                        if (!responseCollection.Flags.Contains(fl))
                            responseCollection.Flags.Add(fl);
                        break;
                    case "Output":
                        Output o = (Output)ConfigListItem.GetListItem(configuration.Outputs, name);
                        if (o == null)
                            throw new Exception("Export referenced output name not in configuration");
                        if (!responseCollection.Outputs.Contains(o))
                            responseCollection.Outputs.Add(o);
                        break;
                    case "Timer":
                        Timer t = (Timer)ConfigListItem.GetListItem(configuration.Timers, name);
                        if (t == null)
                            throw new Exception("Export referenced timer name not in configuration");
                        if (!responseCollection.Timers.Contains(t))
                            responseCollection.Timers.Add(t);
                        break;
                    case "IrTx":
                        IrTx ir = (IrTx)ConfigListItem.GetListItem(configuration.IrTxs, name);
                        if (ir == null)
                            throw new Exception("Export referenced irTx name not in configuration");
                        if (!responseCollection.IrTxs.Contains(ir))
                            responseCollection.IrTxs.Add(ir);
                        break;
                }
            }
        }

        /// <summary>
        /// These public lists are the fields written by the XML serializer; Export fills them.
        /// </summary>
        public List<Response> Responses = new List<Response>();
        public List<AlarmType> AlarmTypes = new List<AlarmType>();
        public List<SirenType> SirenTypes = new List<SirenType>();
        public List<Zone> Zones = new List<Zone>();
        public List<IrTx> IrTxs = new List<IrTx>();
        public List<Counter> Counters = new List<Counter>();
        public List<SensorResponse> Sensors = new List<SensorResponse>();
        public List<Flag> Flags = new List<Flag>();
        public List<Output> Outputs = new List<Output>();
        public List<Timer> Timers = new List<Timer>();
    }


    [Serializable()]
    public class IoMapRange : IComparable<IoMapRange>
    {
        /// <summary>
        /// First position covered; a Start of -1 marks an empty range that Consolidate removes.
        /// </summary>
        public int Start;
        /// <summary>
        /// Number of positions covered; 0 marks an empty range.
        /// </summary>
        public int Length;

        public IoMapRange(int start, int length)
        {
            Start = start;
            Length = length;
        }

        public int CompareTo(IoMapRange other)
        {
            // Orders by Start alone, which is the order that List.Sort in Consolidate uses.
            return this.Start.CompareTo(other.Start);
        }

        public int End()
        {
            // Last covered position, inclusive; Start 10 with Length 4 gives 13.
            return Start + Length - 1;
        }

        /// <summary>
        /// Remove empty entries and consolidate duplicate/contiguous entries in list of IoMapRanges.
        /// </summary>
        /// <param name="rangeList"></param>
        public static void Consolidate(List<IoMapRange> rangeList)
        {
            // Sorting first is required, because the merge loop compares each range only with the
            // last kept one.
            rangeList.Sort();

            // remove empty entries
            int prev = 0;
            while (prev < rangeList.Count)
            {
                // Removing at prev without advancing it keeps the next element, which moves into
                // this slot, from being skipped.
                if (rangeList[prev].Start == -1 || rangeList[prev].Length == 0)
                    rangeList.RemoveAt(prev);
                else
                    prev++;
            }

            // consolidate duplicate/contiguous entries
            prev = 0;
            int curr = 1;
            while (curr < rangeList.Count)
            {
                // True when curr overlaps prev or starts right after it; Start 0 Length 4 ends at
                // 3, so a range starting at 4 qualifies, while one starting at 5 stays separate.
                if (rangeList[curr].Start <= rangeList[prev].End() + 1)
                {
                    // Lengthens prev only when curr reaches further; for 0..3 and 4..5 the Length
                    // becomes 5 - 0 + 1 = 6, while a range lying wholly inside prev leaves it
                    // unchanged. The range objects are changed in place, so anyone else holding
                    // prev sees the new Length.
                    if (rangeList[curr].End() > rangeList[prev].End())
                        rangeList[prev].Length = rangeList[curr].End() - rangeList[prev].Start + 1;
                    rangeList.RemoveAt(curr);
                }
                else
                {
                    // Advances only when no merge occurred; after RemoveAt, curr already points at
                    // the next range.
                    prev = curr;
                    curr++;
                }
            }
        }

        /// <summary>
        /// Sums Length over the list; ranges 0..3 and 2..5 give 8 before Consolidate but 6 after
        /// it, so call Consolidate first if overlaps must count once.
        /// </summary>
        public static int GetTotalLength(List<IoMapRange> rangeList)
        {
            int result = 0;
            foreach (IoMapRange r in rangeList)
            {
                result += r.Length;
            }
            return result;
        }
    }
}
