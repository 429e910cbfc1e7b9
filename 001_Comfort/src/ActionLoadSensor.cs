/*
 * Represents an action that loads a fixed value into a named sensor register. It converts between
 * script text, the property grid and a three-byte encoding made of the action code, the sensor
 * number and the value. The sensor is stored as its number in configuration.SensorResponses and
 * shown by name, so configuration must be set before SensorName, ToSource or LastInputData are
 * read.
 */
using System;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Drawing.Design;

namespace Comfort
{
	[Serializable]
	public class ActionLoadSensor : ResponseAction
	{
		public ActionLoadSensor()
		{
		}

		#region Associated Properties and Fields

		private string description = "";

		[SRDescription("_ActionDescription")]
		[SRDisplayName("Description")]
		[SRCategory("InitializeSensor")]
		[SortedProperty(100)]
		public override string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Index into configuration.SensorResponses; the SensorName setter stores the lookup result
		/// cast to a byte.
		/// </summary>
		private byte sensorNumber = 0;

		[SRDescription("_SensorName")]
		[SRDisplayName("SensorName")]
		[SRCategory("InitializeSensor")]
		[PropertyFeel("list")]
		[SortedProperty(1)]
		public string SensorName
		{
			get { return ConfigListItem.GetListItemName(configuration.SensorResponses, sensorNumber); }
			set { sensorNumber = (byte) ConfigListItem.GetListItemNumber(configuration.SensorResponses, value); }
		}

		private byte sensorValue;

		[SRDescription("_InitializeSensor")]
		[SRDisplayName("SensorValue")]
		[SRCategory("InitializeSensor")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), (byte) 0, (byte) 255)]
		[PropertyFeel("editupdown")]
		[SortedProperty(2)]
		public byte SensorValue
		{
			get { return sensorValue; }
			set { sensorValue = value; }
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Reports the sensor register this action writes, identified by its current name, as the
		/// last input it touches.
		/// </summary>
		[Browsable(false)]
		public override LastInputData LastInputData
		{
			get { return new LastInputData(ResponseCondition.ArgumentType.SensorRegister, SensorName); }
		}

		public static byte ActionCode = 0x97;

		public override string GetDescriptionId()
		{
			return "InitializeSensor";
		}

		/// <summary>
		/// Parameters are the sensor name and then a decimal value, as in "Set Sensor Level = 5".
		/// An unknown name or a value outside 0..255 throws with the source line.
		/// </summary>
		public static new ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionLoadSensor action = new ActionLoadSensor();
			action.configuration = configuration;

			int n = ConfigListItem.GetListItemNumber(configuration.SensorResponses, parameters[0]);
			if (n == -1)
				throw new Exception(String.Format("Sensor name not present in configuration: {0}", line));
			action.sensorNumber = (byte) n;

			// Values outside 0..255 are rejected, so the cast below cannot wrap.
			if (!int.TryParse(parameters[1], out n) || n < 0 || n > 255)
				throw new Exception(String.Format("Invalid sensor value: {0}", line));
			action.sensorValue = (byte) n;

			return action;
		}

		public override byte[] Encode()
		{
			byte[] codes = new byte[3];

			codes[0] = ActionCode;
			codes[1] = sensorNumber;
			codes[2] = sensorValue;

			return codes;
		}

		private static string template = "Set Sensor {0} = {1}";

		public override string ToSource()
		{
			// Uses the same name lookup as SensorName, so the written name follows the current
			// configuration.
			return String.Format(template, ConfigListItem.GetListItemName(configuration.SensorResponses, sensorNumber), sensorValue.ToString()) + DescriptionSuffix;
		}

		/// <summary>
		/// Reads the two bytes after the action code and advances index by 3 to the next action.
		/// </summary>
		public static new ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionLoadSensor action = new ActionLoadSensor();
			action.configuration = configuration;

			action.sensorNumber = codes[index + 1];
			action.sensorValue = codes[index + 2];
			index += 3;

			return action;
		}

		#endregion
	}
}
