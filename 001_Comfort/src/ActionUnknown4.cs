/*
 * Holds an action whose code comes from the source text and whose parameters are a byte list of
 * any length, edited as a comma-separated decimal string. Compile sends the list through the
 * Parameters setter, so source text and grid edits share the same parsing. Encode emits the code
 * followed by the bytes.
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
	public class ActionUnknown4 : ResponseAction
	{
		public byte ActionCode;

		private static string template = "Action {0} {1}";

		private string description = "";

		/// <summary>
		/// Null until Compile or the Parameters setter assigns it.
		/// </summary>
		private byte[] parameters;

		/// <summary>
		/// Optional action description.
		/// </summary>
		[SRDisplayName("Description")]
		[SRCategory("UnknownAction")]
		[SRDescription("_ActionDescription")]
		[SortedProperty(100)]
		public override string Description { get { return description; } set { description = value; } }

		[SortedProperty(101)]
		[SRDisplayName("Parameters")]
		[SRCategory("UnknownAction")]
		[SRDescription("_ActionParameter")]
		[PropertyValidator(typeof(PropertyValidatorDecimalByteList))]
		public string Parameters
		{
			get
			{
				StringBuilder s = new StringBuilder();
				foreach (byte b in parameters)
				{
					if (s.Length > 0) s.Append(",");
					// Decimal values joined by commas with no spaces.
					s.Append(String.Format("{0:d}", b));
				}
				return s.ToString();
			}
			set
			{
				List<byte> plist = new List<byte>();
				// Empty entries are dropped and each element is trimmed, so "1, 2,,3" yields bytes
				// 1, 2 and 3; a non-numeric or out-of-range element throws and leaves the old list
				// in place.
				foreach (string element in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					byte b;
					if (!byte.TryParse(element.Trim(), out b) || b > 255) throw new Exception(SR.GetString("InvalidDecimalByteList"));
					plist.Add(b);
				}
				parameters = plist.ToArray();
			}
		}

		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionUnknown4 action = new ActionUnknown4();
			action.configuration = configuration;
			if (!byte.TryParse(parameters[0], out action.ActionCode)) throw new Exception(String.Format("Invalid action code: {0}", parameters[0]));
			// Parses through the setter, so an invalid list throws the localized error.
			action.Parameters = parameters[1];
			return action;
		}

		public override byte[] Encode()
		{
			List<byte> codes = new List<byte>();
			codes.Add(ActionCode);
			// No length byte or terminator follows, e.g. code 210 with list 1,2 encodes as 210, 1,
			// 2.
			codes.AddRange(parameters);
			return codes.ToArray();
		}

		/// <summary>
		/// Generate readable configuration source code.
		/// </summary>
		public override string ToSource()
		{
			StringBuilder s = new StringBuilder();
			foreach (byte parameter in parameters)
			{
				if (s.Length > 0) s.Append(",");
				s.Append(parameter.ToString());
			}

			return String.Format(template, ActionCode, s) + DescriptionSuffix;
		}

		/// <summary>
		/// Used for ConfigurationEditor to select a Help topic based on selection in PropertyGrid in SmarPropertyGrid.
		/// </summary>
		public override string GetDescriptionId()
		{
			return "UnknownAction";
		}
	}
}
