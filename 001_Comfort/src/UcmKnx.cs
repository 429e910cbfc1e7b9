/*
 * Holds the settings of a KNX UCM and converts them to and from a 4000-byte Image. Encode fills
 * the Image with 0xFF, writes an eight-byte header, then lets UcmKnxToComfort and UcmComfortToKnx
 * write their mappings. Decode checks the header and calls the same two types to read the mappings
 * back. The two mapping lists also feed the property grid and the group-address queries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms;

namespace Comfort {
  [Serializable]
  public class UcmKnx : UCM {
    [XmlIgnore]
    public Byte[] Image = new Byte[4000];

    private List<UcmKnxToComfort> ucmKnxToComfortList = new List<UcmKnxToComfort>();

    private List<UcmComfortToKnx> ucmComfortToKnxList;

    private Int32 physicalAddressArea;
    [SRSortedCategory("UcmKnxProperties", 2)]
    [SortedProperty(1)]
    [SRDisplayName("PhysicalAddressArea"), SRDescription("_KnxPhysicalAddress")]
    [XmlAttribute]
    [PropertyFeel("editupdown")]
    [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 15)]
    public Int32 PhysicalAddressArea {
      get { return physicalAddressArea; }
      set { physicalAddressArea = value; }
    }

    private Int32 physicalLine;
    [SRSortedCategory("UcmKnxProperties", 2)]
    [SortedProperty(2)]
    [SRDisplayName("PhysicalLine"), SRDescription("_KnxPhysicalAddress")]
    [XmlAttribute]
    [PropertyFeel("editupdown")]
    [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 15)]
    public Int32 PhysicalLine {
      get { return physicalLine; }
      set { physicalLine = value; }
    }

    private Int32 physicalAddress;
    [SRSortedCategory("UcmKnxProperties", 2)]
    [SortedProperty(3)]
    [SRDisplayName("PhysicalAddress"), SRDescription("_KnxPhysicalAddress")]
    [XmlAttribute]
    [PropertyFeel("editupdown")]
    [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 200)]
    public Int32 PhysicalAddress {
      get { return physicalAddress; }
      set { physicalAddress = value; }
    }

    private Boolean sendDateTimeToKnx;
    [SRSortedCategory("UcmKnxProperties", 2)]
    [SortedProperty(4)]
    [SRDisplayName("SendDateTimeToKnx"), SRDescription("_SendDateTimeToKnx")]
    [XmlAttribute]
    [SRPropertyValueDisplayedAs("Yes", "No")]
    public Boolean SendDateTimeToKnx {
      get { return sendDateTimeToKnx; }
      set { sendDateTimeToKnx = value; }
    }

    [Browsable(false)]
    public List<UcmKnxToComfort> UcmKnxToComfortList {
      get { return ucmKnxToComfortList; }
      set { ucmKnxToComfortList = value; }
    }

    [Browsable(false)]
    [XmlIgnore]
    public UcmComfortToKnx[] UcmComfortToKnxArray {
      get {
        Int32 j = 0;
        Int32 n = Enum.GetValues(typeof(UcmComfortToKnx.ComfortToKnxEventType)).Length;
        UcmComfortToKnx[] array = new UcmComfortToKnx[n];
        for(Int32 i = 0; i < n; i++) {
          // For example, if the list holds types 0 and 2 and four types exist, array[0] and
          // array[2] are the stored objects, while array[1] and array[3] are new defaults tied to
          // Parent.
          if(j < UcmComfortToKnxList.Count && (Int32)UcmComfortToKnxList[j].EventType == i)
            array[i] = UcmComfortToKnxList[j++];
          else
            array[i] = new UcmComfortToKnx {
              EventType = (UcmComfortToKnx.ComfortToKnxEventType)i,
              Configuration = Parent
            };
        }
        return array;
      }
      set {
        UcmComfortToKnxList.Clear();
        // Entries are kept in array order, so an array in enum order leaves the list sorted again;
        // entries without AssignGroupAddress are dropped.
        foreach(UcmComfortToKnx ctk in value) {
          if(ctk.AssignGroupAddress)
            UcmComfortToKnxList.Add(ctk);
        }
      }
    }

    [Browsable(false)]
    public List<UcmComfortToKnx> UcmComfortToKnxList {
      get { return ucmComfortToKnxList; }
      set { ucmComfortToKnxList = value; }
    }

    public UcmKnx() {
      Image = new Byte[4000];
      UcmKnxToComfortList = new List<UcmKnxToComfort>();
      UcmComfortToKnxList = new List<UcmComfortToKnx>();
    }

    public UcmKnx Clone() {
      UcmKnx ret = (UcmKnx)Util.Clone(this);
      return ret;
    }

    public List<IoMapRange> GetIoMapRange(List<Type> types) {
      List<IoMapRange> ret = new List<IoMapRange>();
      // A fixed range from 0 to 9 is always placed first, before the two mapping types add their
      // own ranges.
      ret.Add(new IoMapRange(0, 9));
      UcmKnxToComfort.GetIoMapRange(ret, this);
      UcmComfortToKnx.GetIoMapRange(ret, this);
      return ret;
    }

    public override void Encode() {
      // Every byte the header and mappings do not write stays 0xFF.
      for(Int32 i = 0; i < Image.Length; i++)
        Image[i] = 0xFF;
      // Bytes 0 and 1 form the 1, 9 header that Decode requires.
      Image[0] = 1;
      Image[1] = 9;
      Image[2] = (Byte)number;
      Image[3] = 0xFF;
      Image[4] = 0xFF;
      Image[5] = (Byte)((physicalAddressArea << 4) | physicalLine);
      Image[6] = (Byte)physicalAddress;
      Image[7] = sendDateTimeToKnx ? (Byte)0x01 : (Byte)0x00;

      // These calls come after the header is written, and they fill the rest of the same Image.
      UcmKnxToComfort.Encode(this);
      UcmComfortToKnx.Encode(this);
    }

    public void Decode(List<Type> types) {
      if(Image[0] != 0x01 || Image[1] != 0x09)
        throw new Exception(SR.GetString("EepromIncorrectFormat"));
      physicalAddressArea = Image[5] >> 4;
      physicalLine = Image[5] & 0x0F;
      physicalAddress = Image[6];
      sendDateTimeToKnx = (Image[7] == 1);

      UcmKnxToComfort.Decode(this);
      UcmComfortToKnx.Decode(this);
    }

    /// <summary>
    /// A linear scan over every reserved address in both mapping lists, stopping at the first
    /// match.
    /// </summary>
    public Boolean GroupAddressUsed(UInt16 groupAddress) {
      foreach(UcmKnxToComfort c in UcmKnxToComfortList) {
        if(c.ReservedGroupAddresses.Contains(groupAddress))
          return true;
      }
      foreach(UcmComfortToKnx c in UcmComfortToKnxList) {
        if(c.ReservedGroupAddresses.Contains(groupAddress))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Addresses reserved by more than one entry appear more than once in the result.
    /// </summary>
    public List<UInt16> UsedGroupAddresses() {
      List<UInt16> ret = new List<UInt16>();
      foreach(UcmKnxToComfort c in UcmKnxToComfortList)
        ret.AddRange(c.ReservedGroupAddresses);
      foreach(UcmComfortToKnx c in UcmComfortToKnxList)
        ret.AddRange(c.ReservedGroupAddresses);
      return ret;
    }

    public enum GroupAddressSystem {
      TwoLevel,
      ThreeLevel
    }
  }
}
