/*
 * Represents a response action that sends a named infrared code to a named output. It converts
 * between the script form "IR Code {0} To {1}", a three-byte action code starting with 0x81, and
 * an editable property-grid view. The base parser calls Compile with the two words captured by the
 * placeholders. Encode emits the code, the IR number and the output number in that order, and
 * Decode rebuilds an instance from those bytes, advancing a shared index. Names are resolved
 * through the Configuration's IrTxs and Outputs lists, so the configuration must be attached
 * before the name properties or ToSource are read.
 */
using System;

namespace Comfort
{
    [Serializable()]
    public class ActionIrOperation : ResponseAction
    {
        private string description = "";
        private byte irTxNumber = 1;
        private byte outputNumber = 1;

        [SRDescription("_ActionDescription")]
        [SRDisplayName("Description"), SRCategory("InfraredCommand"), VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [SRDisplayName("IrTxName"), SRCategory("InfraredCommand"), VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [SRDescription("_IrTxName")]
        public string IrTxName
        {
            // Both name properties translate between the stored byte and the configured name,
            // reading IrTxs and Outputs respectively from the attached configuration.
            get { return ConfigListItem.GetListItemName(configuration.IrTxs, irTxNumber); }
            set { irTxNumber = (byte)ConfigListItem.GetListItemNumber(configuration.IrTxs, value); }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [SRDisplayName("OutputName"), SRCategory("InfraredCommand"), VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [SRDescription("_OutputName")]
        public string OutputName
        {
            get { return ConfigListItem.GetListItemName(configuration.Outputs, outputNumber); }
            set { outputNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Outputs, value); }
        }

        // Initialisation
        // ---------------------------------------------------------------------
        public ActionIrOperation()
        {
        }

        /// <summary>
        /// The base Decode reads this by reflection as a byte, and the value 0x81 selects this
        /// class.
        /// </summary>
        public static byte ActionCode = 0x81;
        public override string GetDescriptionId()
        {
            return "InfraredCommand";
        }

        // Logic template description
        // ---------------------------------------------------------------------
        private static string template = "IR Code {0} To {1}";

        // Parser helper
        // ---------------------------------------------------------------------
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionIrOperation actionIrOperation = new ActionIrOperation();
            actionIrOperation.configuration = configuration;
            int number;

            // The IR code may be given by name or by number. When the name lookup gives 0,
            // parameters[0] is parsed as an integer and accepted only if IrTxs has a name for that
            // number. For example, "IR Code 5 To Lamp" is accepted when entry 5 exists, even if no
            // entry is named "5".
            if (ConfigListItem.GetListItemNumber(configuration.IrTxs, parameters[0]) == 0)
            {
                if (!int.TryParse(parameters[0], out number) || ConfigListItem.GetListItemName(configuration.IrTxs, number) == null)
                    throw new Exception(string.Format("Invalid Ir Code: {0}", line));
            }
            else
            {
                number = ConfigListItem.GetListItemNumber(configuration.IrTxs, parameters[0]);

                if (number == 0)
                    throw new Exception(string.Format("IR code name not present in configuration: {0}", line));
            }

            actionIrOperation.irTxNumber = (byte)number;

            // parameters[1] is the output name. A negative lookup result is treated as a name
            // missing from the configuration.
            number = ConfigListItem.GetListItemNumber(configuration.Outputs, parameters[1]);

            if (number < 0)
                throw new Exception(string.Format("Output name not present in configuration: {0}", line));

            actionIrOperation.outputNumber = (byte)number;
            return actionIrOperation;
        }

        // Config interface compile
        // ---------------------------------------------------------------------
        public override byte[] Encode()
        {
            // The bytes follow the script order: IR code 5 sent to output 3 encodes as 0x81, 5, 3.
            byte[] r = new byte[3];

            r[0] = ActionCode;
            r[1] = this.irTxNumber;
            r[2] = this.outputNumber;

            return r;
        }

        public override string ToSource()
        {
            // Both values are printed as configured names, so an IR code typed as a number comes
            // back as its name.
            return string.Format(template,
                ConfigListItem.GetListItemName(configuration.IrTxs, irTxNumber),
                ConfigListItem.GetListItemName(configuration.Outputs, outputNumber)) + this.DescriptionSuffix;
        }

        // Config interface decompile
        // ---------------------------------------------------------------------
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionIrOperation actionIrOperation = new ActionIrOperation();
            actionIrOperation.configuration = configuration;
            // Only the output number is validated here; the IR number is stored as read. index
            // advances by three only once that check passes.
            actionIrOperation.irTxNumber = codes[index + 1];
            actionIrOperation.outputNumber = codes[index + 2];

            if (ConfigListItem.GetListItemName(configuration.Outputs, actionIrOperation.outputNumber) == null)
                throw new Exception(string.Format("Invalid output number: {0}", actionIrOperation.outputNumber));

            index += 3;

            return actionIrOperation;
        }

    }
}
