using System;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Describes a timer
	/// </summary>
	[Serializable()]
	public class Timer : ConfigListItem
	{
		/// <summary>
		/// Unique timer number
		/// </summary>
		[	
		SRDisplayNameAttribute("Number"),
		SRListNameAttribute("NumberShort"),
		SRDescriptionAttribute("_TimerNumber"),
		VisualHint.SmartPropertyGrid.SortedPropertyAttribute(1),
		ReadOnly(true),
		XmlAttribute,
		SRCategoryAttribute("TimerProperties")
		]
		public override int Number
		{
			get {return number;}
			set {number = value;}
		}

		/// <summary>
		/// Descriptive text of timer
		/// </summary>
		[
		SRCategoryAttribute("TimerProperties"),
		SRDisplayNameAttribute("Name"),
		SRDescriptionAttribute("_TimerName"),
		VisualHint.SmartPropertyGrid.SortedPropertyAttribute(2),
		VisualHint.SmartPropertyGrid.PropertyValidatorAttribute(typeof(PropertyValidatorName)),
		XmlAttribute
		]
		public override string Name
		{
			get {return name;}
			set {name = value;}
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public Timer()
		{
			// Timers are numbered from 1, are not edited in panels, and may be referenced by other
			// items.
			baseNumber = 1;
			panelData = false;
			mayBeReferenced = true;
		}

		/// <summary>
		/// Constructor specifying name
		/// </summary>
		/// <param name="parent">configuration</param>
		/// <param name="name">name of timer</param>
		public Timer(Configuration parent, string name) : base(parent, name)
		{
			baseNumber = 1;
			panelData = false;
			mayBeReferenced = true;
		}

		/// <summary>
		/// Write out all attributes
		/// </summary>
		public override string ToCCL()
		{
			StringBuilder returnValue = new StringBuilder();
			// Only names that differ from the default Timer name with two-digit padding are
			// written, so default-named timers produce no output.
			string defaultName = string.Format("Timer{0:d2}", number);
			if (name != defaultName)
				returnValue.AppendLine(string.Format("Timer={0}, Number={1}", name, number));
			return returnValue.ToString();
		}

		/// <summary>
		/// Encode timer for download
		/// </summary>
		public override void Encode()
		{
		}

		/// <summary>
		/// Decode timer for upload
		/// </summary>
		public override void Decode()
		{
		}

		public override void GetIoMapRange(System.Collections.Generic.List<IoMapRange> rangeList)
		{
		}

		public override string GetIoData(string name)
		{
			return "";
		}
		
		/// <summary>
		/// Returns timer item given list and number
		/// </summary>
		/// <param name="itemList">array of timers</param>
		/// <param name="number">number of timer to return</param>
		/// <returns>selected item</returns>
		static public Timer GetItem(Timer[] itemList, int number)
		{
			// Relies on the timer array being ordered and numbered from 1, as InitializeList
			// builds it.
			return (Timer)GetListItem(itemList, number);
		}

		/// <summary>
		/// report heading for timer
		/// </summary>
		/// <returns></returns>
		static public string GetHeading()
		{
			return SR.GetString("Timers");
		}
	}
}
