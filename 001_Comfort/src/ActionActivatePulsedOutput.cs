/*
 * Represents a response action that pulses a named output for a set duration, and converts it
 * between script text, a three-byte action code and an editable property-grid view. The base
 * parser matches a line against "Pulse {0} For {1}" and passes the two captured words to Compile.
 * Encode writes the bytes, and Decode reads them back from a shared code buffer at a caller-owned
 * index. ToSource prints the script line again. Output names are looked up in the attached
 * Configuration's Outputs list, so that configuration must be set before the name property or
 * ToSource is used.
 */
using System;

namespace Comfort
{
    [Serializable()]
    public class ActionActivatePulsedOutput : ResponseAction
    {
        // Initialisation
        // ---------------------------------------------------------------------
        public ActionActivatePulsedOutput()
        {
        }

        /// <summary>
        /// The base Decode reads this field by reflection and picks this class when a code byte
        /// equals 0x82. The field must stay declared as byte, because that lookup unboxes the value
        /// as a byte and skips the type if the cast fails.
        /// </summary>
        public static byte ActionCode = 0x82;
        public override string GetDescriptionId()
        {
            return "ActivatePulsedOutput";
        }

        // Logic template description
        // ---------------------------------------------------------------------
        private static string template = "Pulse {0} For {1}";

        // Parser helper
        // ---------------------------------------------------------------------
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            // parameters[0] holds the output name and parameters[1] the duration, in template
            // order. A negative lookup result is treated as a name missing from the configuration.
            ActionActivatePulsedOutput actionActivatePulsedOutput = new ActionActivatePulsedOutput();
            actionActivatePulsedOutput.configuration = configuration;
            int number = ConfigListItem.GetListItemNumber(configuration.Outputs, parameters[0]);

            if (number < 0)
                throw new Exception(string.Format("Output name not present in configuration: {0}", line));

            actionActivatePulsedOutput.outputNumber = (byte)number;

            // The duration must parse as an integer in 1..254, the same range the Duration
            // property's validator allows. For "Pulse Lamp For 20" the stored duration is 20,
            // while "For 0" or "For 255" are rejected with the whole line in the message.
            if (!int.TryParse(parameters[1], out number) || number < 1 || number > 254)
                throw new Exception(string.Format("Invalid pulse duration: {0}", line));

            actionActivatePulsedOutput.duration = (byte)number;

            return actionActivatePulsedOutput;
        }

        // Config interface compile
        // ---------------------------------------------------------------------
        public override byte[] Encode()
        {
            // The byte order differs from the script order: the duration comes before the output
            // number. For output 3 pulsed for 20 the result is 0x82, 20, 3, and Decode reads the
            // two bytes back in that order.
            byte[] r = new byte[3];
            r[0] = ActionCode;
            r[1] = this.duration;
            r[2] = this.outputNumber;

            return r;
        }

        public override string ToSource()
        {
            // DescriptionSuffix adds " ! text" only when a description is set, so the base Compile
            // can split it off again as a comment.
            return string.Format(template,
                ConfigListItem.GetListItemName(configuration.Outputs, outputNumber), this.duration.ToString()) + this.DescriptionSuffix;
        }

        // Config interface decompile
        // ---------------------------------------------------------------------
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionActivatePulsedOutput actionActivatePulsedOutput = new ActionActivatePulsedOutput();
            actionActivatePulsedOutput.configuration = configuration;
            // Decode reads the two bytes after the code at index. Only the output number is
            // checked against the configuration; the duration byte is stored without a range
            // check.
            actionActivatePulsedOutput.duration = codes[index + 1];
            actionActivatePulsedOutput.outputNumber = codes[index + 2];

            if (ConfigListItem.GetListItemName(configuration.Outputs, actionActivatePulsedOutput.outputNumber) == null)
                throw new Exception(string.Format("Invalid output number: {0}", actionActivatePulsedOutput.outputNumber));

            // index moves past all three bytes only after the output check passes.
            index += 3;

            return actionActivatePulsedOutput;
        }

        // private fields
        private string description = "";
        private byte outputNumber = 1;
        private byte duration;

        [SRDescription("_ActionDescription")]
        [SRDisplayName("Description"), SRCategory("ActivatePulsedOutput"), VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [SRDisplayName("OutputName"), SRCategory("ActivatePulsedOutput"), VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [SRDescription("_OutputName")]
        public string OutputName
        {
            // The grid works with names while the instance stores only the number; both directions
            // go through configuration.Outputs.
            get { return ConfigListItem.GetListItemName(configuration.Outputs, outputNumber); }
            set { outputNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Outputs, value); }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [SRDisplayName("Duration50ms"), SRCategory("ActivatePulsedOutput"), VisualHint.SmartPropertyGrid.PropertyFeel("editupdown"),
        VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), (byte)1, (byte)254)]
        [SRDescription("_ActivatePulsedOutput")]
        public byte Duration
        {
            get { return duration; }
            set { duration = value; }
        }

    }
}
