/*
 * Holds an action whose code comes from the source text rather than being fixed, with two byte
 * parameters. This lets any three-byte action be written, encoded and shown in the property grid
 * as raw numbers.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class ActionUnknown3 : ResponseAction
	{
		/// <summary>
		/// Per-instance code, unlike the static codes of the named actions; Compile sets it and
		/// Encode emits it first.
		/// </summary>
		public byte ActionCode;

		private static string template = "Action {0} {1} {2}";
		
		private string description = "";

		private byte parameter1;

		private byte parameter2;

		/// <summary>
		/// Optional action description.
		/// </summary>
		[SRDisplayName("Description")]
		[SRCategory("UnknownAction")]
		[SRDescription("_ActionDescription")]
		[SortedProperty(100)]
		public override string Description { get { return description; } set { description = value; } }

		[SortedProperty(101)]
		[SRDisplayName("Parameter1")]
		[SRCategory("UnknownAction")]
		[SRDescription("_ActionParameter")]
		public byte Parameter1 { get { return parameter1; } set { parameter1 = value; } }

		[SortedProperty(102)]
		[SRDisplayName("Parameter2")]
		[SRCategory("UnknownAction")]
		[SRDescription("_ActionParameter")]
		public byte Parameter2 { get { return parameter2; } set { parameter2 = value; } }

		/// <summary>
		/// Compile to an ActionUnknown3 from a line of configuration source text.
		/// </summary>
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionUnknown3 action = new ActionUnknown3();
			action.configuration = configuration;
			// The three parameters are the action code and two values, each parsed as a decimal
			// byte from 0 to 255; the first that fails throws, quoting that text.
			if (!byte.TryParse(parameters[0], out action.ActionCode)) throw new Exception(String.Format("Invalid action code: {0}", parameters[0]));
			if (!byte.TryParse(parameters[1], out action.parameter1)) throw new Exception(String.Format("Invalid action parameter: {0}", parameters[1]));
			if (!byte.TryParse(parameters[2], out action.parameter2)) throw new Exception(String.Format("Invalid action parameter: {0}", parameters[2]));
			return action;
		}

		public override byte[] Encode()
		{
			// Always three bytes, e.g. code 200 with parameters 5 and 9 gives 200, 5, 9.
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			codes[1] = parameter1;
			codes[2] = parameter2;
			return codes;
		}

		/// <summary>
		/// Generate readable configuration source code.
		/// </summary>
		public override string ToSource()
		{
			// Writes the three numbers in the same order Compile reads them.
			return String.Format(template, ActionCode, parameter1, parameter2) + DescriptionSuffix;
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
