/*
 * Holds one holiday, a month and a day with a number and a name, so it can be edited in a property
 * grid, saved as XML attributes, and copied to and from the parent configuration's Image bytes.
 * Each holiday owns two bytes in a row, month then day, located by GetAddress from its Number.
 * Encode and Decode both use that address, and GetIoMapRange reports one block covering every
 * holiday. An undefined month marks an unset holiday: it hides Day in the grid, leaves Month out
 * of the XML and makes Day read as 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using Util = Comfort.Util;


namespace Comfort
{
  [Serializable]
  public class Holiday : ConfigListItem
  {
    #region Constructors
    public Holiday()
    {
      // A baseNumber of 1 makes holiday Number 1 the first two-byte slot in GetAddress.
      baseNumber = 1;
    }

    public Holiday(Configuration parent, string name) :
      base(parent, name)
    {
      this.baseNumber = 1;
    }

    #endregion

    #region Fields
    /// <summary>
    /// Undefined marks a holiday with no date; MonthSpecified, Day and the Month setter all depend
    /// on it.
    /// </summary>
    private Util.Month month = Util.Month.undefined;
    private int day = 1;

    #endregion

    #region Public Properties
    [XmlAttribute]
    [Browsable(false)]
    [SortedProperty(1)]
    public override int Number
    {
      get { return number; }
      set { number = value; }
    }

    [SortedProperty(2)]
    [SRDisplayName("Name"), SRDescription("_HolidayName")]
    [SRCategory("HolidayProperties")]
    [PropertyValidator(typeof(PropertyValidatorName))]
    [XmlAttribute]
    public override string Name
    {
      get { return name; }
      set { name = value; }
    }

    [SortedProperty(3)]
    [SRDisplayName("Month"), SRDescription("_HolidayMonth")]
    [SRCategory("HolidayProperties")]
    [XmlIgnore]
    public Util.Month MonthDisplay
    {
      get { return month; }
      set { month = value; }
    }

    [XmlAttribute]
    [Browsable(false)]
    public int Month
    {
      get { return (int)month; }
      set 
      {
        // A stored 0 reads back as undefined, so an unset holiday stays unset after a save and
        // reload.
        if (value == 0)
          month = Util.Month.undefined;
        else
          month = (Util.Month)value; 
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool MonthSpecified
    {
      // XmlSerializer writes the Month attribute only while this companion bool is true; the
      // grid's filter on Day uses it too.
      get { return month != Util.Month.undefined; }
    }


    [SortedProperty(4)]
    [SRDisplayName("Day"), SRDescription("_HolidayDay")]
    [SRCategory("HolidayProperties")]
    [PropertyValidator(typeof(PropertyValidatorMinMax), 1, 31)]
    [PropertyFeel("editupdown")]
    [DynamicPropertyFilter("MonthSpecified", "True")]
    [XmlAttribute]
    public int Day
    {
      // Day reads 0 while the month is undefined, and the setter treats 0 as clearing the date, so
      // writing back a value that was read keeps the holiday unset.
      get { return month == Util.Month.undefined ? 0 : day; }
      set 
      {
        if (value == 0)
        {
          // Day falls back to 1, so choosing a month later starts from a valid day.
          day = 1;
          month = Util.Month.undefined;
        }
        else
        {
          day = value;
        }
      }
    }
    #endregion

    #region Virtual Methods
    public override string ToCCL()
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendLine(string.Format("Holiday={0}, Month={1}, Day={2}",
        name, (int)month, day));
      return sb.ToString();
    }

    public override void Encode()
    {
      int address = GetAddress();

      parent.Image[address] = Util.ToBCD((int)month);
      parent.Image[address + 1] = Util.ToBCD(day);
    }

    public override void Decode()
    {
      int address = GetAddress();

      // A zero month byte decodes as January rather than undefined, so an empty image slot comes
      // back as a dated holiday.
      if (parent.Image[address] == 0)
        month = Util.Month.January;
      else
        month = (Util.Month)Util.FromBCD(parent.Image[address]);
      day = Util.FromBCD(parent.Image[address + 1]);
    }

    public override void GetIoMapRange(List<IoMapRange> rangeList)
    {
      // The range holds HolidayCount slots of two bytes each, starting at the holidays base.
      rangeList.Add(new IoMapRange(parent.IoMap.GetValue("holidays"),
        parent.IoMap.GetValue("HolidayCount") * 2));
    }

    public override string GetIoData(string name)
    {
      return string.Format("({0}) = {1},{2}", GetAddress(), Util.ToBCD((int)month), Util.ToBCD(day));
    }

    #endregion

    #region Private Methods
    private int GetAddress()
    {
      // Example: with a holidays base of 100, Number 3 and baseNumber 1, the month is at 100 + 2*2
      // = 104 and the day is at 105.
      return parent.IoMap.GetValue("holidays") + (Number - baseNumber) * 2;
    }
    #endregion

    #region Static Methods
    public static string GetHeading()
    {
      return SR.GetString("Holidays");
    }

    public static Holiday GetItem(Holiday[] itemList, int number)
    {
      return (Holiday)ConfigListItem.GetListItem(itemList, number);
    }

    #endregion
  }
}
