using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Comfort
{
	/// <summary>
	/// Helpers shared by the configuration model and the programs that use it.
	/// </summary>
	public static class Util
	{
		public enum Month { undefined = 0, None = undefined, January, February, March, April, May, June, July, August, September, October, November, December }

		public enum DayOfWeek { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }

		#region BCD
		public static byte ToBCD(int value)
		{
			return (byte)(((value / 10) % 10) << 4 | (value % 10));
		}

		public static int FromBCD(byte value)
		{
			return (value >> 4) * 10 + (value & 0x0F);
		}
		#endregion

		#region Copy and compare
		/// <summary>
		/// Deep copy through binary serialization; [NonSerialized] fields are left at their defaults.
		/// </summary>
		public static object Clone(object source)
		{
			if (source == null)
				return null;
			using (MemoryStream stream = new MemoryStream(Serialize(source)))
			{
				return new BinaryFormatter().Deserialize(stream);
			}
		}

		/// <summary>
		/// Two objects are equal when they are equal by value or serialize to the same bytes; configuration
		/// items when what the configuration file keeps of them (their XML) is equal.
		/// </summary>
		public static bool IsEqual(object a, object b)
		{
			if (a == null || b == null)
				return a == b;
			if (a.Equals(b))
				return true;
			if (a is ConfigItem && a.GetType() == b.GetType())
				return ToXml(a) == ToXml(b);
			if (a.GetType() != b.GetType() || !a.GetType().IsSerializable)
				return false;
			return Serialize(a).SequenceEqual(Serialize(b));
		}

		static byte[] Serialize(object o)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, o);
				return stream.ToArray();
			}
		}
		#endregion

		#region XML
		static string ToXml(object o)
		{
			StringWriter writer = new StringWriter();
			new XmlSerializer(o.GetType()).Serialize(writer, o);
			return writer.ToString();
		}

		public static void XmlSerialize<T>(T o, string filename)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (StreamWriter writer = new StreamWriter(filename))
			{
				serializer.Serialize(writer, o);
			}
		}

		public static T XmlDeserialize<T>(string filename)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (StreamReader reader = new StreamReader(filename))
			{
				return (T)serializer.Deserialize(reader);
			}
		}
		#endregion

		/// <summary>
		/// Loads an image into memory so that the file is not kept locked; null when it cannot be read.
		/// </summary>
		public static Image GetImage(string filename)
		{
			if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
				return null;
			try
			{
				using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(filename)))
				using (Image image = Image.FromStream(stream))
				{
					return new Bitmap(image);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Breaks text into lines of at most maximumLength characters, after a separator where possible.
		/// </summary>
		public static string BreakLine(string text, char separator, int maximumLength)
		{
			if (text == null || text.Length <= maximumLength)
				return text;
			StringBuilder result = new StringBuilder();
			StringBuilder line = new StringBuilder();
			foreach (string part in text.Split(separator))
			{
				string piece = line.Length == 0 ? part.TrimStart() : separator + part;
				if (line.Length > 0 && line.Length + piece.Length > maximumLength)
				{
					if (separator != ' ')
						line.Append(separator);
					result.AppendLine(line.ToString());
					line.Length = 0;
					piece = part.TrimStart();
				}
				line.Append(piece);
			}
			result.Append(line.ToString());
			return result.ToString();
		}

		public static void ReportException(string message, Exception ex)
		{
			string text = string.Format("{0}: {1}", message, ex.Message);
			if (Application.OpenForms.Count > 0)
				MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
				Console.Error.WriteLine(text);
		}

		#region Checksum of image transfers
		/// <summary>
		/// Appends the checksum of a "DL"/"UL" request: two hex digits that make the sum of all
		/// hex byte pairs after the two command letters zero (modulo 256).
		/// </summary>
		public static void StoreChecksum(StringBuilder data)
		{
			data.AppendFormat("{0:X2}", (256 - SumOfBytes(data.ToString())) & 0xFF);
		}

		public static bool VerifyChecksum(string data)
		{
			if (data == null || data.Length < 4 || data.Length % 2 != 0)
				return false;
			int sum = SumOfBytes(data);
			return sum >= 0 && (sum & 0xFF) == 0;
		}

		static int SumOfBytes(string data)
		{
			int sum = 0;
			for (int i = 2; i + 1 < data.Length; i += 2)
			{
				int value;
				if (!int.TryParse(data.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out value))
					return -1;
				sum += value;
			}
			return sum;
		}
		#endregion
	}

	[Serializable]
	public class Tuple<T1, T2>
	{
		public Tuple(T1 first, T2 second)
		{
			First = first;
			Second = second;
		}

		public T1 First { get; private set; }
		public T2 Second { get; private set; }
	}
}
