/*
 * Represents a response action that copies one counter to a list of counters, converting between
 * source text, a byte code and property-grid fields. Counters are stored by number and turned to
 * and from names through the configuration's Counters list, so configuration must be set before
 * names are read or written. The encoded form is the action code, the source counter number, the
 * destination numbers, then 0xff, and Decode reads the same layout back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class ActionCopyCounters : ResponseAction
	{

		public static byte ActionCode = 0xc6;

		private string description = "";

		private byte sourceCounterNumber = 0;

		/// <summary>
		/// Destination counter numbers in encode order; defaults to a single counter, number 1.
		/// </summary>
		private byte[] destinationCounterNumbers = new byte[] { 0x01 };

		/// <summary>
		/// Optional action description.
		/// </summary>
		[SRDisplayName("Description")]
		[SRCategory("CopyCounter")]
		[SRDescription("_ActionDescription")]
		[SortedProperty(100)]
		public override string Description { get { return description; } set { description = value; } }


		[SortedProperty(1)]
		[SRDisplayName("SourceCounterName")]
		[SRCategory("CopyCounter")]
		[SRDescription("_CopyCounter")]
		[PropertyFeel("list")]
		public string SourceCounterName
		{
			get
			{		
				return ConfigListItem.GetListItemName(configuration.Counters, sourceCounterNumber);
			}
			set
			{
				// Looks the name up in the configuration's counters and stores the result as a
				// byte.
				sourceCounterNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value);
			}
		}

		[SortedProperty(2)]
		[SRDisplayName("DestinationCounterNames")]
		[SRCategory("CopyCounter")]
		[SRDescription("_CopyCounter")]
		[Editor(typeof(ConfigItemArrayEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(CounterListConverter))]
		[UITypeEditorTextBoxVisibility(false)]
		public CounterList DestinationCounterNames
		{
			get
			{
				List<string> names = new List<string>();
				// Builds a fresh CounterList of names on each get, so edits to the returned object
				// take effect only when it is assigned back through the setter.
				foreach (byte counterNumber in destinationCounterNumbers)
				{
					names.Add(ConfigListItem.GetListItemName(configuration.Counters, counterNumber));
				}
				return new CounterList(names.ToArray());
			}
			set
			{
				// Replaces the whole array, sized to the number of names given.
				destinationCounterNumbers = new byte[value.Names.Count];
				for (int i = 0; i < value.Names.Count; i++)
				{
					destinationCounterNumbers[i] = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value.Names[i]);
				}
			}
		}

		/// <summary>
		/// Used for ConfigurationEditor to select a Help topic based on selection in PropertyGrid in SmarPropertyGrid.
		/// </summary>
		public override string GetDescriptionId()
		{
			return "CopyCounter";
		}


		/// <summary>
		/// Compile to a ActionCopyCounters from a line of configuration source text.
		/// </summary>
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionCopyCounters action = new ActionCopyCounters();
			action.configuration = configuration;
			// The first parameter names the source counter; a name missing from the configuration
			// (number -1) throws.
			int i = ConfigListItem.GetListItemNumber(configuration.Counters, parameters[0]);
			if (i == -1) throw new Exception(String.Format("Counter name not present in configuration: {0}", line));
			action.sourceCounterNumber = (byte)i;
			List<byte> destinationCounterList = new List<byte>();
			string counterList = parameters[1];
			// The second parameter holds the destinations separated by commas, each looked up by
			// name; any unknown name aborts the whole line.
			foreach (string name in counterList.Split(','))
			{
				i = ConfigListItem.GetListItemNumber(configuration.Counters, name);
				if (i == -1) throw new Exception(String.Format("Counter name not present in configuration: {0}", line));
				destinationCounterList.Add((byte)i);
			}
			action.destinationCounterNumbers = destinationCounterList.ToArray();
			return action;
		}

		public override byte[] Encode()
		{
			List<byte> codes = new List<byte>();
			codes.Add(ActionCode);
			codes.Add(sourceCounterNumber);
			foreach (byte destinationCounterNumber in destinationCounterNumbers)
			{
				codes.Add(destinationCounterNumber);
			}
			// Terminator that Decode scans for; e.g. source 2 copied to counters 5 and 6 encodes
			// as code, 2, 5, 6, 0xff.
			codes.Add(0xff);

			return codes.ToArray();
		}

		private static string template = "Copy Counter {0} To {1}";

		public override string ToSource()
		{
			StringBuilder s = new StringBuilder();
			// Joins destination names with bare commas, the same separator Compile splits on.
			foreach (byte destinationCounterNumber in destinationCounterNumbers)
			{
				if (s.Length > 0) s.Append(",");
				s.Append(ConfigListItem.GetListItemName(configuration.Counters, destinationCounterNumber));
			}
			return String.Format(template, ConfigListItem.GetListItemName(configuration.Counters, sourceCounterNumber), s.ToString()) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			// Requires the code, the source number and at least one more byte; shorter input
			// becomes an ActionComment listing the leftover bytes, and index jumps to the end.
			if (index + 3 > codes.Length)
			{
				StringBuilder s = new StringBuilder();
				for (int i = index; i < codes.Length; i++)
				{
					if (s.Length > 0) s.Append(",");
					s.Append(codes[i].ToString());
				}
				ActionComment errorComment = new ActionComment();
				errorComment.Description = String.Format("Invalid codes: {0}", s);
				index = codes.Length;
				return errorComment;
			}

			ActionCopyCounters action = new ActionCopyCounters();
			action.configuration = configuration;
			action.sourceCounterNumber = codes[index + 1];
			// Moves past the action code and source number onto the first destination.
			index += 2;

			List<byte> cNumberList = new List<byte>();

			// Collects destination numbers up to 0xff or the end of the codes; the numbers are not
			// checked against the configuration here.
			while ((index < codes.Length) && (codes[index] != 0xff))
			{
				cNumberList.Add(codes[index]);
				index++;
			}

			// Steps over the terminator only if one was found.
			if (index < codes.Length) index++;

			action.destinationCounterNumbers = cNumberList.ToArray();

			return action;
		}
	}
}
