/*
 * Represents the sunrise/sunset offset response action, converting between a source line such as
 * "Offset Sunset -10" and a three-byte code. Compile and Decode set which event is offset and a
 * signed offset of -128 to 127; Encode stores the offset as its two's-complement byte and Decode
 * casts it back to sbyte, so negative offsets survive the round trip. Decode moves the caller's
 * index past the three bytes it reads.
 */
using System;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Add an offset to time of next available sunrise or sunset event. 
	/// </summary>
	[Serializable] public class ActionSunriseSunsetOffset : ResponseAction
	{
		/// <summary>
		/// Opcode placed in the first encoded byte.
		/// </summary>
		public static byte ActionCode = 0x96;
		/// <summary>
		/// The source keyword is "Offset", not the description identifier returned below.
		/// </summary>
		private static string template = "Offset {0} {1}";

		/// <summary>
		/// Encoded as the second byte; Decode accepts only 0 and 1.
		/// </summary>
		public enum OffsetType
		{
			Sunrise = 0,
			Sunset = 1
		}; 

		private string description = "";
		private OffsetType timeToOffset = OffsetType.Sunrise;
		/// <summary>
		/// Signed, so the offset can be before or after the event; starts at 0.
		/// </summary>
		private sbyte offsetValue;

        [SRCategory("SunriseSunsetOffset")]
        [SRDisplayName("Description")]
        [SRDescription("_ActionDescription")]
        [VisualHint.SmartPropertyGrid.SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [SRCategory("SunriseSunsetOffset")]
        [SRDisplayName("TimeToOffset")]
        [SRDescription("_TimeToOffset")]
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        public OffsetType TimeToOffset
        {
            get { return timeToOffset; }
            set { timeToOffset = value; }
        }

        /// <summary>
        /// The grid validator spans the full sbyte range, the same limits Compile enforces.
        /// </summary>
        [SRCategory("SunriseSunsetOffset")]
        [SRDisplayName("OffsetValue")]
        [SRDescription("_SunriseSunsetOffsetValue")]
        [PropertyValidator(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorMinMax), new object[] { (sbyte)-128, (sbyte)127 })]
        [PropertyFeel("editupdown")]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public sbyte OffsetValue
        {
            get { return offsetValue; }
            set { offsetValue = value; }
        }

		/// <summary>
		/// Gets the action description identifier, without the "Action" 
		/// prefix. <seealso cref="ResponseAction.GetDescriptionId()"/>
		/// </summary>
		public override string GetDescriptionId()
		{
			return "SunriseSunsetOffset";
		}

		/// <summary>
		/// Compiles a Time action <paramref name="parameters"/>. 
		/// </summary>
		/// <param name="line">The source line text.</param>
		/// <param name="parameters">The source line parameters.</param>
		/// <param name="configuration">The configuration data.</param>
		/// <returns>A new <see cref="ActionSunriseSunsetOffset"/>.</returns>
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionSunriseSunsetOffset action = new ActionSunriseSunsetOffset();
			action.configuration = configuration;

			try 
			{
				// Parsing ignores case, and any failure, including a missing parameter, becomes an
				// invalid sunrise/sunset error quoting the line.
				action.timeToOffset = (OffsetType)Enum.Parse(typeof(OffsetType), parameters[0], true);
			}
			catch
			{
				throw new Exception(String.Format("Invalid sunrise/sunset action: {0}", line));
			}

			int value;
			// Parsed as int first so out-of-range text such as 200 is rejected instead of
			// wrapping.
			if(!Int32.TryParse(parameters[1], out value) || value < -0x80 || value > 0x7f)
				throw new Exception(String.Format("Invalid offset value: {0}", line));
			action.offsetValue = (sbyte)value;
						
			return action;
		}

		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			codes[1] = (byte)timeToOffset;
			// Two's complement: -10 is stored as 246, so Sunset -10 encodes as {0x96, 1, 246}.
			codes[2] = (byte)offsetValue;
			return codes;
		}

		public override string ToSource()
		{
			// The sbyte formats with its sign, giving "Offset Sunset -10", which Compile accepts
			// again.
			return String.Format(template, timeToOffset, offsetValue) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionSunriseSunsetOffset action = new ActionSunriseSunsetOffset();
			action.configuration = configuration;
			byte param = codes[index + 1];
			// The int cast matches the enum's underlying type, which Enum.IsDefined requires.
			if(!Enum.IsDefined(typeof(OffsetType), (int)param))
				throw new Exception(String.Format("Invalid sunrise/sunset parameter: {0}", param));
			action.timeToOffset = (OffsetType)param;

			// Casting back to sbyte turns 246 into -10 again.
			action.offsetValue = (sbyte)codes[index+2];
			// Skips opcode, type and offset so the next action starts where it should.
			index += 3;
			return action;
		}
	}
}
