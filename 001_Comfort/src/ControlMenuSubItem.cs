namespace Comfort
{
  using System;
  using System.Windows.Forms;
  using System.Xml.Serialization;
  using System.ComponentModel;
  using VisualHint.SmartPropertyGrid;
  using System.Collections.Generic;
  using System.Text;
  using System.Drawing.Design;
  using ReportPrinting;

  /// <summary>
  /// Class to describe the members of a Control Menu Group
  /// </summary>
  /// 
  [Serializable]
  public class ControlMenuSubItem: ConfigListItem
  {
    private string phraseWord1="";
    private string phraseWord2="";
    private string phraseWord3="";

    private string responseName;

    [ReadOnly(true)]
    [SRDisplayName("Key")]
    [SRDescription("_ControlSubMenuItemKey")]
    [SRCategory("ControlMenuSubItemProperties")]
    [SortedProperty(1)]
    [XmlAttribute]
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
    
    /********************************************************************/

    [Browsable(false)]
    [XmlIgnore]
    public override string Name	{
      get {
	return name;
      }
      set {
	name=value;
      }
    }

    /********************************************************************/

    [ListableAttribute(false)]
    [SRCategory("ControlMenuSubItemProperties")]
    [SRDisplayName("PhraseWord1")]
    [SRDescription("_ControlSubMenuItemPhrase")]
    [SortedProperty(2)]
    [PropertyFeel("list")]
    [XmlAttribute]
    public string PhraseWord1
    {
      get 
      {
	return phraseWord1;
      }
      set 
      {
	phraseWord1=value;
      }
    }

    /********************************************************************/

    [Browsable(false)]
    [XmlIgnore]
    public bool PhraseWord1Specified
    {
      get 
      {
	// Empty words leave their XML attribute out.
	return phraseWord1.Length>0;
      }
      set 
      {
      }
    }
    
    /********************************************************************/

    [ListableAttribute(false)]
    [SRCategory("ControlMenuSubItemProperties")]
    [SRDisplayName("PhraseWord2")]
    [SRDescription("_ControlSubMenuItemPhrase")]
    [SortedProperty(3)]
    [PropertyFeel("list")]
    [XmlAttribute]
    public string PhraseWord2
    {
      get 
      {
	return phraseWord2;
      }
      set 
      {
	phraseWord2=value;
      }
    }

    /********************************************************************/

    [Browsable(false)]
    [XmlIgnore]
    public bool PhraseWord2Specified
    {
      get 
      {
	return phraseWord2.Length>0;
      }
      set 
      {
      }
    }
    
    /********************************************************************/

    [ListableAttribute(false)]
    [SRCategory("ControlMenuSubItemProperties")]
    [SRDisplayName("PhraseWord3")]
    [SRDescription("_ControlSubMenuItemPhrase")]
    [SortedProperty(4)]
    [PropertyFeel("list")]
    [XmlAttribute]
    public string PhraseWord3
    {
      get 
      {
	return phraseWord3;
      }
      set 
      {
	phraseWord3=value;
      }
    }

    /********************************************************************/

    [Browsable(false)]
    [XmlIgnore]
    public bool PhraseWord3Specified
    {
      get 
      {
	return phraseWord3.Length>0;
      }
      set 
      {
      }
    }
    
    /********************************************************************/

    [Browsable(false)]
    [SRDisplayName("Phrase")]
    [XmlIgnore]
    [SortedProperty(2)]
    [SRCategory("ControlMenuSubItemProperties")]
    public string Phrase
    {
      get 
      {
	// The phrase is empty whenever the first word is empty, even if the later words are set.
	if(phraseWord1=="")
	  return "";

	StringBuilder sb=new StringBuilder();

	sb.Append(phraseWord1);
	if(phraseWord2.Length>0)
	{
	  sb.Append(" ");
	  sb.Append(phraseWord2);
	}
	if(phraseWord3.Length>0)
	{
	  sb.Append(" ");
	  sb.Append(phraseWord3);
	}
	return sb.ToString();
      }
    }

    /********************************************************************/

    [SRDescription("_ControlMenuSubItemResponse")]
    [SRDisplayName("ResponseName")]
    [SRListName("Response")]
    [SRCategory("ControlMenuSubItemProperties")]    
    [Editor(typeof(ResponseNameEditor),typeof(UITypeEditor))]
    [SortedProperty(5)]
    [UITypeEditorTextBoxVisibility(false)]
    [XmlAttribute]
    public string ResponseName
    {
      get 
      {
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
	return responseName!=null;
      }
      set 
      {
      }
    }


    /********************************************************************/
		
    /// <summary>
    /// Initializes a new instance of the <see cref="Comfort.ControlMenuSubItem"/> class.
    /// </summary>
    public ControlMenuSubItem()
    {
    }

    /********************************************************************/
		
    /// <summary>
    /// Initializes a new instance of the <see cref="Comfort.ControlMenuSubItem"/> class.
    /// </summary>
    /// <param name="parent">The parent.</param>
    /// <param name="name">Name of the name.</param>
    public ControlMenuSubItem(Configuration parent,string name)
      : base(parent,name)
    {
    }
  	
    /********************************************************************/
		
    /// <summary>
    /// Gets the ccl representation for writing to a ccl file
    /// </summary>
    /// <returns>ccl string</returns>
    public override string ToCCL()
    {
      StringBuilder sb=new StringBuilder();

      //If a phrase has been defined
      if(Phrase.Length>0)
      {
	string key;
	// Key numbers 10 and above are written as "*".
	if(number>=10)
	  key="*";
	else
	  key=number.ToString();

	sb.AppendLine(
		      string.Format(
				    "  Key={0}, Phrase={1}, Response={2}",
				    key,
				    Phrase.Replace(" ","+"),
				    ResponseName
				    )
		      );
      }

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
    /// Encodes the specified control group index.
    /// </summary>
    /// <param name="controlGroupIndex">Index of the control group.</param>
    /// <param name="menuIndex">Index of the menu.</param>
    public void Encode(int controlGroupIndex,int menuIndex)
    {
      // control action/step size, word 1, word2, word3 all bytes.
      int bytes=(parent.TwoByteResponses ? 2 : 1)+3;

      // Calculate memory offset
      int img=
	parent.IoMap.GetValue("outputactiontab")+
	(controlGroupIndex*10*11+menuIndex*11+number)*bytes;
			
      // The three word numbers are written as single bytes, followed by the response in one or two
      // bytes. Each group has 10 menus of 11 entries, and entry 0 is the menu preamble. For
      // example, with one-byte responses (4 bytes per entry), group 1, menu 2, key 3 lands at
      // (110+22+3)*4 = 540 bytes past outputactiontab.
      parent.Image[img++]=
	(byte)parent.Vocabulary.GetWordNumber(phraseWord1);
      parent.Image[img++]=
	(byte)parent.Vocabulary.GetWordNumber(phraseWord2);
      parent.Image[img++]=
	(byte)parent.Vocabulary.GetWordNumber(phraseWord3);
      // Response
      parent.StoreResponseNumber(
				 img,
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
    }

    /********************************************************************/
		
    /// <summary>
    /// Decodes the specified control group index.
    /// </summary>
    /// <param name="controlGroupIndex">Index of the control group.</param>
    /// <param name="menuIndex">Index of the menu index.</param>
    public void Decode(int controlGroupIndex, int menuIndex)
    {
      // control action/step size, word 1, word2, word3 all bytes.
      int bytes=(parent.TwoByteResponses ? 2 : 1)+3;

      // Calculate memory offset
      int img=
	parent.IoMap.GetValue("outputactiontab")+
	(controlGroupIndex*10*11+menuIndex*11+number)*bytes;
			
      // See if we have a phrase
      if(parent.Image[img]==0)
      {
	// A zero first word means no phrase. All three word bytes are still skipped, so the response
	// is read from the same offset Encode writes it to.
	phraseWord1="";
	phraseWord2="";
	phraseWord3="";
	img+=3;
      }
      else
      {
	phraseWord1=
	  parent.Vocabulary.GetWord(parent.Image[img++]);
	phraseWord2=
	  parent.Vocabulary.GetWord(parent.Image[img++]);
	phraseWord3=
	  parent.Vocabulary.GetWord(parent.Image[img++]);
      }
      
      // Response
      int responseNumber;
      parent.GetResponseNumber(
			       img,
			       out responseNumber
			       );
      responseName=GetListItemName(
				   parent.Responses,
				   responseNumber
				   );
    }

    /********************************************************************/
		
    /// <summary>
    /// Gets the I/O map range.
    /// </summary>
    /// <param name="rangeList">The range list.</param>

    public override void GetIoMapRange(List<IoMapRange> rangeList)
    {
      // control action/step size, word 1, word2, word3 all bytes
      int bytes=(parent.TwoByteResponses ? 2 : 1)+3;

      // There are maxsets control group tables
      // Each table consists of
      //      10 entries (one for each menu)
      //      Each menu has 11 entries (one for the menu preamble and 10 for menu contents)

      rangeList.Add(
		    new IoMapRange(
				   parent.IoMap.GetValue("outputactiontab"),
				   parent.IoMap.GetValue("maxsets")*10*11*bytes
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
		
    public string GetIoData(int controlGroupIndex,int menuIndex)
    {
      StringBuilder sb=new StringBuilder();

      // Encode runs first so the shown bytes match the current values.
      Encode(controlGroupIndex,menuIndex);

      // control action/step size, word 1, word2, word3 all bytes
      int bytes=(parent.TwoByteResponses ? 2 : 1)+3;

      // Calculate memory bytes offset
      int img=
	parent.IoMap.GetValue("outputactiontab")+
	(controlGroupIndex*10*11+menuIndex*11+number)*bytes;
			
      sb.Append(string.Format("({0}) = ",img));

      // control action/step size, word 1, word2, word3 all bytes
      int b=(parent.TwoByteResponses ? 5 : 4);
      // The width, 4 or 5 bytes, is the same entry size used to compute the offset above.
      for(int i=0;i<b;i++)
      {
	if(i>0)
	  sb.Append(",");
	sb.Append(
		  string.Format(
				"{0}",parent.Image[img++]
				)
		  );
      }

      return sb.ToString();
    }

    /********************************************************************/

    /// <summary>
    /// Gets the item.
    /// </summary>
    /// <param name="itemList">The item list.</param>
    /// <param name="number">The number.</param>
    /// <returns></returns>
    public static ControlMenuGroup GetItem(ControlMenuGroup[] itemList,int number)
    {
      return (ControlMenuGroup)GetListItem(itemList,number);
    }

    /********************************************************************/

    /// <summary>
    /// Gets the heading.
    /// </summary>
    /// <returns></returns>
    public static string GetHeading()
    {
      return SR.GetString("ControlMenu");
    }
  }
}
