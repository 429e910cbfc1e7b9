/*
 * Builds the Add response action from a source line or from bytes, and turns it back into both
 * forms. Compile and Decode each attach the configuration, parse the operand type, range-check the
 * operand against the counter or sensor table when that type needs it, and store it in the one
 * matching field. Encode and ToSource read that same field back out, so the other two operand
 * fields are ignored whatever they hold. Decode also advances the caller's index past the three
 * bytes it consumed.
 */
using System;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Add the sensor or counter to value/256. 
	/// </summary>
	[Serializable] public class ActionAdd : ResponseAction
	{
		/// <summary>
		/// Opcode written as the first of the three bytes Encode emits.
		/// </summary>
		public static byte ActionCode = 0x95;
		/// <summary>
		/// Source form is the operand type name then the number, e.g. "Add Counter 5".
		/// </summary>
		private static string template = "Add {0} {1}";

		/// <summary>
		/// These numeric values are written as the second byte of the code and checked on decode,
		/// so renumbering them changes the meaning of stored bytes.
		/// </summary>
		public enum ArithmeticActionType
		{
			Immediate = 0,		// Use ImmediateValue
			Counter = 1,		// Use CounterNumber
			Sensor = 2			// Use SensorNumber
		}; 
		private string description = "";
		/// <summary>
		/// Selects which of the three operand fields Encode and ToSource use; a new action starts
		/// as Immediate.
		/// </summary>
		private ArithmeticActionType addAction = ArithmeticActionType.Immediate;
		private byte immediateValue = 0;
		/// <summary>
		/// Zero-based index into configuration.Counters, bounded by that array's length in Compile
		/// and Decode.
		/// </summary>
		private byte counterNumber = 0;
		private byte sensorNumber = 0;

        [SRCategory("Add")]
        [SRDisplayName("Description")]
        [SRDescription("_ActionDescription")]
        [VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [SRCategory("Add")]
        [SRDisplayName("Action")]
        [SRDescription("_AddAction")]
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        public ArithmeticActionType AddAction
        {
            get { return addAction; }
            set { addAction = value; }
        }

        [SRCategory("Add")]
        [SRDisplayName("ImmediateValue")]
        [SRDescription("_AddImmediateValue")]
        [PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), new object[] { (byte)0, (byte)255 })]
        [PropertyFeel("editupdown")]
        [DynamicPropertyFilter("AddAction", "Immediate")]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public byte ImmediateValue
        {
            get { return immediateValue; }
            set { immediateValue = value; }
        }

		[SRCategory("Add")]
        [SRDisplayName("CounterName")]
        [SRDescription("_CounterName")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("AddAction", "Counter")]
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
        public string CounterName
        {
            // Resolves the stored index through configuration.Counters, so configuration must be
            // attached before the grid reads this.
            get { return ConfigListItem.GetListItemName(configuration.Counters, counterNumber); }
            // The looked-up number is cast to byte, keeping only its low eight bits.
            set { counterNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value); }
        }

		[SRCategory("Add")]
        [SRDisplayName("SensorName")]
        [SRDescription("_SensorRegisterName")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("AddAction", "Sensor")]
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
        public string SensorName
        {
            get { return ConfigListItem.GetListItemName(configuration.SensorResponses, sensorNumber); }
            set { sensorNumber = (byte)ConfigListItem.GetListItemNumber(configuration.SensorResponses, value); }
        }

		/// <summary>
		/// Gets the action description identifier, without the "Action" 
		/// prefix. <seealso cref="ResponseAction.GetDescriptionId()"/>
		/// </summary>
		public override string GetDescriptionId()
		{
			return "Add";
		}

		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionAdd action = new ActionAdd();
			// Attached first so the name properties can resolve indexes on the returned action.
			action.configuration = configuration;
			try 
			{
				// Parsing ignores case, so "counter" and "Counter" both work; a missing first
				// parameter also ends up in the catch below.
				action.addAction = (ArithmeticActionType)Enum.Parse(typeof(ArithmeticActionType), parameters[0], true);
			}
			catch
			{
				// The message quotes the whole source line so the user can find the bad statement.
				throw new Exception(String.Format("Invalid add action: {0}", line));
			}

			int value;
			// One check covers all three types, so every operand fits in a byte.
			if(!Int32.TryParse(parameters[1], out value) || value < 0 || value > 255)
				throw new Exception(String.Format("Invalid add value: {0}", line));

			if(action.addAction == ArithmeticActionType.Counter)
			{
				// The index is zero-based: with 8 counters, 0 to 7 pass and 8 is rejected.
				if(!(value < configuration.Counters.Length))
					throw new Exception(String.Format("Invalid counter number: {0}", line));
				action.counterNumber = (byte)value;
			}
			else if(action.addAction == ArithmeticActionType.Sensor)
			{
				if(!(value < configuration.SensorResponses.Length))
					throw new Exception(String.Format("Invalid sensor number: {0}", line));
				action.sensorNumber = (byte)value;
			}
			else
			{
				action.immediateValue = (byte)value;
			}

			return action;
		}

		public override byte[] Encode()
		{
			// Picks the operand field matching addAction, the same choice ToSource makes.
			byte value;
			if(addAction == ArithmeticActionType.Counter)
				value = counterNumber;
			else if(addAction == ArithmeticActionType.Sensor)
				value = sensorNumber;
			else
				value = immediateValue;

			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			// The type travels as 0, 1 or 2; for Counter 5 the result is {0x95, 1, 5}.
			codes[1] = (byte)addAction;
			codes[2] = value;
			return codes;
		}

		public override string ToSource()
		{
			byte value;
			if(addAction == ArithmeticActionType.Counter)
				value = counterNumber;
			else if(addAction == ArithmeticActionType.Sensor)
				value = sensorNumber;
			else
				value = immediateValue;

			// The enum formats as its name, so Counter 5 gives "Add Counter 5", which Compile
			// parses back to the same action.
			return String.Format(template, addAction, value) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionAdd action = new ActionAdd();
			action.configuration = configuration;
			// Reads only the two bytes after index; the opcode byte at index is not examined here.
			byte addActionCode = codes[index + 1];
			// The cast to int matters because Enum.IsDefined needs a value of the enum's
			// underlying type and throws ArgumentException for a byte.
			if(!Enum.IsDefined(typeof(ArithmeticActionType), (int)addActionCode))
				throw new Exception(String.Format("Invalid add action code: {0}", addActionCode));
			action.addAction = (ArithmeticActionType)addActionCode;

			byte value = codes[index+2];

			if(action.addAction == ArithmeticActionType.Counter)
			{
				// Same zero-based bound as Compile, so decoded bytes obey the rule the compiler
				// enforces.
				if(!(value < configuration.Counters.Length))
					throw new Exception(String.Format("Invalid Counter number: {0}", value));
				action.counterNumber = value;
			}
			else if(action.addAction == ArithmeticActionType.Sensor)
			{
				if(!(value < configuration.SensorResponses.Length))
					throw new Exception(String.Format("Invalid Sensor number: {0}", value));
				action.sensorNumber = value;
			}
			else
			{
				action.immediateValue = value;
			}

			// Moves the caller's index past opcode, type and operand so the next action is read
			// from its own first byte.
			index += 3;
			return action;
		}
	}
}
