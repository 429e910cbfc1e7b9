/*
 * Holds an HDL UCM module's subnet, device ID and device type together with two 256-entry counter
 * tables, and converts them to and from a byte image. Encode fills the image with 0xff, writes a
 * seven-byte header, then passes this same object to the static Encode of UcmHdlControlCounter and
 * then UcmHdlComfortControlCounter. Decode checks the two marker bytes, reads the header and
 * delegates in the same order. GetIoMapRange lists the header bytes and lets both counter types
 * add their own ranges.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class UcmHdl : UCM
	{
		#region Private Members

		private Int32 hdlSubnet;
		private Int32 hdlDeviceId;
		private Int32 deviceType = 0x4000;

		#endregion

		#region Properties

		[SRSortedCategoryAttribute("UcmHdlProperties", 2)]
		[SRDisplayName("HdlSubnetId")]
		[SRDescription("_HdlSubnetId_Address")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255)]
		[SortedProperty(1)]
		[XmlAttribute]
		public Int32 HdlSubnet
		{
			get { return hdlSubnet; }
			set { hdlSubnet = value; }
		}

		[SRDisplayName("HdlDeviceId")]
		[SRSortedCategoryAttribute("UcmHdlProperties", 2)]
		[SRDescription("_HdlDeviceId_Address")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255)]
		[SortedProperty(2)]
		[XmlAttribute]
		public Int32 HdlDeviceId
		{
			get { return hdlDeviceId; }
			set { hdlDeviceId = value; }
		}

		[SRDisplayName("DeviceType")]
		[SRSortedCategoryAttribute("UcmHdlProperties", 2)]
		[SRDescription("_DeviceType_Address")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 65535)]
		[SortedProperty(3)]
		[XmlAttribute]
		public Int32 DeviceType
		{
			get { return deviceType; }
			set { deviceType = value; }
		}

		#endregion

		public UcmHdlControlCounter[] UcmHdlControlCounters = new UcmHdlControlCounter[256];
		public UcmHdlComfortControlCounter[] UcmHdlComfortControlCounters = new UcmHdlComfortControlCounter[256];

		[XmlIgnore]
		public Byte[] Image = new Byte[4000];

		public UcmHdl()
		{
			Image = new Byte[4000];
			UcmHdlControlCounters = new UcmHdlControlCounter[256];
			UcmHdlComfortControlCounters = new UcmHdlComfortControlCounter[256];
			// Local counters start with Channel equal to their index; Comfort counters start with
			// subnet, device and channel all 0xff, the same value Encode fills unused bytes with.
			for (int index = 0; index < 256; index++)
			{
				UcmHdlControlCounters[index] = new UcmHdlControlCounter();
				UcmHdlControlCounters[index].Channel = index;
				UcmHdlControlCounters[index].CounterName = "";

				UcmHdlComfortControlCounters[index] = new UcmHdlComfortControlCounter();
				UcmHdlComfortControlCounters[index].SubnetId = 0xff;
				UcmHdlComfortControlCounters[index].HdlDeviceId = 0xff;
				UcmHdlComfortControlCounters[index].Channel = 0xff;
				UcmHdlComfortControlCounters[index].CounterName = "";
			}
		}

		public UcmHdl Clone()
		{
			UcmHdl ucm = (UcmHdl)Util.Clone(this);

			return ucm;
		}

		public List<IoMapRange> GetIoMapRange(List<Type> types)
		{
			List<IoMapRange> rangeList = new List<IoMapRange>();

			// GeneralUcmData
			rangeList.Add(new IoMapRange(0, 7));
			// UcmHdlControlCounter
			UcmHdlControlCounter.GetIoMapRange(rangeList);
			UcmHdlComfortControlCounter.GetIoMapRange(rangeList);

			return rangeList;
		}

		public override void Encode()
		{
			// Every byte not written by the header or by the counter encoders stays 0xff.
			for (int index = 0; index < Image.Length; index++)
			{
				Image[index] = 0xff;
			}
			// GeneralUcmData
			Image[0] = 0x01;
			Image[1] = 0x1e;
			Image[2] = (Byte)hdlSubnet;
			Image[3] = (Byte)hdlDeviceId;
			// Device type is stored low byte first: the default 0x4000 gives Image[4] = 0x00 and
			// Image[5] = 0x40.
			Image[4] = (Byte)(deviceType & 0xff);
			Image[5] = (Byte)(deviceType >> 8);
			Image[6] = (Byte)number;
			// UcmHdlControlCounters	
			UcmHdlControlCounter.Encode(this);
			//ComfortControlCounter
			UcmHdlComfortControlCounter.Encode(this);
		}

		public void Decode(List<Type> types)
		{
			// These are the marker bytes Encode writes at offsets 0 and 1; any other image throws
			// before any field is changed.
			if (Image[0] != 0x01 || Image[1] != 0x1e)
				throw new Exception(SR.GetString("EepromIncorrectFormat"));

			hdlSubnet = Image[2];
			hdlDeviceId = Image[3];
			deviceType = Image[4] + (Image[5] << 8);
			// UcmHdlControlCounter		
			UcmHdlControlCounter.Decode(this);
			//ComfortControlCounter
			UcmHdlComfortControlCounter.Decode(this);
		}
	}
}
