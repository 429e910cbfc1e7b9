using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// A keypad module; its data is not part of the panel image
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(KT03))]
	public abstract class Keypad : ConfigListItem
	{
		public enum KeypadType
		{
			KT03
		}

		private KeypadType type;
		private string version = "Unknown";

		protected Keypad()
		{
			baseNumber = 1;
			panelData = false;
		}

		[XmlAttribute, SortedProperty(1), SRSortedCategory("KeypadProperties", 0), SRDisplayName("KeypadId"), PropertyFeel("editupdown")]
		public override int Number
		{
			get { return number; }
			set { number = value; }
		}

		[XmlAttribute, SortedProperty(2), SRSortedCategory("KeypadProperties", 0), SRDisplayName("Name"), PropertyValidator(typeof(PropertyValidatorName))]
		public override string Name
		{
			get { return name; }
			set { name = value; }
		}

		[XmlAttribute, SortedProperty(3), ReadOnly(true), SRSortedCategory("KeypadProperties", 0), SRDisplayName("Type")]
		public KeypadType Type
		{
			get { return type; }
			set { type = value; }
		}

		[XmlAttribute, SortedProperty(4), ReadOnly(true), SRSortedCategory("KeypadProperties", 0), SRDisplayName("Version"), SRDescription("_ModuleVersion")]
		public string Version
		{
			get { return version; }
			set { version = value; }
		}

		public override string ToCCL()
		{
			return "";
		}

		public override void Encode()
		{
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
		}

		public override string GetIoData(string name)
		{
			return "";
		}

		/// <summary>
		/// Updates the keypad list from the keypads the panel can see. A keypad found again keeps
		/// its pages and settings; one that does not answer stays in the list.
		/// </summary>
		public static void Scan(Configuration configuration, ComfortPanel panel)
		{
			List<Keypad> list = new List<Keypad>();
			for (int number = 1; number <= 8; number++)
			{
				// Keypads 1 to 8 are modules 0x41 to 0x48, so keypad 2 is asked with "u?42".
				string request = string.Format("u?{0:X2}", number + 0x40);
				string reply = panel.RequestUcm(request, request, 2000, true, 1);
				Keypad keypad = Array.Find(configuration.Keypads, k => k.Number == number);
				if (reply != null && reply.Length >= 10 && reply.Substring(4, 2) != "FF")
				{
					int major = int.Parse(reply.Substring(6, 2), NumberStyles.AllowHexSpecifier);
					int minor = int.Parse(reply.Substring(8, 2), NumberStyles.AllowHexSpecifier);
					if (keypad == null)
						keypad = new KT03(configuration) { Number = number, Name = string.Format("Keypad{0:d2}", number) };
					keypad.Version = (major == 0 && minor == 0) ? "Unknown" : string.Format("{0}.{1}", major, minor);
				}
				if (keypad != null)
					list.Add(keypad);
			}
			configuration.Keypads = list.ToArray();
			configuration.UpdateKeypads();
		}
	}
}
