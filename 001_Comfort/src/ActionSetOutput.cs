/*
 * Represents a response action that applies one operation to a named output: Off, On, Toggle,
 * Pulse or Flash. In script it is written "Output {0} {1}", and it is encoded as code 0x80, the
 * output number, then the operation. Compile turns the two captured words into an output number
 * and an enum value. Encode stores the enum's numeric value, and Decode checks both bytes before
 * rebuilding the instance. The output name is resolved through the attached Configuration's
 * Outputs list.
 */
using System;

namespace Comfort
{
    [Serializable()]
    public class ActionSetOutput : ResponseAction
    {
        // private fields
        private string description = "";
        private byte outputNumber = 1;
        private OutputOperation operation;

        /// <summary>
        /// The implicit values 0 to 4 are what Encode writes and Decode accepts. Reordering or
        /// inserting members changes the meaning of the stored bytes.
        /// </summary>
        public enum OutputOperation
        {
            Off,
            On,
            Toggle,
            Pulse,
            Flash
        }

        [SRDescription("_ActionDescription")]
        [SRDisplayName("Description"), SRCategory("SetOutput"), VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [SRDisplayName("OutputName"), SRCategory("SetOutput"), VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [SRDescription("_OutputName")]
        public string OutputName
        {
            get { return ConfigListItem.GetListItemName(configuration.Outputs, outputNumber); }
            set { outputNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Outputs, value); }
        }

        [SRDescription("_OutputOperation")]
        [SRDisplayName("Operation"), SRCategory("SetOutput"), VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public OutputOperation Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        // Initialisation
        // ---------------------------------------------------------------------
        public ActionSetOutput()
        {
        }

        public static byte ActionCode = 0x80;
        public override string GetDescriptionId()
        {
            return "SetOutput";
        }

        // Logic template description
        // ---------------------------------------------------------------------
        private static string template = "Output {0} {1}";

        // Parser helper
        // ---------------------------------------------------------------------
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionSetOutput actionSetOutput = new ActionSetOutput();
            actionSetOutput.configuration = configuration;
            // parameters[0] is the output name. A negative lookup result is treated as a name
            // missing from the configuration.
            int number = ConfigListItem.GetListItemNumber(configuration.Outputs, parameters[0]);

            if (number < 0)
                throw new Exception(string.Format("Output name not present in configuration: {0}", line));

            actionSetOutput.outputNumber = (byte)number;

            try
            {
                // The case-insensitive parse accepts "on", "ON" or "On". Any parse failure is
                // replaced by an error that quotes the whole script line.
                actionSetOutput.operation = (OutputOperation)Enum.Parse(typeof(OutputOperation), parameters[1], true);
            }
            catch
            {
                throw new Exception(string.Format("Invalid output operation: {0}", line));
            }

            return actionSetOutput;
        }

        // Config interface compile
        // ---------------------------------------------------------------------
        public override byte[] Encode()
        {
            // Output 3 set to Toggle encodes as 0x80, 3, 2, because Toggle is the third member and
            // has the value 2.
            byte[] r = new byte[3];

            r[0] = ActionCode;
            r[1] = this.outputNumber;
            r[2] = (byte)this.operation;

            return r;
        }

        public override string ToSource()
        {
            // The operation is printed as the member name in its declared case, e.g. "Output Lamp
            // Toggle", whatever case was typed.
            return string.Format(template,
                ConfigListItem.GetListItemName(configuration.Outputs, outputNumber), operation.ToString()) + this.DescriptionSuffix;
        }

        // Config interface decompile
        // ---------------------------------------------------------------------
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionSetOutput actionSetOutput = new ActionSetOutput();
            actionSetOutput.configuration = configuration;
            actionSetOutput.outputNumber = codes[index + 1];

            if (ConfigListItem.GetListItemName(configuration.Outputs, actionSetOutput.outputNumber) == null)
                throw new Exception(string.Format("Invalid output number: {0}", actionSetOutput.outputNumber));

            // The local index advances before the operation check. A throw below still leaves the
            // caller's position unchanged, because the base Decode copies index back only after a
            // successful call.
            byte op = codes[index + 2];
            index += 3;

            // Enum.IsDefined on the int value rejects any byte above 4, so a 5 throws "Invalid
            // output operation code: 5".
            if (!Enum.IsDefined(typeof(OutputOperation), (int)op))
                throw new Exception(string.Format("Invalid output operation code: {0}", op));

            actionSetOutput.operation = (OutputOperation)op;

            return actionSetOutput;
        }

    }
}
