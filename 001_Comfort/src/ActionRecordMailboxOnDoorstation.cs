using System;

using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort
{
	/// <summary>
	/// A response step that records a door-station mailbox after a delay, encoded as action code,
	/// mailbox number from 1 to 8 and seconds from 0 to 254.
	/// </summary>
	[Serializable]
	public class ActionRecordMailboxOnDoorstation : ResponseAction
    {
        #region Properties

        private string description = "";
        private byte mailboxNumber = 1;
        private byte duration;

        [
        SortedProperty(100),
        SRCategory("RecordMessageOnDoorStation"),
        SRDescription("_ActionDescription"),
        SRDisplayName("Description")
        ]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [
        PropertyFeel("editupdown"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)8),
        SortedProperty(1),
        SRDescription("_RecordMessageOnDoorStation"),
        SRCategory("RecordMessageOnDoorStation"),
        SRDisplayName("MailboxNumber")
        ]
        public byte MailboxNumber
        {
            get { return mailboxNumber; }
            set { mailboxNumber = value; }
        }

        [
        PropertyFeel("editupdown"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)254),
        SortedProperty(1),
        SRDescription("_RecordMessageOnDoorStation"),
        SRCategory("RecordMessageOnDoorStation"),
        SRDisplayName("Duration")
        ]
        public byte Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        #endregion

        #region Methods

        public ActionRecordMailboxOnDoorstation()
		{}

		// Return the category used in the property grid for the different action description properties
		// This description can be found in the resource files SR.*.resx 
		// and used for displaying help text at the bottom of the SmartPropertyGrid
		public override string GetDescriptionId()
        {
            return "RecordMessageOnDoorStation";
        }

		// Creates an instance of this action based on the source text parameter(s), which will have already been parsed
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{           
			ActionRecordMailboxOnDoorstation action = new ActionRecordMailboxOnDoorstation();
            action.configuration = configuration;

            int number;
			// The mailbox range 1 to 8 matches the property grid validator and the check in
			// Decode.
			if (!int.TryParse(parameters[0], out number) || number < 1 || number > 8)
				throw new Exception(String.Format("Invalid mailbox number: {0}", line));
			action.mailboxNumber = (byte)number;

			if (!int.TryParse(parameters[1], out number) || number < 0 || number > 254)
				throw new Exception(String.Format("Invalid elapsed time: {0}", line));
			action.duration = (byte)number;
			
            return action;
		}

		// Returns an array of bytes for this action, for downloading to the alarm
		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			codes[1] = mailboxNumber;
			codes[2] = duration;
			return codes;
		}

		/// <summary>
		/// Written as e.g. "Record Mailbox 2 After 30 Seconds".
		/// </summary>
		private static string template = "Record Mailbox {0} After {1} Seconds";

		// Returns a string representation of this action, used for uploading and viewing in the UI
		public override string ToSource()
		{
            return String.Format(template, mailboxNumber.ToString(), duration.ToString()) + DescriptionSuffix;
		}

		public static byte ActionCode = 0x87;					// Instruction number

		/// <summary>
		/// Reads three bytes starting at index and advances index before validating, so an
		/// exception leaves index already moved.
		/// </summary>
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
            ActionRecordMailboxOnDoorstation action = new ActionRecordMailboxOnDoorstation();
            action.configuration = configuration;
            action.mailboxNumber = codes[index+1];
			action.duration = codes[index+2];
			index += 3;

            // Ensure the mailbox number is between 1 and 8
            if (action.mailboxNumber < 1 || action.mailboxNumber > 8)
				throw new Exception(String.Format("Invalid mailbox number: {0}", action.mailboxNumber));
			
			// Ensure the duration is no more than 254 seconds
			if (action.duration > 254)
				throw new Exception(String.Format("Invalid elapsed time: {0}", action.duration));

			return action;
		}

        #endregion
	}
}
