/*
 * Holds one control-system output in the configuration. Its number and name are saved as XML
 * attributes and edited in a property grid. A read-only status string is shown only while the
 * shared ShowStatus flag is on. ToCCL writes a line only when the name differs from the one built
 * from the number, and GetItem finds an output by number in a list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Configuration: Output class
	/// Represents control system outputs
	/// </summary>
	[Serializable]
	public class Output : ConfigListItem
	{
		#region Enumerations
		public enum OutputStatus
		{
			Off = 0,
			On,
			Unknown,
		}
		#endregion

		#region Properties
		[SRListName("NumberShort")]
		[SRDisplayName("Number")]
		[SRCategory("OutputProperties")]
		[SRDescription("_OutputNumber")]
		[ReadOnly(true)]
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
				number = value;
				// Because showStatus is static, changing any output's number turns status display
				// off for every output.
				showStatus = false;
			}
		}

		[SRCategory("OutputProperties")]
		[SRDisplayName("Name")]
		[SRDescription("_OutputName")]
		[SortedProperty(2)]
		[PropertyValidator(typeof(PropertyValidatorName))]
		[XmlAttribute]
		public override string Name
		{
			get
			{
				return name;
			}

			set
			{
				name = value;
			}
		}

		[XmlIgnore]
		[SRCategory("OutputProperties")]
		[SRDisplayName("ShowStatus")]
		[SRDescription("_ShowOutputStatus")]
		[Listable(false)]
		[PropertyId(999)]
		[SortedProperty(15)]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyFeel("checkbox")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		public bool ShowStatus
		{
			get
			{
				return showStatus;
			}

			set
			{
				// This one flag is shared by all outputs, so setting it on one sets it for all.
				showStatus = value;
			}
		}

		[SRDescription("_OutputStatus")]
		[SRDisplayName("Status")]
		[SRCategory("OutputProperties")]
		[ListableIf("ShowStatus")]
		[SortedProperty(16)]
		[DynamicPropertyFilter("ShowStatus", "True")]
		[ReadOnly(true)]
		[XmlIgnore]
		public string Status
		{
			get
			{
				return status;
			}

			set
			{
				status = value;
			}
		}
		#endregion

		#region Variables
		[NonSerialized]
		private static bool showStatus = false;

		/// <summary>
		/// Starts as "Unknown" until a status is assigned, and is never written to XML.
		/// </summary>
		[NonSerialized]
		private string status = OutputStatus.Unknown.ToString();
		#endregion

		#region Constructors
		public Output()
		{
			baseNumber = 0;
			panelData = false;
			mayBeReferenced = true;
		}

		public Output(Configuration parent, string name) : base(parent, name)
		{
			baseNumber = 0;
			panelData = false;
			mayBeReferenced = true;
		}
		#endregion

		#region Methods
		public override string ToCCL()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Need Output%d3 because of Panel58 and Panel64 FB names
			string n;
			// Numbers above 64 get the ScsRioOutput prefix, so 70 gives "ScsRioOutput070". Lower
			// numbers give "Output005" for 5, since d3 pads to three digits.
			if(number > 64)
			{
				n = String.Format("ScsRioOutput{0:d3}", number);
			}
			else
			{
				n = String.Format("Output{0:d3}", number);
			}
			
			// Only write the entry if the name is different
			if(name != n)
			{
				sb.AppendLine(String.Format("Output={0}, Number={1}", name, number));
			}

			return sb.ToString();
		}

		public override void Encode()
		{
		}

		public override void Decode()
		{
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
		}

		public override string GetIoData(string name)
		{
			return "";
		}

		public static Output GetItem(Output[] itemList, int number)
		{
			// Casts whatever GetListItem finds for this number to Output.
			return (Output)GetListItem(itemList, number);
		}
		
		public static string GetHeading()
		{
			return SR.GetString("Outputs");
		}
		#endregion
	}
}
