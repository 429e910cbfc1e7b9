using System;

using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// A response step that runs another response of this configuration by name, encoded with the
	/// response number.
	/// </summary>
	[Serializable]
	public class ActionDoResponse2 : ResponseAction
    {
        #region Properties

        private string description = "";

        // The name of the local response to run, from the responses list within this configuration
        internal string responseName = "NullResponse";

        [
        SortedProperty(100),
        SRCategory("DoResponse"),
        SRDescription("_ActionDescription"),
        SRDisplayName("Description")
        ]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [
        SortedProperty(1),
        SRDescription("_ResponseName"),
        SRCategory("DoResponse"),
        SRDisplayName("ResponseName"),
        UITypeEditorTextBoxVisibility(false),
        Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))
        ]
        public string ResponseName
        {
            get { return responseName; }
            set { responseName = value; }
        }

        [Browsable(false)]
        public short ResponseNumber
        {
            get
            {
                // "NullResponse" or null is the placeholder for no response and always encodes as
                // number 0.
                if (responseName == null || responseName == "NullResponse")
                    return 0;
                // Name lookups happen on each access, so renaming or removing a response changes
                // the encoded number.
                return (short)ConfigListItem.GetListItemNumber(configuration.Responses, responseName);
            }
            set
            {
                if (value == 0)
                    responseName = "NullResponse";
                else
                    responseName = ConfigListItem.GetListItemName(configuration.Responses, value);
            }
        }

        #endregion

        #region Methods

        public ActionDoResponse2()
		{}

		// Return the category used in the property grid for the different action description properties
		// This description can be found in the resource files SR.*.resx 
		// and used for displaying help text at the bottom of the SmartPropertyGrid
		public override string GetDescriptionId()
        {
            return "DoResponse";
        }

		// Creates an instance of this action based on the source text parameter(s), which will have already been parsed
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
            int responseNumber = ConfigListItem.GetListItemNumber(configuration.Responses, parameters[0]);
            // Unlike the flag lookup, a missing response is detected here by a result of -1.
            if (responseNumber == -1)
                throw new Exception(String.Format("Response name not present in configuration: {0}", line));

            ActionDoResponse action = new ActionDoResponse();
            action.Configuration = configuration;
            action.responseName = parameters[0];
            return action;
		}

		// Returns an array of bytes for this action, for downloading to the alarm
		public override byte[] Encode()
        {
            // Numbers up to 255 take two bytes under ActionDoResponse's code, since this code
            // always carries two operand bytes; larger ones take three, with the low byte first,
            // e.g. 300 becomes 44 then 1.
            if (ResponseNumber > 0xff)
            {
                // Response number exceeds one byte
                byte[] codes = new byte[3];
                codes[0] = ActionCode;
                codes[1] = (byte)(ResponseNumber % 256);
                codes[2] = (byte)(ResponseNumber / 256);
                return codes;
            }
            else
            {
                byte[] codes = new byte[2];
                codes[0] = ActionDoResponse.ActionCode;
                codes[1] = (byte)ResponseNumber;
                return codes;
            }
		}

		private static string template = "Do {0}";

		// Returns a string representation of this action, used for uploading and viewing in the UI
        public override string ToSource()
		{ 
            return String.Format(template, ResponseName) + DescriptionSuffix;
		}
        
        public static byte ActionCode = 0x8d;					// Instruction number

		// Creates an instance of this action based on the bytes provided, which will have been uploaded from an alarm
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionDoResponse action = new ActionDoResponse();
            action.Configuration = configuration;
            // Always reads two operand bytes little-endian and advances index by 3.
            action.ResponseNumber = (short)((int)codes[index + 1] + ((int)codes[index + 2] << 8));
            index += 3;
			return action;
		}

        #endregion
    }
}
