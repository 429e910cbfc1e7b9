/*
 * Represents a response action that opens a door at a door station or UCM for a given duration,
 * converting between source text, a four-byte code and property-grid fields. Destination ids 1 to
 * 3 name door stations and 17 to 24 name UCMs. Encode shifts station ids into the range 0x31 to
 * 0x33, and Decode maps both ranges back. A static table, filled by the first constructor call,
 * supplies the display names the grid shows for each id.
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
	public class ActionOpenDoor : ResponseAction
	{
		public static byte ActionCode = 0xc8;

		private static string template = "Open Door {0} {1} {2}";

		private string description = "";

		private byte destinationId = 0x01;

		/// <summary>
		/// Shared by all instances: keys are destination ids and values are localized display
		/// names; it stays null until the first instance is constructed.
		/// </summary>
		public static Dictionary<int, string> DestinationNames = null;

		private byte doorNumber;

		private byte duration;

		/// <summary>
		/// Optional action description.
		/// </summary>
		[SRDisplayName("Description")]
		[SRCategory("OpenDoor")]
		[SRDescription("_ActionDescription")]
		[SortedProperty(100)]
		public override string Description { get { return description; } set { description = value; } }

		[SortedProperty(1)]
		[SRDisplayName("DoorStationOrUcm")]
		[SRCategory("OpenDoor")]
		[SRDescription("_OpenDoor")]
		public string OpenDoorDestinationName
		{
			get
			{
				// Indexes by destinationId, so the id must be one of the table's keys.
				return DestinationNames[destinationId];
			}
			set
			{
				// Stores the key of the first entry whose name matches; a name with no match
				// leaves the id unchanged.
				foreach (int key in DestinationNames.Keys)
				{
					if (DestinationNames[key] == value)
					{
						destinationId = (byte)key;
						break;
					}
				}
			}
		}

		[SortedProperty(2)]
		[SRDisplayName("DoorNumber")]
		[SRCategory("OpenDoor")]
		[SRDescription("_OpenDoor")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)2)]
		[PropertyFeel("editupdown")]
		public byte DoorNumber { get { return doorNumber; } set { doorNumber = value; } }

		[SortedProperty(3)]
		[SRDisplayName("Duration")]
		[SRCategory("OpenDoor")]
		[SRDescription("_OpenDoor")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255)]
		[PropertyFeel("editupdown")]
		public byte Duration { get { return duration; } set { duration = value; } }

		/// <summary>
		/// Used for ConfigurationEditor to select a Help topic based on selection in PropertyGrid in SmarPropertyGrid.
		/// </summary>
		public override string GetDescriptionId()
		{
			return "OpenDoor";
		}

		public ActionOpenDoor()
		{
			// Filled once, with ids 1 to 3 for door stations and 17 to 24 for UCMs numbered 1 to
			// 8; the localized strings are read at that first call.
			if (DestinationNames == null)
			{
				DestinationNames = new Dictionary<int, string>();
				for (int i = 1; i <= 3; i++)
				{
					DestinationNames.Add(i, String.Format("{0} {1}", SR.GetString("DoorStation"), i));
				}
				for (int i = 1; i <= 8; i++)
				{
					DestinationNames.Add(i + 16, String.Format("{0} {1}", SR.GetString("UCM"), i));
				}
			}
		}

		/// <summary>
		/// Compile to an ActionOpenDoor from a line of text.
		/// </summary>
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionOpenDoor action = new ActionOpenDoor();
			action.configuration = configuration;
			int i;

			if (!Int32.TryParse(parameters[0], out i)) throw new Exception(String.Format("Invalid DoorStation Id: {0}", line));
			// Accepts only 1 to 3 or 17 to 24, the same ids that DestinationNames holds.
			if ((i < 1) || ((i > 3) && (i < 17)) || (i > 24)) throw new Exception(String.Format("Invalid DoorStation Id: {0}", line));
			action.destinationId = (byte)i;

			if (!Int32.TryParse(parameters[1], out i) || (i < 0x01) || (i > 0x02)) throw new Exception(String.Format("Invalid door number: {0}", line));
			action.doorNumber = (byte)i;

			if (!Int32.TryParse(parameters[2], out i)) throw new Exception(String.Format("Invalid duration: {0}", line));
			action.duration = (byte)i;

			return action;
		}

		/// <summary>
		/// Encode to codes for firmware.
		/// </summary>
		public override byte[] Encode()
		{
			// Station ids get 0x30 added, e.g. station 2 is sent as 0x32, while UCM ids 17 to 24
			// go out unchanged as 0x11 to 0x18.
			byte destinationCode = destinationId;
			if (destinationCode < 17) destinationCode += 0x30;

			byte[] codes = new byte[4];
			codes[0] = ActionCode;
			codes[1] = destinationCode;
			codes[2] = doorNumber;
			codes[3] = duration;

			return codes;
		}

		/// <summary>
		/// Generate readable configuration source code.
		/// </summary>
		public override string ToSource()
		{
			// Writes the numeric id, not the display name, in the form Compile parses.
			return String.Format(template, destinationId, doorNumber, duration) + DescriptionSuffix;
		}

		/// <summary>
		/// Decode an ActionOpenDoor in codes starting at index. Advances index past the decoded codes.
		/// </summary>
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			// Needs all four bytes; otherwise the remainder is reported through an ActionComment
			// and index moves to the end.
			if (index + 4 > codes.Length)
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

			ActionOpenDoor action = new ActionOpenDoor();
			action.configuration = configuration;

			// Reverses Encode: 0x31 to 0x33 become stations 1 to 3, 0x11 to 0x18 stay as ids 17 to
			// 24, and any other byte throws.
			if ((codes[index + 1] > 0x30) && (codes[index + 1] <= 0x33)) action.destinationId = (byte)(codes[index + 1] - 0x30);
			else if ((codes[index + 1] > 0x10) && (codes[index + 1] <= 0x18)) action.destinationId = (byte)(codes[index + 1]);
			else throw new Exception(String.Format("Invalid DoorStation Id: {0}", codes[index + 1]));
			
			if ((codes[index + 2] < 0x01) || (codes[index + 2] > 0x02)) throw new Exception(String.Format("Invalid door number: {0}", codes[index + 2]));
			action.doorNumber = codes[index + 2];

			action.duration = codes[index + 3];
			// Advances past the code, destination, door and duration bytes.
			index += 4;

			return action;
		}
	}
}
