/*
 * Holds one counter's setup: its name, the response it triggers and a status string kept only at
 * run time. ResponseName shows the null field as the text "NullResponse" and turns that text back
 * into null, while ResponseNameSpecified keeps the attribute out of the XML when no response is
 * set. Encode, Decode and GetIoData all work on the response slot that GetAddress picks from the
 * counter number. Set sends a value to a panel, and AutoGenerateName builds a unique name from the
 * response.
 */
namespace Comfort
{
  using System;
  using System.Text;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.Xml.Serialization;
  using VisualHint.SmartPropertyGrid;
  using System.Windows.Forms;
  using ReportPrinting;

  /// <summary>
  /// This class describes a counter database item
  /// </summary>
  [Serializable]
  public class Counter: ConfigListItem
  {
    /// <summary>
    /// Null means no response is assigned; ResponseName shows it as "NullResponse".
    /// </summary>
    private string responseName;
    /// <summary>
    /// NonSerialized keeps this out of binary serialization, and XmlIgnore on Status keeps it out
    /// of the XML.
    /// </summary>
    [NonSerialized] private string status="Unknown";

    [SRCategory("CounterProperties")]
    [XmlAttribute]
    [SRDisplayName("Number")]
    [SRListName("NumberShort")]
    [SRDescription("_CounterNumber")]
    [ReadOnly(true)]
    [SortedProperty(1)]
    public override int Number
    {
      get 
      {
	return number;
      }
      set 
      {
	number=value;
      }
    }


    [SortedProperty(2)]
    [SRCategory("CounterProperties")]
    [SRDisplayName("Name")]
    [SRDescription("_CounterName")]
    [PropertyValidator(typeof(PropertyValidatorName))]
    [XmlAttribute]
    public override string Name {
        get {
            return name; 
        }
        set {
            name=value; 
        }
    }

    /********************************************************************/

    [SRDisplayName("ResponseName")]
    [SRCategory("CounterProperties")]
    [SortedProperty(3)]
    [SRListName("Response")]
    [SRDescription("_CounterResponseName")]
    [UITypeEditorTextBoxVisibility(false)]
    [XmlAttribute]
    [Editor(
	    typeof(ResponseNameEditor),typeof(UITypeEditor)
	    )]
    public string ResponseName
    {
      get 
      {
	// The sentinel and null convert both ways, so reading the value and writing it back leaves the
	// field null.
	if(responseName==null)
	  return "NullResponse";
	return responseName;
      }
      set 
      {
	if(value=="NullResponse")
	  responseName=null;
	else
	  responseName=value;
      }
    }

    /********************************************************************/

    [Browsable(false)]
    [XmlIgnore]
    public bool ResponseNameSpecified
    {
      get 
      {
	// XmlSerializer reads this ResponseName plus Specified member to decide whether to write the
	// attribute; the empty setter only lets the serializer assign it.
	return responseName!=null;
      }
      set 
      {
      }
    }


    /// <summary>
    /// Gets or sets the counter custom status string
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public string Status
    {
      get 
      {
	return status;
      }

      set 
      {
	status=value;
      }
    }

    /********************************************************************/

    /// <summary>
    /// Initializes a new instance of the <see cref="Comfort.Counter"/> class.
    /// </summary>
    public Counter()
    {
      // Both constructors set this base flag, so it holds whichever one builds the counter.
      mayBeReferenced=true;
    }

    /********************************************************************/
		
    /// <summary>
    /// Initializes a new instance of the <see cref="Comfort.Counter"/> class.
    /// </summary>
    public Counter(Configuration parent,string name): base(parent,name)
    {
      mayBeReferenced=true;
    }

    /********************************************************************/
		
    /// <summary>
    /// Gets the heading.
    /// </summary>
    /// <returns></returns>
    public static string GetHeading()
    {
      return SR.GetString("Counters");
    }	
  	
    /********************************************************************/
		
    /// <summary>
    /// Gets the ccl representation for writing to a ccl file
    /// </summary>
    /// <returns>ccl string</returns>
    public override string ToCCL()
    {
      StringBuilder sb=new StringBuilder();
      // The default name is Counter plus the number in three digits, so number 7 gives Counter007.
      string defaultName=string.Format("Counter{0:d3}",number);
      // A counter with its default name and no response writes nothing, so an empty string comes
      // back.
      if(name!=defaultName||ResponseName!="NullResponse")
      {
	sb.Append(
		  string.Format(
				"Counter={0}, Number={1}",name,number
				)
		  );

	if(ResponseName!="NullResponse")
	  sb.Append(
		    string.Format(
				  ", Response={0}",responseName
				  )
		    );

	sb.AppendLine();
      }

      return sb.ToString();
    }

    /********************************************************************/
		
    /// <summary>
    /// Updates the I/O map image with the values from the data item
    /// </summary>
    public override void Encode()
    {
      // An unset response is looked up by the name "NullResponse", so its list number is what gets
      // stored.
      parent.StoreResponseNumber(
				 GetAddress(),
				 GetListItemNumber(parent.Responses,
						   ResponseName)
				 );
    }

    /********************************************************************/
		
    /// <summary>
    /// Updates the data item with the values from the I/O map image
    /// </summary>
    public override void Decode()
    {
      int responseNumber;
      parent.GetResponseNumber(GetAddress(),out responseNumber);
      // Reverses Encode: the stored number is turned back into a response name from the same list.
      responseName=GetListItemName(parent.Responses,responseNumber);
    }

    /********************************************************************/
		
    public override void GetIoMapRange(List<IoMapRange> rangeList)
    {
      // There is one slot per counter, each one or two bytes wide, so 64 counters with two-byte
      // responses span 128 bytes.
      rangeList.Add(
		    new IoMapRange(
				   parent.IoMap.GetValue("Counterresp"),
				   parent.IoMap.GetValue("numcounters")*
				   (parent.TwoByteResponses ? 2 : 1)
				   )
		    );
    }

    /********************************************************************/
		
    public override string GetIoData(string name)
    {
      StringBuilder sb=new StringBuilder();
      // Encodes first so the bytes shown match the current response and not older image content.
      Encode();
			
      int addr=GetAddress();
      sb.Append(string.Format("({0}) = ",addr));
      sb.Append(
		string.Format(
			      "{0}",parent.Image[addr++]
			      )
		);
			
      // The second byte exists only when responses take two bytes.
      if(parent.TwoByteResponses)	
	sb.Append(
		  string.Format(
				",{0}",parent.Image[addr++]
				)
		  );

      return sb.ToString();
    }

    /********************************************************************/

    /// <summary>
    /// Sets the counter.
    /// </summary>
    /// <param name="value">The value.</param>
    public void Set(ComfortPanel panel, int value)
    {
      // X2 pads to at least two hex digits, so number 5 with value 200 gives C!05C8.
      string request=string.Format("C!{0:X2}{1:X2}",number,value);
      panel.RequestUcm(request, true);
    }

    /********************************************************************/
		
    private int GetAddress()
    {
      // Slots are counted from the base number, so with two-byte responses the counter at
      // baseNumber+3 sits 6 bytes past Counterresp.
      return parent.IoMap.GetValue("Counterresp")+
	(number-baseNumber)*(parent.TwoByteResponses ? 2 : 1);
    }

    /********************************************************************/

    /// <summary>
    /// Gets the item.
    /// </summary>
    /// <param name="itemList">The item list.</param>
    /// <param name="number">The number.</param>
    /// <returns></returns>
    public static Counter GetItem(
				  Counter[] itemList,int number
				  )
    {
      return (Counter)GetListItem(itemList,number);
    }


    /// <summary>
    /// Renames the counter after its response, adding a number while another counter already has
    /// that name, ignoring case.
    /// </summary>
    public void AutoGenerateName()
    {
      // No response assigned, leave name unchanged
      if(responseName==null)
	return;

      string initialName=responseName;
      int suffix=0;
      // This local hides the name field; the field changes only through Name at the end.
      string name=initialName;

      while(true)
      {
	bool nameMatch=false;

	foreach(Counter counter in parent.Counters)
	{
	  if(counter!=this)
	  {
	    if(counter.Name.ToLower()==name.ToLower())
	    {
	      nameMatch=true;
	      break;
	    }
	  }
	}

	if(!nameMatch)
	  break;

	// The first try is the bare response name, and later tries add 0, 1, 2 and so on.
	string suffixString=string.Format("{0}",suffix);
	suffix++;

	// Cuts the base so that base and suffix fit in 16 characters: a 15-character response with
	// suffix 10 loses one character.
	int trim=initialName.Length+suffixString.Length-16;

	if(trim>0)
	  name=initialName.Substring(0,initialName.Length-trim)+suffixString;
	else
	  name=initialName+suffixString;
      }

      // Assigns only on a change, so a name that is already right is left alone.
      if(name!=Name)
	Name=name;
    }
  }
}
