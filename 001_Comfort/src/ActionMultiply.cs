/*
 * Builds the Multiply response action from source text or from a three-byte code and produces both
 * forms again. The first parameter or second byte chooses whether the operand is an immediate
 * number, a counter index or a sensor index; only the matching field is filled, and counter and
 * sensor indexes are checked against the configuration's tables. Encode and ToSource select that
 * same field by the same test, so Compile, Encode, Decode and ToSource agree on one operand.
 * Decode shifts the shared index forward by three after reading.
 */
using System;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Multiply the sensor or counter by value/256. 
	/// </summary>
	[Serializable] public class ActionMultiply : ResponseAction
	{
		/// <summary>
		/// First byte of every encoded Multiply action.
		/// </summary>
		public static byte ActionCode = 0x94;
		/// <summary>
		/// Filled with the operand type name and number, e.g. "Multiply Sensor 2".
		/// </summary>
		private static string template = "Multiply {0} {1}";

		/// <summary>
		/// Values double as the second encoded byte; Decode rejects any byte that is not one of
		/// them.
		/// </summary>
		public enum MultiplyActionType
		{
			Immediate = 0,		// Use ImmediateValue
			Counter = 1,		// Use CounterNumber
			Sensor = 2			// Use SensorNumber
		}; 
		private string description = "";
		/// <summary>
		/// Governs which of the three operand fields is meaningful; the others are left untouched
		/// and unused.
		/// </summary>
		private MultiplyActionType multiplyAction = MultiplyActionType.Immediate;
		private byte immediateValue = 0;
		/// <summary>
		/// Zero-based position in configuration.Counters, kept below that array's length.
		/// </summary>
		private byte counterNumber = 0;
		/// <summary>
		/// Zero-based position in configuration.SensorResponses, kept below that array's length.
		/// </summary>
		private byte sensorNumber = 0;

        [SRCategory("Multiply")]
        [SRDisplayName("Description")]
        [SRDescription("_ActionDescription")]
        [VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [SRCategory("Multiply")]
        [SRDisplayName("Action")]
        [SRDescription("_MultiplyAction")]
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        public MultiplyActionType MultiplyAction
        {
            get { return multiplyAction; }
            set { multiplyAction = value; }
        }

        [SRCategory("Multiply")]
        [SRDisplayName("ImmediateValue")]
        [SRDescription("_MultiplyImmediateValue")]
        [PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), new object[] { (byte)0, (byte)255 })]
        [PropertyFeel("editupdown")]
        [DynamicPropertyFilter("MultiplyAction", "Immediate")]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public byte ImmediateValue
        {
            get { return immediateValue; }
            set { immediateValue = value; }
        }

        [SRCategory("Multiply")]
        [SRDisplayName("CounterName")]
        [SRDescription("_CounterName")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("MultiplyAction", "Counter")]
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
        public string CounterName
        {
            // Name lookup goes through configuration.Counters, so this needs the configuration set
            // by Compile or Decode.
            get { return ConfigListItem.GetListItemName(configuration.Counters, counterNumber); }
            // The number returned by the lookup is narrowed to byte before storing.
            set { counterNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value); }
        }

        [SRCategory("Multiply")]
        [SRDisplayName("SensorName")]
        [SRDescription("_SensorRegisterName")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("MultiplyAction", "Sensor")]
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
			return "Multiply";
		}

		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionMultiply action = new ActionMultiply();
			// Set before parsing so the returned action can resolve counter and sensor names.
			action.configuration = configuration;
			try 
			{
				// Case-insensitive parse; an absent first parameter also throws inside the try and
				// is reported as an invalid multiply action.
				action.multiplyAction = (MultiplyActionType)Enum.Parse(typeof(MultiplyActionType), parameters[0], true);
			}
			catch
			{
				throw new Exception(String.Format("Invalid multiply action: {0}", line));
			}

			int value;
			// One check covers all three types, so every operand fits in a byte.
			if(!Int32.TryParse(parameters[1], out value) || value < 0 || value > 255)
				throw new Exception(String.Format("Invalid multiply value: {0}", line));

			if(action.multiplyAction == MultiplyActionType.Counter)
			{
				// Example: with 16 sensor responses or counters the accepted indexes are 0 to 15,
				// since the test is strictly less than Length.
				if(!(value < configuration.Counters.Length))
					throw new Exception(String.Format("Invalid counter number: {0}", line));
				action.counterNumber = (byte)value;
			}
			else if(action.multiplyAction == MultiplyActionType.Sensor)
			{
				if(!(value < configuration.SensorResponses.Length))
					throw new Exception(String.Format("Invalid sensor number: {0}", line));
				action.sensorNumber = (byte)value;
			}
			else
			{
				// Immediate operands need no table check beyond the 0 to 255 range tested above.
				action.immediateValue = (byte)value;
			}

			return action;
		}

		public override byte[] Encode()
		{
			byte value;
			// Same three-way choice as ToSource, so the byte emitted matches the number printed.
			if(multiplyAction == MultiplyActionType.Counter)
				value = counterNumber;
			else if(multiplyAction == MultiplyActionType.Sensor)
				value = sensorNumber;
			else
				value = immediateValue;

			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			codes[1] = (byte)multiplyAction;
			// For Immediate 128 the result is {0x94, 0, 128}.
			codes[2] = value;
			return codes;
		}

		public override string ToSource()
		{
			byte value;
			if(multiplyAction == MultiplyActionType.Counter)
				value = counterNumber;
			else if(multiplyAction == MultiplyActionType.Sensor)
				value = sensorNumber;
			else
				value = immediateValue;

			// Writes the enum name, e.g. "Multiply Immediate 128", which Compile reads back
			// unchanged.
			return String.Format(template, multiplyAction, value) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionMultiply action = new ActionMultiply();
			action.configuration = configuration;
			// The opcode at index is skipped; only the type and operand bytes after it are read.
			byte multiplyActionCode = codes[index + 1];
			// Casting to int is required because Enum.IsDefined rejects a byte when the enum's
			// underlying type is int.
			if(!Enum.IsDefined(typeof(MultiplyActionType), (int)multiplyActionCode))
				throw new Exception(String.Format("Invalid multiply action code: {0}", multiplyActionCode));
			action.multiplyAction = (MultiplyActionType)multiplyActionCode;

			byte value = codes[index+2];

			if(action.multiplyAction == MultiplyActionType.Counter)
			{
				// Applies the compiler's zero-based limit to decoded counter indexes too.
				if(!(value < configuration.Counters.Length))
					throw new Exception(String.Format("Invalid Counter number: {0}", value));
				action.counterNumber = value;
			}
			else if(action.multiplyAction == MultiplyActionType.Sensor)
			{
				if(!(value < configuration.SensorResponses.Length))
					throw new Exception(String.Format("Invalid Sensor number: {0}", value));
				action.sensorNumber = value;
			}
			else
			{
				action.immediateValue = value;
			}

			// Advances past all three bytes so the caller continues at the next action.
			index += 3;
			return action;
		}
	}
}
