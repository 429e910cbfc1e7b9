/*
 * Represents a response action that loads a fixed value into a named counter. In script it is
 * written "Set {0} = {1}", and it is encoded as three bytes: code 0x83, the counter number, then
 * the value. Compile parses the two captured words, Encode and Decode move between the instance
 * and the byte form, and ToSource rebuilds the script line with any description. The counter it
 * sets is also reported through LastInputData as a counter argument. Like the other actions, it
 * resolves names through the attached Configuration's Counters list.
 */
using System;
using System.ComponentModel;

namespace Comfort
{
    [Serializable()]
    public class ActionLoadCounter : ResponseAction
    {
        // private fields
        private string description = "";
        private byte counterNumber = 0;
        private byte counterValue;

        [SRDescription("_ActionDescription")]
        [SRDisplayName("Description"), SRCategory("InitializeCounter"), VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [SRDisplayName("CounterName"), SRCategory("InitializeCounter"), VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [SRDescription("_CounterName")]
        public string CounterName
        {
            // The grid edits the name while the instance keeps only the counter number; both
            // directions go through configuration.Counters.
            get { return ConfigListItem.GetListItemName(configuration.Counters, counterNumber); }
            set { counterNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value); }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [SRDisplayName("CounterValue"), SRCategory("InitializeCounter"), VisualHint.SmartPropertyGrid.PropertyFeel("editupdown"),
        VisualHint.SmartPropertyGrid.PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), (byte)0, (byte)255)]
        [SRDescription("_InitializeCounter")]
        public byte CounterValue
        {
            get { return counterValue; }
            set { counterValue = value; }
        }

        // The counter set by this action
        // ---------------------------------------------------------------------
        [Browsable(false)]
        public override LastInputData LastInputData
        {
            // A new LastInputData is built on each read from the current counter name, so it
            // follows later edits to CounterName. The base class returns null for actions that set
            // nothing.
            get { return new LastInputData(ResponseCondition.ArgumentType.Counter, CounterName); }
        }

        // Initialisation
        // ---------------------------------------------------------------------
        public ActionLoadCounter()
        {
        }

        /// <summary>
        /// The base Decode reads this by reflection as a byte, and the value 0x83 selects this
        /// class.
        /// </summary>
        public static byte ActionCode = 0x83;
        public override string GetDescriptionId()
        {
            return "InitializeCounter";
        }

        // Logic template description
        // ---------------------------------------------------------------------
        private static string template = "Set {0} = {1}";

        // Parser helper
        // ---------------------------------------------------------------------
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionLoadCounter actionLoadCounter = new ActionLoadCounter();
            actionLoadCounter.configuration = configuration;
            // Unlike the output lookups in the sibling actions, only exactly -1 counts as a
            // missing name here.
            int number = ConfigListItem.GetListItemNumber(configuration.Counters, parameters[0]);

            if (number == -1)
                throw new Exception(string.Format("Counter name not present in configuration: {0}", line));

            actionLoadCounter.counterNumber = (byte)number;

            // Values outside 0..255 are rejected.
            if (!int.TryParse(parameters[1], out number) || number < 0 || number > 255)
                throw new Exception(string.Format("Invalid counter value: {0}", line));

            // The full byte range is allowed, so "Set Visitors = 255" stores 255, while 256 or a
            // non-number fails the check above.
            actionLoadCounter.counterValue = (byte)number;

            return actionLoadCounter;
        }

        // Config interface compile
        // ---------------------------------------------------------------------
        public override byte[] Encode()
        {
            // Counter 2 loaded with 10 encodes as 0x83, 2, 10. The counter number comes before the
            // value, matching the script order.
            byte[] r = new byte[3];
            r[0] = ActionCode;
            r[1] = this.counterNumber;
            r[2] = this.counterValue;

            return r;
        }

        public override string ToSource()
        {
            // The value is printed in decimal, which is the form Compile accepts back.
            return string.Format(template,
                ConfigListItem.GetListItemName(configuration.Counters, counterNumber), this.counterValue.ToString()) + this.DescriptionSuffix;
        }

        // Config interface decompile
        // ---------------------------------------------------------------------
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionLoadCounter actionLoadCounter = new ActionLoadCounter();
            actionLoadCounter.configuration = configuration;
            // Decode makes no configuration lookup, so a counter number with no configured name is
            // stored as read. index always moves on by three.
            actionLoadCounter.counterNumber = codes[index + 1];
            actionLoadCounter.counterValue = codes[index + 2];
            index += 3;

            return actionLoadCounter;
        }

    }
}
