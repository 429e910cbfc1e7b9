/*
 * Models the X10 receive table: one X10Rx for each house letter and unit 1 to 16, plus an "All"
 * unit, each holding on and off response names. InitializeList builds every entry for the
 * housecode count given by Numx10house, or for house A alone when that value is undefined. Encode
 * and Decode move the two response numbers between an entry and the image at the slot GetAddress
 * computes, along with the shared housecode byte. The static ToCCL writes the whole list as one
 * X10Response line per housecode, while the instance ToCCL returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;

namespace Comfort 
{
	[Serializable]
	public class X10Rx : ConfigListItem 
	{
		/// <summary>
		/// A single letter from A to P. With one housecode, Decode overwrites it from the image.
		/// </summary>
		private string housecode;
		/// <summary>
		/// Holds "1" to "16" or "All". GetAddress parses it with int.Parse, so any other text
		/// throws FormatException there.
		/// </summary>
		private string unit;
		private string onResponseName;
		private string offResponseName;

		public X10Rx() {}

        [XmlIgnore, Browsable(false)]
        public override int Number
        {
            get { return number; }
            set
            {
                number = value;
            }
        }

        /// <summary>
        /// Read-only and built from housecode and unit, for example "A5" or "BAll".
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public override string Name
        {
            get
            {
                return housecode + unit.ToString();
            }
        }

        [SRCategory("X10RxProperties"), XmlAttribute]
		[SRDisplayName("Housecode")]
        [SRDescription("_Housecode")]
		[SortedProperty(1)]
		public string Housecode
        {
			get
            {
				return housecode;
			}
			set
            {
				// On a single-housecode panel, setting the housecode through any attached entry
				// relabels every entry in the list, so all entries share one housecode. With several
				// housecodes an attached entry's letter is its slot in the image and stays; only a
				// detached entry changes alone.
				if (parent == null)
					housecode = value;
				else if (!parent.IoMap.Defined("Numx10house") || parent.IoMap.GetValue("Numx10house") == 1)
                {
					foreach (X10Rx item in parent.X10Rxs)
						item.housecode = value;
				}
			}
		}

        [SRCategory("X10RxProperties"), XmlAttribute]
		[SRDisplayName("Unit")]
		[SRDescription("_X10Unit")]
		[SortedProperty(2), ReadOnly(true)]
        public string Unit
        {
			get
            {
				return unit;
			}
			set
            {
				unit = value;
			}
		}

        [SRCategory("X10RxProperties")]
        [SRDisplayName("OnResponse"), XmlAttribute]
        [SRDescription("_X10RxResponse")]
        [SortedProperty(3)]
        [Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
        [UITypeEditorTextBoxVisibility(false)]
        public string OnResponseName
        {
            get
            {
                if (onResponseName == null) return "NullResponse";
                else return onResponseName;
            }
            set
            {
                if (value == "NullResponse") onResponseName = null;
                else onResponseName = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool OnResponseNameSpecified
        {
            get
            {
                return (onResponseName != null);
            }
            set
            { }
        }

        [SRCategory("X10RxProperties"), XmlAttribute]
        [SRDisplayName("OffResponse")]
        [SRDescription("_X10RxResponse")]
        [SortedProperty(4)]
        [Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
        [UITypeEditorTextBoxVisibility(false)]
        public string OffResponseName
        {
            get
            {
                if (offResponseName == null) return "NullResponse";
                else return offResponseName;
            }
            set
            {
                if (value == "NullResponse") offResponseName = null;
                else offResponseName = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool OffResponseNameSpecified
        {
            get
            {
                return (offResponseName != null);
            }
            set
            { }
        }

        [XmlIgnore, Browsable(false)]
		public string Status
        {
			get
            {
				return status;
			}
			set
            {
				status = value;
			}
		}
		[NonSerialized]
        private string status = "Unknown";

        public override string ToCCL()
		{
			return "";
		}

		public static string ToCCL(Configuration configuration)
		{
			StringBuilder lines = new StringBuilder();
			// Starts empty so the first entry always opens a line. A new X10Response line begins
			// whenever the housecode changes, so each house's entries must sit together in the
			// list, as InitializeList places them.
			string currentHousecode = "";

			foreach (X10Rx x in configuration.X10Rxs)
			{
				if (x.housecode != currentHousecode)
				{
					if (currentHousecode.Length > 0) lines.AppendLine();
					currentHousecode = x.housecode;
					lines.Append(string.Format("X10Response={0}", currentHousecode));
				}
				if (x.OnResponseName != "NullResponse")
				{
					string unit;
					// Uses number rather than unit to pick the key. Below 16 gives, for example,
					// "On5"; otherwise it gives "AllLightsOn".
					if (x.number < 16) unit = string.Format("On{0}", x.unit.ToString());
					else unit = "AllLightsOn";
					lines.Append(string.Format(", {0}={1}", unit, x.onResponseName));
				}
				if (x.OffResponseName != "NullResponse")
				{
					string unit;
					if (x.number < 16) unit = string.Format("Off{0}", x.unit.ToString());
					else unit = "AllUnitsOff";
					lines.Append(string.Format(", {0}={1}", unit, x.offResponseName));
				}
            }

            // One trailing newline ends the last line. An empty list yields only that newline.
            lines.AppendLine();
            return lines.ToString();
        }

        public override void Encode()
        {
            // Without a Numx10house entry, the panel is treated as having one housecode.
            int numX10Houses = (parent.IoMap.Defined("Numx10house")) ? parent.IoMap.GetValue("Numx10house") : 1;
            // With 16 housecodes, the housecode byte is fixed rather than taken from this entry.
            // Otherwise, the entry's letter is written as its character code.
            if (numX10Houses == 16) parent.Image[parent.IoMap.GetValue("X10Housecode")] = 0x41;      // "A"
            else parent.Image[parent.IoMap.GetValue("X10Housecode")] = (byte)housecode[0];

            int ioAddr = GetAddress();
            ioAddr = parent.StoreResponseNumber(ioAddr, ConfigListItem.GetListItemNumber(parent.Responses, OnResponseName));
            parent.StoreResponseNumber(ioAddr, ConfigListItem.GetListItemNumber(parent.Responses, OffResponseName));
        }

        public override void Decode()
        {
            int numX10Houses = (parent.IoMap.Defined("Numx10house")) ? parent.IoMap.GetValue("Numx10house") : 1;

            // The housecode byte is read back only when there is one housecode. With several, each
            // entry keeps the letter InitializeList gave it. A byte outside 'A'–'P' falls back to
            // "A".
            if (numX10Houses == 1)
            {
                housecode = new string((char)parent.Image[parent.IoMap.GetValue("X10Housecode")], 1);
                if ((housecode[0] < 'A') || (housecode[0] > 'P')) housecode = "A";
            }

            int responseNumber;
            int ioAddr = GetAddress();
            ioAddr = parent.GetResponseNumber(ioAddr, out responseNumber);
            onResponseName = ConfigListItem.GetListItemName(parent.Responses, responseNumber);
            parent.GetResponseNumber(ioAddr, out responseNumber);
            offResponseName = ConfigListItem.GetListItemName(parent.Responses, responseNumber);
        }

        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            int numX10Houses = (parent.IoMap.Defined("Numx10house")) ? parent.IoMap.GetValue("Numx10house") : 1;
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("X10Housecode"), 1));
            // Each housecode needs 34 bytes at one-byte width, for 17 entries with an on and an
            // off byte each. This is doubled for two-byte responses and multiplied by the
            // housecode count, so 4 houses with two-byte responses reserve 272 bytes.
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("x10resp"), 34 * ((parent.TwoByteResponses) ? 2 : 1) * numX10Houses));
        }

        public override string GetIoData(string name)
        {
            StringBuilder data = new StringBuilder();

            // Refreshes the image from this entry before printing, which also rewrites the shared
            // housecode byte.
            Encode();
 
            int ioAddr = GetAddress();
            data.Append(string.Format("({0}) = ", ioAddr));
            data.Append(string.Format("{0}", parent.Image[ioAddr++]));      // On
            if (parent.TwoByteResponses) data.Append(string.Format(",{0}", parent.Image[ioAddr++]));
            data.Append(string.Format(",{0}", parent.Image[ioAddr++]));     // Off
            if (parent.TwoByteResponses) data.Append(string.Format(",{0}", parent.Image[ioAddr++]));

            return data.ToString();
        }

        private int GetAddress()
        {
            int numX10Houses = (parent.IoMap.Defined("Numx10house")) ? parent.IoMap.GetValue("Numx10house") : 1;
            // With one housecode, the letter is ignored and every entry sits in block 0. For
            // example, with several houses, housecode "C", unit "All" and two-byte responses, the
            // slot is (2 × 17 + 16) × 2 × 2 = 200 bytes past x10resp. With one house, unit "5" and
            // one-byte responses, it is 4 × 2 = 8.
            int house = (numX10Houses == 1) ? 0 : (housecode[0] - 'A');
            int unitOffset = (unit == "All") ? 16 : int.Parse(unit) - 1;     // 0 - 16 (0 : X-A1 ... 15 : X-A16, 16 : X-All)
            return parent.IoMap.GetValue("x10resp")
                + (house * 17 + unitOffset)
                * ((parent.TwoByteResponses) ? 2 : 1)       // Each response number is 2 bytes when two-byte responses are used
                * 2;                                        // Each X10 entry has one byte for on reponse and one byte for off response
        }

      

        public static X10Rx GetItem(X10Rx[] itemList, int number)
        {
            return (X10Rx)ConfigListItem.GetListItem(itemList, number);
        }

        public static string GetHeading()
        {
            return SR.GetString("X10ReceiveCodes");
        }
 
        public static void InitializeList(Configuration configuration)
        {
            List<X10Rx> itemList = new List<X10Rx>();

            int maxAscii;
            // Houses are counted upward from 'A' (65). A Numx10house of 3 builds A, B and C, with
            // 17 entries each, 51 in all.
            if (!configuration.IoMap.Defined("Numx10house")) maxAscii = 65;
            else maxAscii = (ushort)(configuration.IoMap.GetValue("Numx10house") + 65 - 1);
            for (char ascii = (char)65; ascii <= (char)(maxAscii); ascii++)
            {
                for (int unit = 1; unit <= 17; unit++)
                {
                    X10Rx item = new X10Rx();
                    // Assigns the field rather than the Housecode property, whose setter would
                    // relabel the whole list or ignore the value once parent is set.
                    item.housecode = new string((char)ascii, 1);
                    // Unit 17 becomes the "All" entry, which GetAddress maps to unitOffset 16.
                    item.unit = (unit < 17) ? unit.ToString() : "All";
                    item.parent = configuration;
                    itemList.Add(item);
                }
            }
            // Replaces any existing list, so response names set on earlier entries do not carry
            // over.
            configuration.X10Rxs = itemList.ToArray();
        }
    }
}
