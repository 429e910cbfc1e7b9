/*
 * Represents one non-detector alarm and its alarm type, and moves it to and from the configuration
 * Image. The alarm type is stored by name and converted to its list number through
 * parent.AlarmTypes. Encode writes that number as one byte into the mscalmtab table, at the
 * alarm's offset from baseNumber. Decode reads the byte back and turns it into a name. ToCCL
 * writes the same pair as a text line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Comfort.Properties;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Comfort
{
  /// <summary>
  /// A non-detector alarm.
  /// </summary>
  [Serializable]
  public class NDAlarm : ConfigListItem
  {
    private string alarmTypeName;

    [ReadOnly(true)]
    [SRDisplayName("Number")]
    [SRListName("NumberShort")]
    [SRCategory("NonDetectorAlarmProperties")]
    [XmlAttribute]
    [SRDescription("NonDetectorAlarmNumber")]
    [SortedProperty(1)]
    public override int Number
    {
      get { return number; }
      set { number = value; }
    }

    [SRDisplayName("Name")]
    [XmlAttribute]
    [PropertyValidator(typeof(PropertyValidatorName))]
    [SRCategory("NonDetectorAlarmProperties")]
    [SRDescription("NonDetectorAlarmName")]
    [SortedProperty(2)]
    public override string Name
    {
      get { return name; }
      set { name = value; }
    }

    [SRDescription("_AlarmType")]
    [XmlAttribute]
    [SRDisplayName("AlarmTypeName")]
    [SRListName("AlarmType")]
    [SRCategory("NonDetectorAlarmProperties")]
    [SortedProperty(3)]
    [PropertyFeel("list")]
    public string AlarmTypeName
    {
      get { return this.alarmTypeName; }
      set { this.alarmTypeName = value; }
    }

    public NDAlarm()
    {}

    public NDAlarm(Configuration parent, string name) : base(parent, name)
    {}

    public override string ToCCL()
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("NDAlarm=" + this.name + ", AlarmType=" + this.alarmTypeName);
      return builder.ToString();
    }

    public override void Encode()
    {
      // The table has one byte per alarm, so the index is mscalmtab plus the number's offset from
      // baseNumber.
      int i = this.parent.IoMap.GetValue("mscalmtab") + (this.number -
        this.baseNumber);
      // The cast to Byte keeps only the low eight bits, so list numbers above 255 wrap.
      this.parent.Image[i] = (Byte)ConfigListItem.GetListItemNumber(
        this.parent.AlarmTypes, this.alarmTypeName);
    }

    public override void Decode()
    {
      int i = this.parent.IoMap.GetValue("mscalmtab") + (this.number -
        this.baseNumber);
      int value = this.parent.Image[i];
      // The raw byte is looked up as a list number in AlarmTypes to recover the type name.
      this.alarmTypeName = GetListItemName(this.parent.AlarmTypes, value);
    }

    public override void GetIoMapRange(List<IoMapRange> rangeList)
    {
      // Every alarm reports the whole table, NonDCount bytes long starting at mscalmtab, not just
      // its own byte.
      rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("mscalmtab"),
        this.parent.IoMap.GetValue("NonDCount")));
    }

    public override string GetIoData(string name)
    {
      // Works out the value from alarmTypeName directly and does not read the Image, so it
      // reflects the current property even before Encode runs.
      return String.Format("({0}) = {1}", this.parent.IoMap.GetValue("mscalmtab") +
        (this.number - this.baseNumber), ConfigListItem.GetListItemNumber(
        this.parent.AlarmTypes, this.alarmTypeName));
    }

    public static NDAlarm GetItem(NDAlarm[] itemList, int number)
    {
      return (NDAlarm)ConfigListItem.GetListItem(itemList, number);
    }

    public static string GetHeading()
    {
      return SR.GetString("NonDetectorAlarms");
    }
  }
}
