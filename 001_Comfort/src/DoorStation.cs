using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Represents a Door Station module
	/// </summary>
	[Serializable]
	public class DoorStation : ConfigListItem
	{
		/// <summary>
		/// Shown until a scan reads a version from the panel.
		/// </summary>
		private string version = "Unknown";

		public DoorStation()
		{
			baseNumber = 1;
			panelData = false;
		}

		public DoorStation(Configuration parent, string name)
			: base(parent, name)
		{
			baseNumber = 1;
			panelData = false;
		}

		#region Public Properties

		[XmlAttribute] [SortedProperty(1)] [SRSortedCategory("DoorStationProperties"  , 0)] [SRDisplayName("Id")] [SRDescription("_DoorStationId")] [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 3)] [PropertyFeel("editupdown")]
		public override int Number
		{
			get { return number; }
			set { number = value; }
		}

		[XmlAttribute] [SortedProperty(2)] [SRSortedCategory("DoorStationProperties" , 0)] [SRDisplayName("Name")] [SRDescription("_DoorStationName")] [PropertyValidator(typeof(PropertyValidatorName))]
		public override string Name
		{
			get { return name; }
			set { name = value; }
		}

		[XmlAttribute] [SortedProperty(3)]	[ReadOnly(true)] [SRSortedCategory("DoorStationProperties", 0)] [SRDisplayName("Version")] [SRDescription("_ModuleVersion")]
		public string Version
		{
			get { return version; }
			set { version = value; }
		}

		#endregion Public Properties

		/// <summary>
		/// Converts to ccl equivalent
		/// </summary>
		public override string ToCCL()
		{
			// Door stations add nothing to the CCL text and keep no data in the configuration
			// image, so these overrides are empty.
			return "";
		}

		/// <summary>
		/// Encodes to the Config image
		/// </summary>
		public override void Encode()
		{
		}

		/// <summary>
		/// Decodes from the image
		/// </summary>
		public override void Decode()
		{
		}

		/// <summary>
		/// Adds the IoMap ranges that define where this object is located in the configuration image
		/// </summary>
		public override void GetIoMapRange(List <IoMapRange> rangeList)
		{
		}

		/// <summary>
		/// Returns "(address) = value" for a property name, or "" for a name not handled here.
		/// </summary>
		public override string GetIoData(string name)
		{
			return "";
		}

		public static string GetHeading()		//used in resx and property grid
		{
			return "DoorStations";
		}

		/// <summary>
		/// Repopulates the collection according to the door stations the panel can see
		/// </summary>
		public static void Scan( Configuration configuration, ComfortPanel panel)
		{
			List<DoorStation> list = new List<DoorStation>();

			for(int number = 1; number <= 3; number++)
			{
				// Door stations 1 to 3 use hex cell addresses 31 to 33, giving for example "u?31".
				string cellNumber = String.Format("u?{0:X2}",number + 0x30);		//start from address 0x31 through to 0x33

				// A null reply is treated the same as an absent station.
				string image = panel.RequestUcm(cellNumber, cellNumber, 2000, true, 1);			//2000ms timeout, goodLength=1

				// Characters 4-5 set to "FF" mean no station there; characters 6-9 carry two hex
				// bytes for the version.
				if(image != null && image.Length >= 10 && image.Substring(4,2) != "FF")
				{
					int facNo = int.Parse(image.Substring(6,2),System.Globalization.NumberStyles.AllowHexSpecifier);
					int verNo = int.Parse(image.Substring(8,2),System.Globalization.NumberStyles.AllowHexSpecifier);
					// Two zero bytes mean no version was reported, so "Unknown" is kept.
					string versionName = (facNo == 0 && verNo == 0) ?
						"Unknown" : string.Format("{0}.{1}" , facNo, verNo);

					list.Add(new DoorStation(configuration, String.Format("DoorStation{0:d2}", number))
					{
						Number = number,
						Version = versionName
					});
				}
				else
				{
					// When a station does not reply, an existing entry with the same number is
					// kept, so configured stations survive a failed scan.
					foreach(DoorStation item in configuration.DoorStations)
					{
						if(item.Number == number)
						{
							list.Add(item);
							break;
						}
					}
				}

			}

			//make the door station list specific to this panel
			configuration.DoorStations = list.ToArray();

			// Takes the number of the last entry, which is the highest because the loop runs in
			// ascending order; 0 when no stations exist.
			configuration.Modules.Doorstations = configuration.DoorStations.Length > 0 ? 
				configuration.DoorStations[configuration.DoorStations.Length-1].Number : 0;

			configuration.UpdateDoorStations();
		}

    }
}
