namespace Comfort
{
  using System;
  using System.Text;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.Xml.Serialization;
  using VisualHint.SmartPropertyGrid;
  using ReportPrinting;

  /// <summary>
  /// This class describes an IR transmit code
  /// </summary>
  [Serializable]
  public class IrTx: ConfigListItem
  {
    private string device;
    private IrOperation operation;
    private string operationName;
    private int bytes;
    private int total;

    [SortedProperty(1)]
    [SRDisplayName("Number")]
    [SRListName("NumberShort")]
    [SRDescription("_IrTxNumber")]
    [ReadOnly(true)]
    [SRCategory("IRTransmitCodeProperties")]
    [XmlAttribute]
    public override int Number
    {
      get 
      {
	return number;
      }
      set 
      {
	number = value;
      }
    }


    /********************************************************************/

    [SRCategory("IRTransmitCodeProperties")]
    [SRDisplayName("Name")]
    [SRDescription("_IrTxName")]
    [SortedProperty(2)]
    [PropertyValidator(typeof(PropertyValidatorName))]
    [XmlAttribute]
    public override string Name {
        get {
            return name;
        }
        set {
            name = value;
        }
    }

    /********************************************************************/

    [SRDisplayName("Device")]
    [SRCategory("IRTransmitCodeProperties")]
    [SRDescription("_IrTxDevice")]
    [SortedProperty(3)]
    [PropertyFeel("list")]
    [XmlAttribute]
    public string Device
    {
      get 
      {
	return device;
      }
      set 
      {
	// Only a real change resets the operation. Setting the same device again keeps the operation
	// already chosen.
	if(device!=value)
	{
	  device=value;
	  // With no parent, or a device the IR database does not know, the operation is cleared and
	  // the stored code length drops to zero.
	  if(parent!=null &&
	     parent.IrDatabase.Devices.ContainsKey(device))
	  {
	    IrDevice d=parent.IrDatabase.Devices[device];
	    string[] opNames=parent.IrDatabase.GetOperationNames(device);
	    // A known device defaults to its first operation. A device with no operations gets an
	    // empty operation name, which clears the operation.
	    if(opNames.Length>0)
	      OperationName=opNames[0];
	    else
	      OperationName="";
	  }
	  else
	  {
	    OperationName="";
	  }
	}
      }
    }

    /********************************************************************/

    [XmlIgnore]
    [Browsable(false)]
    public bool DeviceSpecified
    {
      get 
      {
	// Items with no device leave the Device attribute out of the XML.
	return device!=null && device.Length>0;
      }
      set 
      {
      }
    }

    /********************************************************************/
    [SRDescription("_IrTxOperation")]
    [SRDisplayName("Operation")]
    [SRCategory("IRTransmitCodeProperties")]
    [SortedProperty(4)]
    [PropertyFeel("list")]
    [XmlAttribute]
    public string OperationName
    {
      get
      {
	if(operation==null)
	  return operationName;
	return operation.Name;
      }
      set
      {
	// An empty name clears the operation. Any other name is looked up under the current device, so
	// the device must already be set and known to the IR database, or the lookup throws. Without a
	// parent (while the file is read) only the name is kept, for RefreshAll to look up.
	if(value=="")
	  Operation=null;
	else if(parent!=null)
	  Operation=parent.IrDatabase.Devices[device].Operations[value];
	operationName=value;
      }
    }

    /********************************************************************/

    [Browsable(false)]
    public IrOperation Operation
    {
      get 
      {
	return operation;
      }
      set 
      {
	// The byte count follows the selected code, so the Bytes column and the running totals track
	// the operation.
	operation=value;
	if(operation==null)
	  bytes=0;
	else
	  bytes=operation.codes.Length;
      }
    }

    /********************************************************************/
    
    [SRCategory("IRTransmitCodeProperties")]
    [XmlIgnore]
    [SRDisplayName("Codes")]
    [SRDescription("_IrTxCodes")]
    [SortedProperty(5)]
    [ReadOnly(true)]
    [ListableAttribute(false)]
    public string Codes
    {
      get
      {
	if(operation==null)
	  return "";
	return operation.Codes;
      }
    }

    /********************************************************************/
    [SRListName("Bytes")]
    [XmlIgnore]
    [SortedProperty(5)]
    [Browsable(false)]
    public string Bytes
    {
      get
      {
	return bytes==0 ? "" : bytes.ToString();
      }
    }

    /********************************************************************/
    [SRListName("Total")]
    [Browsable(false)]
    [XmlIgnore]
    [SortedProperty(6)]
    public int Total
    {
      get 
      {
	// This is a running total: this code's length plus the cached total of the item before it.
	// Numbers start at 1, so item n's predecessor is at index n-2. For example, lengths 20, 0 and
	// 15 give totals 20, 20 and 35. The predecessor's field holds whatever its own Total getter
	// last computed.
	total=bytes;
	if(number>1)
	  total+=parent.IrTxs[number-2].total;
	if(total>parent.IoMap.GetValue("maxIRbytes")) {}
	return total;
      }
    }

    /********************************************************************/

    [XmlIgnore]
    [Browsable(false)]
    public override bool ShowLocations
    {
      get
      {
	return false;
      }
    }

    /********************************************************************/

    /// <summary>
    /// Initializes a new instance of the <see cref="Comfort.IrTx"/> class.
    /// </summary>
    public IrTx()
    {
      // IR codes are numbered from 1, which the Total lookup of the previous item relies on.
      baseNumber=1;
      mayBeReferenced=true;
    }

    /********************************************************************/

    /// <summary>
    /// Initializes a new instance of the <see cref="Comfort.IrTx"/> class.
    /// </summary>
    public IrTx(Configuration parent,string name)
      : base(parent,name)
    {
      baseNumber=1;
      mayBeReferenced=true;
    }

    /********************************************************************/
		
    /// <summary>
    /// Gets the ccl representation for writing to a ccl file
    /// </summary>
    /// <returns>ccl string</returns>
    public override string ToCCL()
    {
      StringBuilder sb=new StringBuilder();

      // Items without a device produce no script line, and an empty string is returned.
      if(device!=null && device.Length>0)
	sb.AppendLine(
		      string.Format(
				    "IRCode={0}, Device=\"{1}\", Operation=\"{2}\"",
				    name,
				    device,
				    operation
				    )
		      );

      return sb.ToString();
    }

    /********************************************************************/
		
    /// <summary>
    /// Updates the I/O map image with the values from the data item
    /// </summary>
    public override void Encode()
    {
    }

    /********************************************************************/
		
    /// <summary>
    /// Updates the data item with the values from the I/O map image
    /// </summary>
    public override void Decode()
    {
    }

    /********************************************************************/

    /// <summary>
    /// Gets the I/O map range.
    /// </summary>
    /// <param name="rangeList">The range list.</param>
    public override void GetIoMapRange(List<IoMapRange> rangeList)
    {
      rangeList.Add(
		    new IoMapRange(
				   parent.IoMap.GetValue("IRAddr"),
				   parent.IoMap.GetValue("maxIRbytes")
				   )
		    );
    }

    /********************************************************************/

    /// <summary>
    /// Gets the I/O map data for display.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns></returns>
    public override string GetIoData(string name)
    {
      return "";
    }

    /********************************************************************/

    /// <summary>
    /// Encodes all.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    public static void EncodeAll(Configuration configuration)
    {
      // Initial setting for unused IR codes.
      byte[] feedbackRemote=new byte[]
      {0x01, 0x12, 0x18, 0x0B, 0x1A, 0x38, 0x1C, 0x88, 0x01, 0xFF};

      // Codes are packed back to back from IRAddr, so each code's position depends on the lengths
      // of all the codes before it.
      int img=configuration.IoMap.GetValue("IRAddr");

      // Find the index of the last populated IR code.
      int finalIndex=-1;
      finalIndex=configuration.IrTxs.Length-1;

      // Walk backwards to the last item that has code bytes. Empty items after it write nothing.
      for(;finalIndex>=0;finalIndex--)
      {
	IrOperation irOp=configuration.IrTxs[finalIndex].operation;

	if(irOp!=null && irOp.codes.Length>0)
	  break;
      }

      // If no item has a code, the image is left untouched.
      if(finalIndex<0)
	return;

      for(int index=0;index<=finalIndex;index++)
      {
	IrTx irTx=configuration.IrTxs[index];

	if(irTx.operation!=null && irTx.operation.codes.Length>0)
	{
	  foreach(byte b in irTx.operation.codes)
	    configuration.Image[img++]=b;
	}
	else
	{
	  // Empty slots before the last code get the fixed 10-byte placeholder, so later codes keep
	  // their position in the sequence. Its first byte, 1, plus 9 matches the length rule
	  // DecodeAll uses.
	  for(int j=0;j<feedbackRemote.Length;j++)
	    configuration.Image[img++]=feedbackRemote[j];
	}
      }
    }

    /********************************************************************/

    /// <summary>
    /// Decodes all.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    public static void DecodeAll(Configuration configuration)
    {
      int img=configuration.IoMap.GetValue("IRAddr");
      int mb=configuration.IoMap.GetValue("maxIRbytes");
      int j=configuration.IoMap.GetValue("IRCount");
      int total=0;
      int index=0;

      // 0xFF in a length position ends the table, and so does reaching maxIRbytes.
      while(configuration.Image[img]!=0xFF && total<mb)
      {
	// The first byte stores the total length minus 9, and that total includes the first byte
	// itself. For example, 0x0B gives 20 bytes.
	int bytes=(int)configuration.Image[img]+9;
	total+=bytes;
	// A code that would run past maxIRbytes stops decoding before any of its bytes are read.
	if(total>mb)
	  return;

	byte[] code=new byte[bytes];
	for(int i=0;i<bytes;i++)
	  code[i]=configuration.Image[img++];

	IrTx irTx=configuration.IrTxs[index++];
	IrDevice irDevice;
	IrOperation irOperation;
	configuration.IrDatabase.Match(
				       code,out irDevice,out irOperation
				       );
	// Device is set before Operation because the Device setter picks a default operation, which
	// the matched operation then replaces.
	irTx.Device=irDevice.Name;
	irTx.Operation=irOperation;
	// Decoding stops once IRCount items have been filled.
	if(index>=j)
	  return;
      }
    }

    /********************************************************************/

    /// <summary>
    /// refresh references after database change
    /// </summary>
    /// <param name="configuration">Configuration</param>
    public static void RefreshAll(Configuration configuration)
    {
      foreach(IrTx irTx in configuration.IrTxs)
      {
	// Items whose device or operation is no longer in the database keep their previous operation
	// object, because the lookup exception is swallowed.
	try
	{
	  irTx.Operation=
	    configuration.IrDatabase.Devices[irTx.Device].
	    Operations[irTx.OperationName];
	}
	catch
	{
	}
      }
    }

    /********************************************************************/

    /// <summary>
    /// Gets the item.
    /// </summary>
    /// <param name="itemList">The item list.</param>
    /// <param name="number">The number.</param>
    /// <returns></returns>
    public static IrTx GetItem(IrTx[] itemList,int number)
    {
      return (IrTx)GetListItem(itemList,number);
    }

    /********************************************************************/

    /// <summary>
    /// Gets the heading.
    /// </summary>
    /// <returns></returns>
    public static string GetHeading()
    {
      return SR.GetString("IRTransmitCodes");
    }	
  }
}
