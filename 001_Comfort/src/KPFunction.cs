/*
 * Represents one keypad key and moves its settings to and from the shared configuration Image. The
 * Number setter gives the key its label, and ToCCL writes the key's response and code flag as a
 * text line. Encode writes two things into the Image: a response number in the keypad response
 * table, and a NeedCode bit in the keypadPermissions bitfield. Decode reads both back from the
 * same places, and GetIoMapRange reports those two regions. All address math uses the offset
 * number minus baseNumber.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Comfort.Properties;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

namespace Comfort
{
  /// <summary>
  /// A keypad function.
  /// </summary>
  [Serializable]
  public class KPFunction : ConfigListItem
  {
    /// <summary>
    /// Response name as shown in the grid; Encode turns it into a number by looking it up in
    /// parent.Responses.
    /// </summary>
    private string responseName;
    private bool needCode = false;

    [Browsable(false)]
    [XmlAttribute]
    public override int Number
    {
      get { return this.number; }
      // Numbers 0–9 are labelled with their digit, and 10–15 with the special keys. Any number
      // above 15 leaves the existing name unchanged.
      set
      {
        this.number = value;
        if (this.number < 10)
          this.name = this.number.ToString();
        else if (this.number == 10)
          this.name = "F";
        else if (this.number == 11)
          this.name = "*";
        else if (this.number == 12)
          this.name = "#";
        else if (this.number == 13)
          this.name = "Away";
        else if (this.number == 14)
          this.name = "Night";
        else if (this.number == 15)
          this.name = "Day";
      }
    }

    [XmlAttribute]
    [SRCategory("KeypadProperties")]
    [SRDisplayName("Key")]
    [SRDescription("_KeypadKey")]
    [ReadOnly(true)]
    [SortedProperty(1)]
    [PropertyFeel("list")]
    public override string Name
    {
      get { return this.name; }
      set { this.name = value; }
    }

    [Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
    [XmlAttribute]
    [SRDisplayName("ResponseName")]
    [SRListName("Response")]
    [SRDescription("_KeypadResponseName")]
    [SortedProperty(2)]
    [SRCategory("KeypadProperties")]
    [UITypeEditorTextBoxVisibility(false)]
    public string ResponseName
    {
      get { return this.responseName; }
      set { this.responseName = value; }
    }

    [SRDescription("_NeedCode")]
    [SRDisplayName("NeedCode")]
    [SortedProperty(3)]
    [SRPropertyValueDisplayedAs(new string[] { "Yes", "No" })]
    [PropertyFeel("checkbox")]
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [XmlAttribute]
    [SRCategory("KeypadProperties")]
    public bool NeedCode
    {
      get { return this.needCode; }
      set { this.needCode = value; }
    }

    public KPFunction()
    {}

    public KPFunction(Configuration parent, string name) : base(parent, name)
    {}

    public override string ToCCL()
    {
      StringBuilder builder = new StringBuilder();
      builder.Append("KPFunction=" + this.name);
      builder.Append(", Response=" + this.responseName);
      builder.AppendLine(", NeedCode=" + (this.needCode ? "Yes" : "No"));
      return builder.ToString();
    }

    /// <summary>
    /// Needs parent, IoMap and Image to be set up already; both writes change parent.Image in
    /// place.
    /// </summary>
    public override void Encode()
    {
      // store response in responses area of Image
      int responseAddress = GetAddress();
      int responseNumber = GetListItemNumber(this.parent.Responses, this.ResponseName);
      this.parent.StoreResponseNumber(responseAddress, responseNumber);

      // store NeedCode flag in keypadPermissions area of Image
      int address = this.parent.IoMap.GetValue("keypadPermissions");
      // Eight keys share each permission byte. For example, an offset of 11 gives byte 1 and bit
      // 3.
      int byteAddress = (this.number - this.baseNumber) / 8;
      int bitNumber = (this.number - this.baseNumber) % 8;
      // The bit is cleared before it is set, so a false NeedCode wipes any bit left by an earlier
      // encode.
      this.parent.Image[address + byteAddress] &= (Byte)~(1 << bitNumber);
      if (this.needCode)
        this.parent.Image[address + byteAddress] |= (Byte)(1 << bitNumber);
    }

    public override void Decode()
    {
      // extract response number from responses area of Image
      int responseNumber;
      // Reads from the same address Encode wrote to, so one-byte or two-byte entries follow
      // TwoByteResponses.
      this.parent.GetResponseNumber(GetAddress(), out responseNumber);

      // get response name from list
      this.responseName = GetListItemName(this.parent.Responses, responseNumber);

      // extract NeedCode flag from keypadPermissions area of Image
      int address = this.parent.IoMap.GetValue("keypadPermissions");
      int byteAddress = (this.number - this.baseNumber) / 8;
      int bitNumber = (this.number - this.baseNumber) % 8;
      this.needCode = ((this.parent.Image[address + byteAddress] & (1 << bitNumber)) !=
        0);
    }

    /// <summary>
    /// Response table: 16 entries of one or two bytes each. Permissions: 2 bytes, which hold 16
    /// flag bits.
    /// </summary>
    public override void GetIoMapRange(List<IoMapRange> rangeList)
    {
      // add 'Keypad Responses' to list
      rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("Keypad"),
        16 * (this.parent.TwoByteResponses ? 2 : 1)));

      // add 'Keypad Permissions' to list
      rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("keypadPermissions"), 2));
    }

    public override string GetIoData(string name)
    {
      StringBuilder builder = new StringBuilder();
      // Calls Encode first so the bytes it reports match the current property values rather than
      // stale Image contents.
      this.Encode();
      int address = this.GetAddress();
      builder.Append(String.Format("({0}) = {1}", address, this.parent.Image[address]));
      address = this.parent.IoMap.GetValue("keypadPermissions");
      builder.Append(String.Format("; ({0}) = {1}", address, this.parent.Image[
        address]));
      return builder.ToString();
    }

    /// <summary>
    /// Each entry is two bytes wide when TwoByteResponses is set. For example, offset 11 becomes
    /// Keypad+22, or Keypad+11 for one-byte entries.
    /// </summary>
    private int GetAddress()
    {
      return this.parent.IoMap.GetValue("Keypad") + (this.number -
        this.baseNumber) * (this.parent.TwoByteResponses ? 2 : 1);
    }

    public static KPFunction GetItem(KPFunction[] itemList, int number)
    {
      return (KPFunction)ConfigListItem.GetListItem(itemList, number);
    }

    public static string GetHeading()
    {
      return SR.GetString("Keypad");
    }
  }
}
