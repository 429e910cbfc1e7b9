/*
 * Property grid validators for configuration values, each overriding Check to decide whether a
 * value is acceptable; every one returns true for null. On failure they write a localized text
 * from SR.GetString into the shared static PropertyValidatorBase.Message. Several clear Message
 * first and report success as Message still being empty, so the last rule to fail decides the text
 * shown. PropertyValidatorName and PropertyValidatorNameDup apply the same name rules, and the
 * latter also rejects a name another list item already uses. Others check a sound frequency, a
 * two-digit hex byte, a float range, phone numbers and sign-in codes.
 */
using System.Collections.Generic;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Validates a name
	/// </summary>
	public class PropertyValidatorName : PropertyValidatorBase
	{
		public override bool Check(object value, bool modify)
		{
			// Message is static and shared, so it is cleared first; a stale text left by an
			// earlier check would make the final length test fail.
			PropertyValidatorBase.Message = "";
			if (value == null) return true;

			string svalue = value as string;

			if (svalue.Length == 0)
			{
				PropertyValidatorBase.Message = SR.GetString("NameBlank");
			}
			else
			{
				for (int i = 0; i < svalue.Length; i++)
				{
					char c = svalue[i];
					// The first character must be a letter, and the rest letters, digits, '-' or
					// '_'. So "9ab" gives NameMustStartWithLetter and "a b" gives
					// NameInvalidCharacter. char.IsLetter also accepts non-ASCII letters.
					if (i == 0 && !char.IsLetter(c))
					{
						PropertyValidatorBase.Message = SR.GetString("NameMustStartWithLetter");
						break;
					}

					if (!char.IsLetterOrDigit(c) && c != '-' && c != '_')
					{
						PropertyValidatorBase.Message = SR.GetString("NameInvalidCharacter");
						break;
					}
				}

				// Length is tested after the character loop and overwrites its message, so a
				// 20-character name containing a space reports ValueTooLong.
				if (svalue.Length > 16) PropertyValidatorBase.Message = string.Format(SR.GetString("ValueTooLong"), 16);
			}

			return PropertyValidatorBase.Message.Length == 0;
		}
	}

	/// <summary>
	/// Validates a name
	/// </summary>
	public class PropertyValidatorNameDup : PropertyValidatorBase
	{
		/// <summary>
		/// objectList is the list whose names must stay unique, and number identifies the item
		/// being edited so that its own current name does not count as a clash.
		/// </summary>
		Configuration configuration;
		object objectList;
		int number;
		public PropertyValidatorNameDup(Configuration configuration, object objectList, int number)
		{
			this.configuration = configuration;
			this.objectList = objectList;
			this.number = number;
		}

		public override bool Check(object value, bool modify)
		{
			PropertyValidatorBase.Message = "";
			if (value == null) return true;

			string svalue = value as string;

			if (svalue.Length == 0)
			{
				PropertyValidatorBase.Message = SR.GetString("NameBlank");
			}
			else
			{
				for (int i = 0; i < svalue.Length; i++)
				{
					char c = svalue[i];
					if (i == 0 && !char.IsLetter(c))
					{
						PropertyValidatorBase.Message = SR.GetString("NameMustStartWithLetter");
						break;
					}

					if (!char.IsLetterOrDigit(c) && c != '-' && c != '_')
					{
						PropertyValidatorBase.Message = SR.GetString("NameInvalidCharacter");
						break;
					}
				}

				if (svalue.Length > 16) PropertyValidatorBase.Message = string.Format(SR.GetString("ValueTooLong"), 16);
			}

			// check for a duplicate
			if (PropertyValidatorBase.Message.Length == 0 && objectList is System.Collections.IEnumerable)
			{
				foreach (ConfigListItem li in (System.Collections.IEnumerable)objectList)
				{
					if (li.Number != number && string.Compare(svalue, li.Name, true) == 0)
					{
						PropertyValidatorBase.Message = SR.GetString("DuplicateName");
						break;
					}
				}
			}

			return PropertyValidatorBase.Message.Length == 0;
		}
	}

	/// <summary>
	/// Validates the sound frequency
	/// </summary>
	public class PropertyValidatorSoundFrequency : PropertyValidatorBase
	{
		/// <summary>
		/// Override of Check
		/// </summary>
		public override bool Check(object value, bool modify)
		{
			if (value == null)
				return true;

			int frequency = (int)value;

			// Zero is accepted on its own; otherwise the frequency must be 150 to 2400 inclusive,
			// so 100 fails and 150 passes. The cast needs a boxed int.
			if (frequency != 0 && (frequency < 150 || frequency > 2400))
			{
				PropertyValidatorBase.Message = SR.GetString("InvalidSoundFrequency");
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Validates a minimun and maximum range of hex values (represents one hex byte)
	/// </summary>
	public class PropertyValidatorMinMaxHex : PropertyValidatorBase
	{
		private int minimum = 0;
		private int maximum = 255;
		/// <summary>
		/// Instantiate the validator with its minimum and maximum
		/// </summary>
		/// <param name="minimum">minimum value</param>
		/// <param name="maximum">maximum value</param>
		public PropertyValidatorMinMaxHex(int minimum, int maximum)
		{
			this.minimum = minimum;
			this.maximum = maximum;
		}

		/// <summary>
		/// Override the Check
		/// </summary>
		public override bool Check(object value, bool modify)
		{
			if (value == null) return true;

			int val;
			// The value must be exactly two hex digits within the range. "0A" is 10 and passes for
			// 0..255, "A" fails on length, and "0x0A" fails to parse because AllowHexSpecifier
			// takes no prefix.
			if (!int.TryParse((string)value, System.Globalization.NumberStyles.AllowHexSpecifier, null, out val) ||
				val < minimum || val > maximum || ((string)value).Length != 2)
			{
				PropertyValidatorBase.Message = string.Format(SR.GetString("InvalidMinMaxHex"), minimum, maximum);
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Validates a minimun and maximum range of float values
	/// </summary>
	public class PropertyValidatorMinMaxFloat : PropertyValidatorBase
	{
		private float minimum;
		private float maximum;
		private int decimalPlaces;

		/// <summary>
		/// Instantiate the validator with its minimum and maximum
		/// </summary>
		/// <param name="minimum">minimum value</param>
		/// <param name="maximum">maximum value</param>
		public PropertyValidatorMinMaxFloat(float minimum, float maximum)
			: this(minimum, maximum, 1) {}

		/// <summary>
		/// decimalPlaces only chooses the message: 2 selects InvalidMinMaxFloat2 and any other
		/// value the one-decimal text. The range check itself is inclusive at both ends.
		/// </summary>
		public PropertyValidatorMinMaxFloat(float minimum, float maximum, int decimalPlaces)
		{
			this.minimum = minimum;
			this.maximum = maximum;
			this.decimalPlaces = decimalPlaces;
		}

		/// <summary>
		/// Override the Check
		/// </summary>
		public override bool Check(object value, bool modify)
		{
			if (value == null) return true;

			if ((float)value >= minimum && (float)value <= maximum)
				return true;

			string msg = decimalPlaces == 2 ? SR.GetString("InvalidMinMaxFloat2") : SR.GetString("InvalidMinMaxFloat");
			PropertyValidatorBase.Message = string.Format(msg, minimum, maximum);
			return false;
		}
	}

	/// <summary>
	/// Validates the IR number of bytes
	/// </summary>
	public class PropertyValidatorIrTx : PropertyValidatorBase
	{
		private IrTx[] irTxs;
		private int maximum;
		/// <summary>
		/// Instantiate the validator with its IR transmitters and maximum
		/// </summary>
		/// <param name="irTxs">Ir Txs</param>
		/// <param name="maximum">maximum value</param>
		public PropertyValidatorIrTx(IrTx[] irTxs, int maximum)
		{
			this.irTxs = irTxs;
			this.maximum = maximum;
		}

		/// <summary>
		/// Override the Check
		/// </summary>
		public override bool Check(object value, bool modify)
		{
			if (value == null) return true;

			PropertyValidatorBase.Message = string.Format(SR.GetString("ExceededMaxIrBytes"), maximum);
			return false;
		}
	}

	public class PropertyValidatorPhoneNumber : PropertyValidatorBase
	{
		public override bool Check(object value, bool modify)
		{
			PropertyValidatorBase.Message = "";
			if (value == null) return true;

			string svalue = value as string;

			// Only digits, ',', '*' and '#' are allowed, and an empty string passes. A length over
			// 20 is checked last and replaces any character message.
			for (int i = 0; i < svalue.Length; i++)
			{
				char c = svalue[i];

				if (char.IsDigit(c) || c == ',' || c == '*' || c == '#') continue;

				PropertyValidatorBase.Message = SR.GetString("PhoneNumberInvalidCharacter");
				break;
			}

			if (svalue.Length > 20) PropertyValidatorBase.Message = string.Format(SR.GetString("ValueTooLong"), 20);
			return PropertyValidatorBase.Message.Length == 0;
		}
	}

	public class PropertyValidatorSignInCode : PropertyValidatorBase
	{
		public override bool Check(object value, bool modify)
		{
			PropertyValidatorBase.Message = "";
			if (value == null) return true;

			string svalue = value as string;

			// Digits only, at most 6, and an empty string passes. So "12a" fails with
			// InvalidSignIn and "1234567" with ValueTooLong.
			for (int i = 0; i < svalue.Length; i++)
			{
				char c = svalue[i];

				if (char.IsDigit(c)) continue;

				PropertyValidatorBase.Message = SR.GetString("InvalidSignIn");
				break;
			}

			if (svalue.Length > 6) PropertyValidatorBase.Message = string.Format(SR.GetString("ValueTooLong"), 6);
			return PropertyValidatorBase.Message.Length == 0;
		}
	}
}
