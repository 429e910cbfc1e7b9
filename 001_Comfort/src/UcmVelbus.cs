/*
 * Holds a Velbus UCM module's date/time flag and its list of UcmVelbusToComfort entries, and
 * converts them to and from a byte image. Encode fills the image with 0xff, writes header bytes 0
 * to 7, then lets UcmVelbusToComfort.Encode write the list. Decode checks the two marker bytes,
 * reads the flag and lets UcmVelbusToComfort.Decode rebuild the list.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class UcmVelbus : UCM
	{
		public static readonly byte[] ModuleTypeValue = 
		{
			3,
			9,
			2,
			8,
			7,
			11,
			5,
			1,
			12
		};

		public enum ModuleType
		{
			VMB1BL,
			VMB2BL,
			VMB1RY,
			VMB4RY,
			VMB1DM,
			VMB4PD,
			VMB6IN,
			VMB8PB,
			VMB1TS,
			Undefined
		}

		public enum SwitchFunction
		{
			None,
			Toggle,
			Scene,
			DimUp,
			DimDown,
			DimToggle
		}

		#region Private Members

		private bool sendDateTimeToVelbus = false;
		private List<UcmVelbusToComfort> ucmVelbusToComfortList = new List<UcmVelbusToComfort>();

		#endregion

		#region Properties
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[SRDisplayName("SendDateTimeToVelbus")]
		[SRDescription("_SendDateTimeToVelbus")]
		[SortedProperty(4)]
		[SRSortedCategoryAttribute("UcmVelbusProperties", 2)]
		[XmlAttribute]
		public bool SendDateTimeToVelbus
		{
			get { return sendDateTimeToVelbus; }
			set { sendDateTimeToVelbus = value; }
		}

		[Browsable(false)]
		public List<UcmVelbusToComfort> UcmVelbusToComfortList
		{
			get { return ucmVelbusToComfortList; }
			set { ucmVelbusToComfortList = value; }
		}
		#endregion

		[XmlIgnore]
		public Byte[] Image = new Byte[12544];

		public UcmVelbus()
		{
			// Replaces the array from the field initializer, so a constructed instance carries an
			// 8000-byte image, and Encode fills and writes that length.
			Image = new Byte[8000];
			UcmVelbusToComfortList = new List<UcmVelbusToComfort>();
		}

		public UcmVelbus Clone()
		{
			UcmVelbus ucm = (UcmVelbus)Util.Clone(this);

			return ucm;
		}

		public List<IoMapRange> GetIoMapRange(List<Type> types)
		{
			List<IoMapRange> rangeList = new List<IoMapRange>();

			// GeneralUcmData
			rangeList.Add(new IoMapRange(0, 9));
			// UcmVelbusToComfort
			UcmVelbusToComfort.GetIoMapRange(rangeList, this);

			return rangeList;
		}

		public override void Encode()
		{
			for (int index = 0; index < Image.Length; index++)
			{
				Image[index] = 0xff;
			}
			// GeneralUcmData
			Image[0] = 0x01;
			Image[1] = 0x14;
			Image[2] = (Byte)number;
			// Bytes 3 to 6 are already 0xFF from the fill; byte 7 holds the date/time flag as 0x01
			// or 0x00.
			Image[3] = 0xFF;
			Image[4] = 0xFF;
			Image[5] = 0xFF;
			Image[6] = 0xFF;
			Image[7] = SendDateTimeToVelbus ? (Byte)0x01 : (Byte)0x00;
			// Velbus to Comfort Ucm
			UcmVelbusToComfort.Encode(this);
		}

		public void Decode(List<Type> types)
		{
			if (Image[0] != 0x01 || Image[1] != 0x14)
				throw new Exception(SR.GetString("EepromIncorrectFormat"));
			// Any value other than 0x01, including the 0xFF fill, reads as false.
			SendDateTimeToVelbus = (Image[7] == 0x01);
			// UcmVelbusToComfort		
			UcmVelbusToComfort.Decode(this);
		}

	}
}
