/*
 * Represents one RIO or SCS module as a list item holding an id, name, type and read-only firmware
 * version. Its encode, decode, CCL and io map overrides produce nothing. Scan polls the panel at
 * each module id from 1 to the io map's "maxswitchmod" value and builds a replacement list from
 * the replies. A module that does not reply keeps its existing configured entry, if one exists.
 * The new array then replaces configuration.ScsRios, the module count in configuration.Modules is
 * updated, and UpdateScsRio is called.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Globalization;

namespace Comfort
{
	[Serializable()]
	public class ScsRio : ConfigListItem
	{
		public static int[] KeypadTypes = new int[]{ 4, 4, 5 };

		public enum ScsRioType
		{
			RIO = 0,
			SCS = 1
		}

		ScsRioType type = ScsRioType.RIO;
		string version = "Unknown";

		/// <summary>
		/// Unique module id
		/// </summary>
		[
		SRDisplayNameAttribute("Id"),
		SRDescriptionAttribute("_ScsRioId"),
		SRSortedCategoryAttribute("ScsRioProperties", 0),
		VisualHint.SmartPropertyGrid.SortedPropertyAttribute(1),
		XmlAttribute,
		PropertyFeel("editupdown")
		]
		public override int Number
		{
			get {return number;}
			set	{number = value;}
		}

		/// <summary>
		/// Unique module descriptive name
		/// </summary>
		[
		SRSortedCategoryAttribute("ScsRioProperties", 0),
		SRDisplayNameAttribute("Name"),
		SRDescriptionAttribute("_ScsRioName"),
		VisualHint.SmartPropertyGrid.SortedPropertyAttribute(2),
		VisualHint.SmartPropertyGrid.PropertyValidatorAttribute(typeof(PropertyValidatorName)),
		XmlAttribute
		]
		public override string Name
		{
			get {return name;}
			set {name = value;}
		}

		/// <summary>
		/// Type of module (RIO or SCS)
		/// </summary>
		[
		SRSortedCategoryAttribute("ScsRioProperties", 0),
		SRDisplayNameAttribute("Type"),
		SRDescriptionAttribute("_ScsRioType"),
		VisualHint.SmartPropertyGrid.SortedPropertyAttribute(3),
		VisualHint.SmartPropertyGrid.PropertyFeelAttribute("list"),
		XmlAttribute
		]
		public ScsRioType Type
		{
			get {return type;}
			set {type = value;}
		}

		/// <summary>
		/// Firmware version of module
		/// </summary>
		[
		SRSortedCategoryAttribute("ScsRioProperties", 0),
		SRDisplayNameAttribute("Version"),
		SRDescriptionAttribute("_ModuleVersion"),
		VisualHint.SmartPropertyGrid.SortedPropertyAttribute(4),
		XmlAttribute,
		ReadOnly(true)
		]
		public string Version
		{
			get {return version;}
			set {version = value;}
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public ScsRio()
		{
			// A base number of 1 makes GetListItem map module 1 to index 0. Clearing panelData
			// makes ShowLocations false, so the report table gets no Locations column.
			baseNumber = 1;
			panelData = false;
		}

		/// <summary>
		/// Constructor specifying parent and module name
		/// </summary>
		/// <param name="parent">parent object</param>
		/// <param name="name">name of listed item</param>
		public ScsRio(Comfort.Configuration parent, string name) : base(parent, name)
		{
			baseNumber = 1;
			panelData = false;
		}

		/// <summary>
		/// Write out all attributes
		/// </summary>
		public override string ToCCL()
		{
			return "";
		}

		/// <summary>
		/// Encode modules for download
		/// </summary>
		public override void Encode()
		{
		}

		/// <summary>
		/// Decode modules for upload
		/// </summary>
		public override void Decode()
		{
		}

		public override void GetIoMapRange(System.Collections.Generic.List<IoMapRange> rangeList)
		{
		}

		public override string GetIoData(string name)
		{
			return "";
		}

		/// <summary>
		/// report heading for modules
		/// </summary>
		/// <returns></returns>
		static public string GetHeading()
		{
			// Print finds this method by reflection and invokes it with no target, so it must stay
			// static and take no parameters.
			return "ScsRios";
		}

		static public void Scan(Configuration configuration, ComfortPanel panel)
		{
			List<ScsRio> newList = new List<ScsRio>();
			
			for (int panelNumber = 1; panelNumber <= configuration.IoMap.GetValue("maxswitchmod"); panelNumber++)
			{
				// The address is the module id plus 80 in two hex digits; for example, id 1 gives
				// "u?51".
				string address = string.Format("u?{0:X2}", panelNumber + 80);
				string result = panel.RequestUcm(address, address, 2000, true, 1);
				// Characters 4 to 9 hold three hex pairs (type code, major, minor), hence the
				// minimum length of 10. A type code of "FF" is treated as no module at that id.
				if (result != null && result.Length >= 10 && result.Substring(4,2) != "FF")
				{
					// Determine type of module
					int moduleCode = int.Parse(result.Substring(4,2), NumberStyles.AllowHexSpecifier);
					// Code 2 means SCS; any other code means RIO. For example, a reply whose
					// characters 4 to 9 are "020103" gives SCS, version "1.3".
					ScsRioType moduleType = moduleCode == 2 ? ScsRioType.SCS : ScsRioType.RIO;

					// Determine version
					int major = int.Parse(result.Substring(6, 2), NumberStyles.AllowHexSpecifier);
					int minor = int.Parse(result.Substring(8, 2), NumberStyles.AllowHexSpecifier);
					string version;
					if (major == 0 && minor == 0)
						version = "Unknown";
					else
						version = string.Format("{0}.{1}", major, minor);

					// add new module
					newList.Add(new ScsRio(configuration, string.Format("ScsRio{0:d2}", panelNumber)) {Number = panelNumber, Type = moduleType, Version = version});
				}
				else
					for (int j = 0; j < configuration.ScsRios.Length; j++)
					{
						// With no valid reply, the previously configured module with the same
						// number is carried over unchanged; if there is none, that id is left out.
						ScsRio rioScs = configuration.ScsRios[j];
						if (rioScs.Number == panelNumber)
						{
							newList.Add(rioScs);
							break;
						}
					}
			}
			
			configuration.ScsRios = newList.ToArray();
			// Ids are scanned in ascending order, so the last entry has the highest id. Modules at
			// 1 and 3 give 3, and an empty list gives 0.
			configuration.Modules.ScsRio = configuration.ScsRios.Length > 0 ? configuration.ScsRios[configuration.ScsRios.Length-1].Number : 0;
			configuration.UpdateScsRio();
		}
	}
}
