/*
 * Loads infrared code tables from the .ifr text files in one directory into devices keyed by name,
 * each holding named operations made of byte codes. IrDevice parses one file. IrDatabase builds an
 * IrDevice per file and supplies sorted name lists. Match looks up a received code sequence. When
 * nothing matches, Match records the sequence as a new operation of an "Unknown" device and
 * appends it to Unknown.ifr in the same line format IrDevice reads.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace Comfort
{
	[Serializable]
	public class IrDevice
	{
		private string name;
		private string filename;
		private Dictionary<string, IrOperation> operations = new Dictionary<string, IrOperation>();
		public string Name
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
		public string Filename
		{
			get
			{
				return filename;
			}
			set
			{
				filename = value;
			}
		}
		public Dictionary<string, IrOperation> Operations
		{
			get
			{
				return operations;
			}
			set
			{
				operations = value;
			}
		}
		/// <summary>
		/// The header line is "id=name,...", and lines are skipped until "&gt;id". After that, each
		/// line has the form "label,opname,hex,hex,...". A label ending in '*' starts a new
		/// operation, and every other line adds its hex bytes to the current one. Any failure is
		/// rethrown with the file name.
		/// </summary>
		public IrDevice(string ifrFilename)
		{
			try
			{
				string strLine;
				using (StreamReader sr = new StreamReader(ifrFilename))
				{
					strLine = sr.ReadLine();
					if (strLine == null) throw new Exception("Empty file");
				
					// Read Device Header
					string[] data = strLine.Split('=');	// ["XD2; LSR100", "RADIOLA RDC-4"]
					string id = data[0];
					data = data[1].Split(',');
					name = data[0];

					// Search beginning of code list
					while (strLine != null && strLine != ">" + id)
						strLine = sr.ReadLine();

					string operationName = null;						// Last operation name
					List<byte> bytes = new List<byte>();				// Byte buffer for last Operation

					while (true)
					{
						// Read the codes
						strLine = sr.ReadLine();
						if (strLine == null)
						{
							if (operationName != null)
								operations[operationName] = new IrOperation(operationName, bytes.ToArray());
							break;
						}
						
						data = strLine.Split(',');
						// Lines with fewer than two comma fields, such as blank lines, are
						// skipped.
						if (data.Length < 2) continue;

						if (data[0].EndsWith("*"))				// First code in a set
						{
							if (operationName != null)			// Save previous operation
							{
								// A repeated operation name replaces the earlier entry.
								operations[operationName] = new IrOperation(operationName, bytes.ToArray());
								bytes.Clear();
							}
							// Start new operation
							operationName = data[1];
						}
						for (int i = 2; i < data.Length; i++)
						{
							// Empty fields, for example from a trailing comma, are ignored.
							if (data[i].Length == 0) continue;
							byte test;
							if (!byte.TryParse(data[i], System.Globalization.NumberStyles.HexNumber, null, out test))
								throw new Exception(string.Format("Invalid hex code:\n{0}", strLine));
							bytes.Add(test);
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format("Invalid format in {0}:\n{1}", ifrFilename, ex.Message));
			}
		}
	}

	[Serializable]
	public class IrDatabase
	{
		private string ifrDirPath;
		private Dictionary<string, IrDevice> devices = new Dictionary<string, IrDevice>();
		/// <summary>
		/// This list is static, so a file that fails to load is reported in a message box only once
		/// per process, however many databases are built.
		/// </summary>
		private static List<string> badFiles = new List<string>();
		public string IfrDirPath
		{
			get
			{
				return ifrDirPath;
			}
			set
			{
				ifrDirPath = value;
			}
		}
		public Dictionary<string, IrDevice> Devices
		{
			get
			{
				return devices;
			}
			set
			{
				devices = value;
			}
		}

		public IrDatabase(string ifrDirPath)
		{
			this.ifrDirPath = ifrDirPath;

			string[] filenames = Directory.GetFiles(ifrDirPath, "*.ifr");
			for (int i = 0; i < filenames.Length; i++)
			{
				string filename = filenames[i];
				try
				{
					IrDevice irDevice = new IrDevice(filename);
					if (irDevice != null)
						devices[irDevice.Name] = irDevice;
				}
				catch (Exception ex)
				{
					if (!badFiles.Contains(filename))
					{
						MessageBox.Show(ex.Message, "Problem initializing IR database");
						badFiles.Add(filename);
					}
				}
			}
		}

		public string[] GetDeviceNames()
		{
			List<string> names = new List<string>();
			// The empty entry sorts first, giving a blank choice at the top of the list.
			names.Add("");
			foreach (string key in devices.Keys)
			{
				names.Add(key);
			}
			names.Sort();
			return names.ToArray();
		}

		public string[] GetOperationNames(string deviceName)
		{
			List<string> names = new List<string>();
			// A null or unknown device name gives an empty array.
			if (deviceName != null && devices.ContainsKey(deviceName))
			{
				IrDevice irdev = devices[deviceName];
				foreach (string opname in irdev.Operations.Keys)
				{
					names.Add(opname);
				}
				names.Sort();
			}
			return names.ToArray();
		}

		public void Match(byte[] codes, out IrDevice irDevice, out IrOperation irOperation)
		{
			foreach (IrDevice dev in Devices.Values)
			{
				if (dev == null) continue;
				foreach (IrOperation op in dev.Operations.Values)
				{
					if (op == null) continue;
					// Match takes the first operation whose codes equal the input byte for byte.
					// The index i reaches codes.Length only when no byte differed.
					if (codes.Length != op.codes.Length) continue;
					int i;
					for (i = 0; i < codes.Length; i++)
						if (codes[i] != op.codes[i])
							break;
					if (i >= codes.Length)
					{
						irDevice = dev;
						irOperation = op;
						return;
					}
				}
			}

			string filename = Path.Combine(ifrDirPath, "Unknown.ifr");
			if (!File.Exists(filename))
			{
				// This header parses as id and name "Unknown", followed by the ">Unknown" marker
				// after which operations are read.
				using (TextWriter tw = new StreamWriter(filename))
				{
					tw.WriteLine("Unknown=Unknown,*");
					tw.WriteLine(">Unknown");
				}
			}

			if (!Devices.ContainsKey("Unknown"))
				Devices["Unknown"] = new IrDevice(filename);
			irDevice = Devices["Unknown"];

			int opNr = 1;
			// Picks the smallest free number: with Operation1 and Operation2 present, the new name
			// is Operation3.
			while (irDevice.Operations.ContainsKey(string.Format("Operation{0}", opNr.ToString())))
				opNr++;
			
			string opName = string.Format("Operation{0}", opNr.ToString());

			irOperation = new IrOperation(opName, codes);
			irDevice.Operations.Add(opName, irOperation);

			using (TextWriter tw = new StreamWriter(filename, true))
			{
				char counter = 'A'; char prefix = '*';
				// Writes up to nine bytes per line. The first label ends in '*' so the parser
				// starts a new operation, and later lines use '+' so their bytes are appended. For
				// 20 codes this gives three lines with suffixes A, B and C holding 9, 9 and 2
				// bytes.
				for (int i = 0; i < codes.Length; i += 9)
				{
					tw.Write(string.Format("Code{0}{1}={2},{3}", irDevice.Operations.Count, counter, prefix, opName));
					for (int j = i; j < codes.Length && j < i + 9; j++)
					{
						tw.Write(string.Format(",{0:X2}", codes[j]));
					}
					tw.WriteLine();
					counter = (char)(counter + 1);
					prefix = '+';
				}
			}
		}
	}
}
