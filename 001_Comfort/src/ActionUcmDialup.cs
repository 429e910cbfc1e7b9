using System;

using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort
{
	/// <summary>
	/// A response step that tells a UCM to hang up or dial out, encoded as action code, operation
	/// and UCM number plus 16.
	/// </summary>
	[Serializable]
	public class ActionUcmDialup : ResponseAction
    {
        #region Properties

        private string description = "";
        private byte ucmNumber = 1;
        private UcmOperation operation;
        /// <summary>
        /// The values are sent to the panel as the operation byte and checked with Enum.IsDefined
        /// in Decode.
        /// </summary>
        public enum UcmOperation
        {
            Hangup = 0,
            DialOut = 1,
            DialOutWhenFree = 2
        }

        [
        SRDescription("_ActionDescription"),
        SRDisplayName("Description"),
        SRCategory("UCMDialUpCommand"),
        SortedProperty(100)
        ]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [
        SortedProperty(1),
        SRDescription("_UcmName"),
        SRCategory("UCMDialUpCommand"),
        SRDisplayName("UcmName"),
        PropertyFeel("list")
        ]
        public string UcmName
        {
            get { return ConfigListItem.GetListItemName(configuration.UCMs, ucmNumber); }
            set { ucmNumber = (byte)ConfigListItem.GetListItemNumber(configuration.UCMs, value); }
        }

        [
        SortedProperty(2),
        SRPropertyValueDisplayedAs(new string[] { "Hangup", "DialOut", "DialOutWhenFree" }),
        SRDescription("_UCMDialUpCommand"),
        PropertyFeel("list"),
        SRDisplayName("UcmOperation"),
        SRCategory("UCMDialUpCommand"),
        ]
        public UcmOperation Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        #endregion

        #region Methods
        
        public ActionUcmDialup()
		{}

		// Return the category used in the property grid for the different action description properties
		// This description can be found in the resource files SR.*.resx 
		// and used for displaying help text at the bottom of the SmartPropertyGrid
		public override string GetDescriptionId()
        {
            return "UCMDialUpCommand";
        }

		// Creates an instance of this action based on the source text parameter(s), which will have already been parsed
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			int number;
			// Only 1 to 8 is accepted; the number is not checked against the configured UCM list.
			if (!int.TryParse(parameters[0], out number) || number < 1 || number > 8)
				throw new Exception(String.Format("Invalid UCM number: {0}", line));

			ActionUcmDialup action = new ActionUcmDialup();
            action.configuration = configuration;
            action.ucmNumber = (byte)number;

			try
			{
                // UCM operation, matched against the names of the UcmOperation enumeration
				action.operation = (UcmOperation)Enum.Parse(typeof(UcmOperation), parameters[1], true);
			}
			catch
			{
				throw new Exception(String.Format("Invalid UCM operation: {0}", line));
			}

			return action;
		}

		// Returns an array of bytes for this action, for downloading to the alarm
		public override byte[] Encode()
		
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			// The byte order is operation first, then UCM, the reverse of the flag and reminder
			// steps.
			codes[1] = (byte)operation;
			// UCMs are addressed as 17 to 24, the same range the reminder step uses for UCM
			// destinations; e.g. UCM 3 is sent as 19.
			codes[2] = (byte)(ucmNumber + 16);
			return codes;
		}

		private static string template = "UCM {0} {1}";

		// Returns a string representation of this action, used for uploading and viewing in the UI
		public override string ToSource()
		{
            return String.Format(template, ucmNumber.ToString(), operation.ToString()) + DescriptionSuffix;
		}

		public static byte ActionCode = 0x8a;					// Instruction number

		// Creates an instance of this action based on the bytes provided, which will have been uploaded from an alarm
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
            ActionUcmDialup action = new ActionUcmDialup();
            action.configuration = configuration;
            byte operationcode = codes[index+1];
			// Removes the offset of 16; a byte below 16 wraps to a large number and is not
			// checked.
			action.ucmNumber = (byte)(codes[index+2] - 16);
			index += 3;

			// Make sure the UCM operation code is valid
			if (!Enum.IsDefined(typeof(UcmOperation), (int)operationcode))
				throw new Exception(String.Format("Invalid UCM operation code: {0}", operationcode));
			action.operation = (UcmOperation)operationcode;

			return action;
		}

        #endregion
	}
}
