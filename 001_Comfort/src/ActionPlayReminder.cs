using System;
using System.Collections.Generic;
using System.Data;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort
{
	/// <summary>
	/// A response step that plays a numbered reminder on a keypad, door station or UCM, encoded as
	/// action code, reminder number and destination ID.
	/// </summary>
	[Serializable]
	public class ActionPlayReminder : ResponseAction
    {
        #region Properties
        
        /// <summary>
        /// Shared by all instances and filled once by the first constructor call, so the names are
        /// in the language that was active at that time.
        /// </summary>
        public static System.Collections.Generic.Dictionary<int, string> DestinationNames = null;

        private string description = "";
        private byte reminderNumber = 1;
        private byte destinationId;

        [
        SRCategory("ReminderMessageOnKeypadDoorStationOrUCM"),
        SRDescription("_ActionDescription"),
        SRDisplayName("Description"),
        SortedProperty(100)
        ]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [
        PropertyFeel("list"),
        SortedProperty(1),
        SRDescription("_ReminderName"),
        SRCategory("ReminderMessageOnKeypadDoorStationOrUCM"),
        SRDisplayName("ReminderName")
        ]
        public string ReminderName
        {
            get { return ConfigListItem.GetListItemName(configuration.Reminders, reminderNumber); }
            set { reminderNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Reminders, value); }
        }

        [
        SortedProperty(2),
        SRDescription("_ReminderMessageOnKeypadDoorStationOrUCM"),
        SRCategory("ReminderMessageOnKeypadDoorStationOrUCM"),
        SRDisplayName("ReminderDestination")
        ]
        public string ReminderDestinationName
        {
            // Throws if the destination ID has no entry in the table, for example 64, which
            // Compile and Decode both let through.
            get { return DestinationNames[destinationId]; }
            set
            {
                // Look up the destination ID from the destination name
                foreach (int id in DestinationNames.Keys)
                {
                    if (DestinationNames[id] == value)
                    {
                        destinationId = (byte)id;
                        break;
                    }
                }
            }
        }

        #endregion

        #region Methods

        // Constructor initialises a dictionary of descriptive strings keyed off destination ID
        public ActionPlayReminder()
        {
            // Destination IDs used: 0 all keypads and door stations, 1 to 8 keypads, 17 to 24
            // UCMs, 48 all door stations, 49 to 51 door stations.
            if (DestinationNames == null)
            {
                DestinationNames = new Dictionary<int, string>();
                DestinationNames.Add(0, SR.GetString("AllKeypads_DoorStations"));
                DestinationNames.Add(48, SR.GetString("AllDoorStations"));
                for (int i = 1; i <= 3; i++)
                {
                    // Returns "Door Station 1" for example
                    DestinationNames.Add(i + 48, String.Format("{0} {1}", SR.GetString("DoorStation"), i));
                }
                for (int i = 1; i <= 8; i++)
                {
                    // Returns "Keypad 1" for example
                    DestinationNames.Add(i, String.Format("{0} {1}", SR.GetString("Keypad"), i));
                }
                for (int i = 1; i <= 8; i++)
                {
                    // Returns "UCM 1" for example
                    DestinationNames.Add(i+16, String.Format("{0} {1}", SR.GetString("UCM"), i));
                }            
            }
        }

		// Return the category used in the property grid for the different action description properties
		// This description can be found in the resource files SR.*.resx 
		// and used for displaying help text at the bottom of the SmartPropertyGrid
		public override string GetDescriptionId()
        {
            return "ReminderMessageOnKeypadDoorStationOrUCM";
        }

		// Creates an instance of this action based on the source text parameter(s), which will have already been parsed
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionPlayReminder action = new ActionPlayReminder();
            action.configuration = configuration;

            int number;
			// The upper limit comes from the panel's I/O map, so the same script can be accepted
			// for one panel and refused for another.
			if (!int.TryParse(parameters[0], out number) || number < 1 || number > configuration.IoMap.GetValue("numReminders"))
				throw new Exception(String.Format("Invalid reminder number: {0}", line));
			action.reminderNumber = (byte)number;
			
            // The keyword "id" and the keyword "keypad" are treated the same; both introduce the
            // destination ID.
            if (parameters[1].ToLower() != "id" && parameters[1].ToLower() != "keypad")
				throw new Exception(String.Format("Invalid syntax: {0}", line));
			
            // Ensure destination ID is valid (0, 48, 49, 50 or 51 for doorstations, and 1 to 8 inclusive for keypads or UCMs)
			if (!int.TryParse(parameters[2], out number) || number > 64 || ((number > 8 && number < 17) || (number > 24 && number < 48) || (number > 51 && number < 64)))
				throw new Exception(String.Format("Invalid id number: {0}", line));
			action.destinationId = (byte)number;
			
            return action;
		}

		// Returns an array of bytes for this action, for downloading to the alarm
		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			codes[1] = reminderNumber;
			codes[2] = destinationId;
			return codes;
		}

		private static string template = "Reminder {0} On {1} {2}";

		// Returns a string representation of this action, used for uploading and viewing in the UI
		public override string ToSource()
		{
            // Always writes the "Keypad" keyword with the raw ID, e.g. "Reminder 3 On Keypad 49"
            // for door station 1, which Compile still accepts.
            return String.Format(template, reminderNumber.ToString(), "Keypad", destinationId.ToString()) + DescriptionSuffix;
		}

		public static byte ActionCode = 0x85;					// Instruction number

		// Creates an instance of this action based on the bytes provided, which will have been uploaded from an alarm
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
            ActionPlayReminder action = new ActionPlayReminder();
            action.configuration = configuration;
            action.reminderNumber = codes[index + 1];
			action.destinationId = codes[index + 2];
			index += 3;

			// Ensure destination ID is valid (0, 48, 49, 50 or 51 for doorstations, and 1 to 8 inclusive for keypads or UCMs)
			if (!(action.destinationId <= 64) || ((action.destinationId > 8 && action.destinationId < 17) || (action.destinationId > 24 && action.destinationId < 48) || (action.destinationId > 51 && action.destinationId < 64)))
				throw new Exception(String.Format("Invalid id number: {0}", action.destinationId));
			
			return action;
		}

        #endregion
	}
}
