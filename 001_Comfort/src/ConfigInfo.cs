/*
 * Holds the general information of a Comfort configuration: customer and installer contact
 * details, system firmware and vocabulary version numbers, and the settings of the last UCM
 * connection. Each value is a public property whose attributes place it in a SmartPropertyGrid
 * category and row position and mark it for XmlSerializer as an XML attribute. A few display-only
 * properties are computed on each read from the parent Configuration's FileInfo or from the stored
 * last-write time. ToCCL turns the customer fields into quoted Key="value" lines, while the
 * encode, decode and IO-map overrides do nothing for this item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	#region ConfigInfo
	/// <summary>
	/// [Serializable] lets runtime serialization copy every field, including the private backing
	/// fields, whereas XmlSerializer works from the public read-write properties marked below.
	/// </summary>
	[Serializable()]
	public class ConfigInfo : ConfigItem
	{
		/// <summary>
		/// System version values start at zero. Their properties are read-only in the grid but keep
		/// public setters, because XmlSerializer needs a setter to restore an attribute when a
		/// configuration is loaded.
		/// </summary>
		int							comfortFileSystem = 0;
		int							comfortFirmware = 0;
		int							comfortVersion = 0;
		int							comfortRevision = 0;
		int							comfortVocab = 0;
		bool						comfortVocabCustom = false;
		int							sysVocabVersion = 0;
		int							userVocabVersion = 0;
		int							lcdTextVersion = 0;
		int							lcdKpMinVersion = 0;
		int							ucmType = 0;
		int							ucmVersion = 0;
		int							ucmRevision = 0;

		/// <summary>
		/// Category order comes from the second argument of SRSortedCategoryAttribute
		/// (CustomerDetails 1, InstallationDetails 2, FileProperties 3, SystemProperties 4,
		/// LastConnectionProperties 5). Row order within a category comes from
		/// SortedPropertyAttribute, so a new property should be given numbers that fit this
		/// sequence.
		/// </summary>
		[								
			  SRSortedCategoryAttribute("CustomerDetails", 1)
		,	  SRDisplayNameAttribute("CustomerName")
		,	  XmlAttributeAttribute()
		,     SortedPropertyAttribute(1)
		]
		public string CustomerName { get { return customerName; } set { customerName = value; } }
		string	customerName = "";

		/// <summary>
		/// The multiline edit look and feel, with a height multiplier of 5, gives the address a
		/// taller grid row. ToCCL later splits this text on newlines into four address lines.
		/// </summary>
		[								
            SRSortedCategoryAttribute("CustomerDetails", 1)
		,	  SRDisplayNameAttribute("Address")
		,	  XmlAttributeAttribute()
          ,   PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyMultilineEditLook))
          ,   SRDescriptionAttribute("_MultiLine")
          ,   PropertyFeelAttribute("multilineedit")
          ,   PropertyHeightMultiplierAttribute(5)
          ,   SortedPropertyAttribute(2)

		]
		public string Address { get { return address; } set { address = value; } }
		string	address = "";

		/// <summary>
		/// Phone numbers are kept as free text; nothing here checks their format.
		/// </summary>
		[										
            SRSortedCategoryAttribute("CustomerDetails", 1)
		,	   SRDisplayNameAttribute("HomePhoneNumber")
		,	   XmlAttributeAttribute()
          ,     SortedPropertyAttribute(3)
		]
		public string HomePhone { get { return homePhone; } set { homePhone = value; } }
		string	homePhone = "";

		[										
            SRSortedCategoryAttribute("CustomerDetails", 1)
		,	   SRDisplayNameAttribute("OfficePhoneNumber")
		,	   XmlAttributeAttribute()
          ,   SortedPropertyAttribute(4)
		]
		public string OfficePhone { get { return officePhone; } set { officePhone = value; } }
		string	officePhone = "";

		/// <summary>
		/// Installer details are stored in the XML but are not written by ToCCL.
		/// </summary>
		[										
            SRSortedCategoryAttribute("InstallationDetails", 2)
		,	   SRDisplayNameAttribute("InstallerName")
		,	   XmlAttributeAttribute()
          ,   SortedPropertyAttribute(1)
		]
		public string InstallerName { get { return installerName; } set { installerName = value; } }
		string	installerName = "";

		[										
            SRSortedCategoryAttribute("InstallationDetails", 2)
		,	  SRDisplayNameAttribute("InstallerCompany")
		,	  XmlAttributeAttribute()
          ,     SortedPropertyAttribute(2)
		]
		public string InstallerCompany { get { return installerCompany; } set { installerCompany = value; } }
		string	installerCompany = "";

		[										
            SRSortedCategoryAttribute("InstallationDetails", 2)
		,	  SRDisplayNameAttribute("InstallerAddress")
		,	   XmlAttributeAttribute()
          ,   PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyMultilineEditLook))
          ,   SRDescriptionAttribute("_MultiLine")
          ,   PropertyFeelAttribute("multilineedit")
          ,     PropertyHeightMultiplierAttribute(5)
          ,   SortedPropertyAttribute(3)
		]
		public string InstallerAddress { get { return installerAddress; } set { installerAddress = value; } }
		string	installerAddress = "";

		[										
            SRSortedCategoryAttribute("InstallationDetails", 2)
		,	   SRDisplayNameAttribute("InstallerPhoneNumber")
		,	   XmlAttributeAttribute()
          , SortedPropertyAttribute(4)
		]
		public string InstallerPhone { get { return installerPhone; } set { installerPhone = value; } }
		string	installerPhone = "";

		[										
            SRSortedCategoryAttribute("InstallationDetails", 2)
		,	   SRDisplayNameAttribute("InstallerEmail")
		,	   XmlAttributeAttribute()
          ,     SortedPropertyAttribute(5)
		]
		public string InstallerEmail { get { return installerEmail; } set { installerEmail = value; } }
		string	installerEmail = "";

		[										
            SRSortedCategoryAttribute("InstallationDetails", 2)
		,	   SRDisplayNameAttribute("Reference")
		,	   XmlAttributeAttribute()
          ,   SortedPropertyAttribute(6)
		]
		public string Reference { get { return reference; } set { reference = value; } }
		string	reference = "";

		[										
            SRSortedCategoryAttribute("InstallationDetails", 2)
		,	   SRDisplayNameAttribute("Comments")
		,	   XmlAttributeAttribute()
          ,   PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyMultilineEditLook))
          ,   SRDescriptionAttribute("_MultiLine")
          ,   PropertyFeelAttribute("multilineedit")
          ,   PropertyHeightMultiplierAttribute(5)
          ,   SortedPropertyAttribute(7)
		]
		public string Comments { get { return comments; } set { comments = value; } }
		string	comments = "";

		/// <summary>
		/// WrittenBy has only a getter, so XmlSerializer skips it. It joins the parent's FileInfo
		/// CreatedBy and Version with a space, and both it and CreationTime depend on parent having
		/// been set.
		/// </summary>
		[
            SRSortedCategoryAttribute("FileProperties", 3)
		,	  SRDisplayNameAttribute("CreatedBy")
		,	  SRDescriptionAttribute("_CreatedBy")
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(1)
		]
		public string WrittenBy
		{
			get
			{
				return String.Format("{0} {1}", parent.FileInfo.CreatedBy, parent.FileInfo.Version);
			}
		}

		[
          SRSortedCategoryAttribute("FileProperties", 3)
		,	  SRDisplayNameAttribute("CreationTime")
		,	  SRDescriptionAttribute("_CreationTime")
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(2)
		]
		public string CreationTime
		{
			get
			{
				// The text follows the dd-MMM-yyyy pattern, so the month abbreviation comes from
				// the current culture. It is built on every read rather than stored.
				return parent.FileInfo.DateTime.ToString("dd-MMM-yyyy hh:mm:ss");
			}
		}


		[
			  SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("ComfortFileSystem")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(1)
		]
		public int ComfortFileSystem { get { return comfortFileSystem; } set { comfortFileSystem = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("ComfortFirmware")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(2)
		]
		public int ComfortFirmware { get { return comfortFirmware; } set { comfortFirmware = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("ComfortVersion")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(3)
		]
		public int ComfortVersion { get { return comfortVersion; } set { comfortVersion = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("ComfortRevision")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(4)
		]
		public int ComfortRevision { get { return comfortRevision; } set { comfortRevision = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("ComfortVocab")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(5)
		]
		public int ComfortVocab { get { return comfortVocab; } set { comfortVocab = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("ComfortVocabCustom")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(6)
		]
		public bool ComfortVocabCustom { get { return comfortVocabCustom; } set { comfortVocabCustom = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("SysVocabVersion")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(7)
		]
		public int SysVocabVersion { get { return sysVocabVersion; } set { sysVocabVersion = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("UserVocabVersion")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(8)
		]
		public int UserVocabVersion { get { return userVocabVersion; } set { userVocabVersion = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("LcdTextVersion")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(9)
		]
		public int LcdTextVersion { get { return lcdTextVersion; } set { lcdTextVersion = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("LcdKpMinVersion")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(10)
		]
		public int LcdKpMinVersion { get { return lcdKpMinVersion; } set { lcdKpMinVersion = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("UcmType")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(11)
		]
		public int UcmType { get { return ucmType; } set { ucmType = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("UcmVersion")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(12)
		]
		public int UcmVersion { get { return ucmVersion; } set { ucmVersion = value; } }

		[
            SRSortedCategoryAttribute("SystemProperties", 4)
		,	  SRDisplayNameAttribute("UcmRevision")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(13)
		]
		public int UcmRevision { get { return ucmRevision; } set { ucmRevision = value; } }


		/// <summary>
		/// The real last-write time is stored as an XML attribute but hidden from the grid.
		/// DateTime.MinValue marks a configuration that has never been written.
		/// </summary>
		[						
		  XmlAttributeAttribute()
		,BrowsableAttribute(false)
		]
		public DateTime TimeOfLastWrite	{ get { return timeOfLastWrite; } set { timeOfLastWrite = value; } }
		DateTime		timeOfLastWrite = DateTime.MinValue;

		/// <summary>
		/// XmlIgnore keeps this formatted copy out of the file. Sort order 0 puts it ahead of the
		/// connection settings numbered 1 to 6.
		/// </summary>
		[
            SRSortedCategoryAttribute("LastConnectionProperties", 5)
		,	  SRDisplayNameAttribute("TimeOfLastWrite")
		,	  SRDescriptionAttribute("_TimeOfLastWrite")
		,	  XmlIgnoreAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(0)
		]
		public string TimeOfLastWriteDisplay
		{
			get
			{
				// For the MinValue sentinel the grid shows an empty string instead of a year-one
				// date.
				return timeOfLastWrite == DateTime.MinValue ? "" : timeOfLastWrite.ToString("dd-MMM-yyyy hh:mm:ss");
			}
		}

		/// <summary>
		/// UcmInterface is the value the following connection properties are filtered on: serial
		/// port and handshake carry Serial, network address and port carry Network, and the serial
		/// number carries USB.
		/// </summary>
		[
            SRSortedCategoryAttribute("LastConnectionProperties", 5)
		,	  SRDisplayNameAttribute("UcmInterface")
		,	  SRDescriptionAttribute("_UcmInterface")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
          ,   SortedPropertyAttribute(1)
		]
		public string UcmInterface { get { return ucmInterface; } set { ucmInterface = value; } }
		string	ucmInterface = "";


		[
            SRSortedCategoryAttribute("LastConnectionProperties", 5)
		,	  SRDisplayNameAttribute("SerialPort")
		,	  SRDescriptionAttribute("_SerialPort")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
		,	  DynamicPropertyFilterAttribute("UcmInterface", "Serial")
          ,   SortedPropertyAttribute(2)
		]
		public string UcmSerialPort { get { return ucmSerialPort; } set { ucmSerialPort = value; } }
		string	ucmSerialPort = "";


		[
            SRSortedCategoryAttribute("LastConnectionProperties", 5)
		,	  SRDisplayNameAttribute("Handshake")
		,	  SRDescriptionAttribute("_Handshake")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
		,	  DynamicPropertyFilterAttribute("UcmInterface", "Serial")
          ,   SortedPropertyAttribute(3)
		]
		public string UcmHandshake { get { return ucmHandshake; } set { ucmHandshake = value; } }
		string	ucmHandshake = "";


		[
            SRSortedCategoryAttribute("LastConnectionProperties", 5)
		,	  SRDisplayNameAttribute("NetworkAddress")
		,	  SRDescriptionAttribute("_NetworkAddress")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
		,	  DynamicPropertyFilterAttribute("UcmInterface", "Network")
          ,   SortedPropertyAttribute(4)
		]
		public string UcmNetworkAddress { get { return ucmNetworkAddress; } set { ucmNetworkAddress = value; } }
		string	ucmNetworkAddress = "";

		[
            SRSortedCategoryAttribute("LastConnectionProperties", 5)
		,	  SRDisplayNameAttribute("NetworkPort")
		,	  SRDescriptionAttribute("_NetworkPort")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
		,	  DynamicPropertyFilterAttribute("UcmInterface", "Network")
          ,   SortedPropertyAttribute(5)
		]
		public string UcmNetworkPort { get { return ucmNetworkPort; } set { ucmNetworkPort = value; } }
		string	ucmNetworkPort = "";


		/// <summary>
		/// The grid shows this as SerialNumber, but an XmlAttributeAttribute without a name uses
		/// the property name, so the file stores it as UsbUcmSerialNumber.
		/// </summary>
		[
            SRSortedCategoryAttribute("LastConnectionProperties", 5)
		,	  SRDisplayNameAttribute("SerialNumber")
		,	  SRDescriptionAttribute("_UsbUcmSerialNumber")
		,	  XmlAttributeAttribute()
		,	  ReadOnlyAttribute(true)
		,	  DynamicPropertyFilterAttribute("UcmInterface", "USB")
          ,   SortedPropertyAttribute(6)
		]
		public string UsbUcmSerialNumber { get { return usbUcmSerialNumber; } set { usbUcmSerialNumber = value; } }
		string	usbUcmSerialNumber = "";

		[
		  XmlAttributeAttribute()
		, BrowsableAttribute(false)
		]
		public UcmKnx.GroupAddressSystem KnxGroupAddressSystem { get { return knxGroupAddressSystem; } set { knxGroupAddressSystem = value; } }
#pragma warning disable 0612
			UcmKnx.GroupAddressSystem	knxGroupAddressSystem;	//need it here for existing Configurations
#pragma warning restore 0612


		/// <summary>
		/// Both constructors clear panelData, which comes from ConfigItem. Only the second passes
		/// an owning Configuration to the base, and WrittenBy and CreationTime read it through
		/// parent.
		/// </summary>
		public ConfigInfo() : base() { panelData = false; }
		public ConfigInfo(Configuration parent): base(parent) { panelData = false; }
		
		/// <summary>
		/// Static, so the heading can be read without an instance; the text comes from the resource
		/// key GeneralInformation.
		/// </summary>
		public static string GetHeading()
		{
			return SR.GetString("GeneralInformation");
		}

		/// <summary>
		/// Builds one line per customer field in the form Key="value"; installer, system and
		/// connection values are not included.
		/// </summary>
		public override string ToCCL()
		{
			StringBuilder	sb = new StringBuilder();

			sb.AppendLine(String.Format("CustomerName=\"{0}\"", customerName));
			// Appending four newlines before splitting guarantees at least five elements, so
			// indexes 0 to 3 exist even for an empty address, and lines after the fourth are
			// dropped. Example: "Line one\r\nLine two" becomes "Line one\r", "Line two" and four
			// empty strings. Trim then removes the \r, so Address1 and Address2 are filled and
			// Address3 and Address4 are empty.
			string[]	addressLines = (address + "\n\n\n\n").Split('\n');
			sb.AppendLine(String.Format("Address1=\"{0}\"", addressLines[0].Trim()));
			sb.AppendLine(String.Format("Address2=\"{0}\"", addressLines[1].Trim()));
			sb.AppendLine(String.Format("Address3=\"{0}\"", addressLines[2].Trim()));
			sb.AppendLine(String.Format("Address4=\"{0}\"", addressLines[3].Trim()));
			sb.AppendLine(String.Format("HomePhone=\"{0}\"", homePhone));
			sb.AppendLine(String.Format("OfficePhone=\"{0}\"", officePhone));
			sb.AppendLine(String.Format("Reference=\"{0}\"", reference));
			// Each double quote in Comments is escaped as backslash-quote, so say "hi" is written
			// as Comments="say \"hi\"".
			sb.AppendLine(String.Format("Comments=\"{0}\"", comments.Replace("\"", "\\\"")));

			return sb.ToString();
		}

		/// <summary>
		/// This item has no encoded form. Encode and Decode leave it unchanged, GetIoMapRange adds
		/// nothing to rangeList, and GetIoData returns an empty string for every name.
		/// </summary>
		public override void Encode()
		{
		}

		public override void Decode()
		{
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
		}

		public override string GetIoData(string name)
		{
			return "";
		}
	}
	#endregion	//ConfigInfo

}
