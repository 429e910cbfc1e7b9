// Stand-in for the Comfort panel and its UCM, a device: a TCP server on 127.0.0.1 that answers the UCM commands from its own state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ComfortPanelStandIn
{
	public class Panel
	{
		// Commands written to the event log with their event type (Config/eventlog.cfgx); the parameter is the byte after the prefix (after the house code for X!).
		static readonly Dictionary<string, int> logged = new Dictionary<string, int>() { { "DA4B", 4 }, { "DT", 13 }, { "KD", 14 }, { "R!", 15 }, { "X!", 16 }, { "IR", 17 }, { "O!", 18 }, { "DA4C", 19 }, { "DA6C", 20 }, { "DA6D", 21 }, { "DA8C", 22 }, { "DA58", 23 }, { "C!", 24 }, { "s!", 25 } };
		const int signedIn = 7, armed = 5, disarmed = 6, configurationWritten = 12;

		public readonly byte[] Image = new byte[0x8000];
		public readonly Dictionary<string, int> Codes = new Dictionary<string, int>();
		// Module id -> type, major and minor version as three hex bytes; 0x11 is the UCM itself.
		public readonly Dictionary<int, string> Modules = new Dictionary<int, string>() { { 0x11, "0A07DC" } };
		public int AlarmType, AlarmState, Trouble;
		public bool Echo;

		readonly int[] zones, bypass, outputs, flags, rioInputs, rioOutputs;
		readonly int[] counters = new int[256], sensors = new int[256];
		readonly List<string> events = new List<string>();
		int eventIndex;
		int user, mode;
		string keys = "";
		TimeSpan clockOffset;
		TcpListener listener;
		readonly List<TcpClient> clients = new List<TcpClient>();

		public Panel() : this(16, 16, 32, 16)
		{
		}

		public Panel(int zoneCount, int outputCount, int flagCount, int rioCount)
		{
			zones = new int[zoneCount];
			bypass = new int[zoneCount];
			outputs = new int[outputCount];
			flags = new int[flagCount];
			rioInputs = new int[rioCount];
			rioOutputs = new int[rioCount];
		}

		public int FileSystem
		{
			get { return Image[2]; }
			set { Image[2] = (byte)value; }
		}

		// What the panel's own inputs and logic change: a zone ('Z'), a flag ('F'), an SCS/RIO input ('z') or output ('y'); the next poll reports it.
		public void SetState(char kind, int number, int state)
		{
			lock(this) (kind == 'Z' ? zones : kind == 'F' ? flags : kind == 'z' ? rioInputs : rioOutputs)[number - 1] = state;
		}

		DateTime Clock
		{
			get { return DateTime.Now + clockOffset; }
		}

		#region Server
		public int Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		public void Stop()
		{
			listener.Stop();
			lock(clients)
			{
				foreach(TcpClient client in clients) client.Close();
				clients.Clear();
			}
		}

		void Accept()
		{
			try
			{
				while(true)
				{
					TcpClient client = listener.AcceptTcpClient();
					lock(clients) clients.Add(client);
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch(Exception)
			{
			}
		}

		void Serve(TcpClient client)
		{
			StringBuilder sb = new StringBuilder();
			byte[] buffer = new byte[256];
			try
			{
				NetworkStream stream = client.GetStream();
				int n;
				while((n = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					sb.Append(Encoding.ASCII.GetString(buffer, 0, n));
					int cr;
					while((cr = sb.ToString().IndexOf('\r')) >= 0)
					{
						string command = sb.ToString(0, cr).Trim('\u0003', '\n');
						sb.Remove(0, cr + 1);
						StringBuilder reply = new StringBuilder();
						foreach(string line in Answer(command)) reply.Append('\u0003').Append(line).Append('\r');
						if(Echo) Console.WriteLine("> {0}\n< {1}", command, reply.ToString().Replace("\u0003", "").Replace('\r', ' '));
						byte[] bytes = Encoding.ASCII.GetBytes(reply.ToString());
						stream.Write(bytes, 0, bytes.Length);
					}
				}
			}
			catch(Exception)
			{
			}
			lock(clients) clients.Remove(client);
			client.Close();
			lock(this) user = 0;
		}
		#endregion

		#region Commands
		static int Hex(string s, int index, int length = 2)
		{
			return int.Parse(s.Substring(index, length), NumberStyles.HexNumber);
		}

		static int SumOfBytes(string s)
		{
			int sum = 0;
			for(int i = 2; i + 1 < s.Length; i += 2) sum += Hex(s, i);
			return sum;
		}

		static string Bitmap(string prefix, int[] states)
		{
			StringBuilder sb = new StringBuilder(prefix);
			for(int i = 0; i < states.Length; i += 8)
			{
				int b = 0;
				for(int j = 0; j < 8 && i + j < states.Length; j++) if(states[i + j] != 0) b |= 1 << j;
				sb.AppendFormat("{0:X2}", b);
			}
			return sb.ToString();
		}

		string Leds()
		{
			return string.Format("KL{0:D2}{1:D2}{2:D2}{3:D2}", mode != 0 ? 1 : 0, mode == 0 ? 1 : 0, (Trouble & 0x01) == 0 ? 1 : 0, 0);
		}

		void Log(int type, int param)
		{
			events.Add(string.Format("{0:MMddHHmm}{1:X2}{2:X2}", Clock, type, param));
			if(events.Count > 255) events.RemoveAt(0);
		}

		void Key(int key, List<string> reply)
		{
			if(key <= 9) keys += key;
			else keys = "";
			if(key >= 0x0D && key <= 0x0F)
			{
				mode = key - 0x0C;
				Log(armed, mode);
			}
			else if(mode != 0 && Codes.ContainsKey(keys))
			{
				mode = 0;
				Log(disarmed, Codes[keys]);
			}
			else return;
			keys = "";
			reply.Add(string.Format("MD{0:X2}", mode));
			reply.Add(Leds());
		}

		public List<string> Answer(string c)
		{
			List<string> reply = new List<string>();
			lock(this)
			{
				try
				{
					if(c.StartsWith("LI"))
					{
						int number;
						user = Codes.TryGetValue(c.Substring(2), out number) ? number : 0;
						if(user != 0) Log(signedIn, user);
						reply.Add(string.Format("LU{0:D2}", user));
						return reply;
					}
					if(user == 0) throw new InvalidOperationException();

					if(c.StartsWith("DL"))
					{
						int address = Hex(c, 2, 4), length = Hex(c, 6);
						if(c.Length != 10 + length * 2 || address + length > Image.Length || (SumOfBytes(c) & 0xFF) != 0) throw new FormatException();
						for(int i = 0; i < length; i++) Image[address + i] = (byte)Hex(c, 8 + i * 2);
						if(events.Count == 0 || Hex(events[events.Count - 1], 8) != configurationWritten) Log(configurationWritten, 0);
						reply.Add("OK");
					}
					else if(c.StartsWith("UL"))
					{
						int address = Hex(c, 2, 4), length = Hex(c, 6);
						StringBuilder sb = new StringBuilder("DL" + c.Substring(2, 6));
						for(int i = 0; i < length; i++) sb.AppendFormat("{0:X2}", Image[address + i]);
						sb.AppendFormat("{0:X2}", (256 - SumOfBytes(sb.ToString())) & 0xFF);
						reply.Add(sb.ToString());
					}
					// Firmware word 01, version 7.201, the file system, 64-byte transfers, DSP type 1.
					else if(c == "V?") reply.Add(string.Format("V?0107C9{0:X2}4001", FileSystem));
					else if(c == "v?") reply.Add(string.Format("v?{0:X2}{1:X2}01010101", Image[0], Image[1]));
					else if(c == "U?") reply.Add("U?" + Modules[0x11] + "11");
					else if(c.StartsWith("u?")) reply.Add(c.Substring(0, 4) + (Modules.ContainsKey(Hex(c, 2)) ? Modules[Hex(c, 2)] : "FF0000"));
					else if(c.StartsWith("SR")) reply.Add("OK");
					else if(c == "a?") reply.Add(string.Format("a?{0:X2}{1:X2}{2:X2}000000000000", AlarmType, AlarmState, Trouble));
					else if(c == "K?") reply.Add(Leds());
					else if(c == "M?") reply.Add(string.Format("M?{0:X2}", mode));
					else if(c == "S?") reply.Add(string.Format("S?{0:X2}", AlarmState));
					else if(c == "Z?") reply.Add(Bitmap("Z?", zones));
					else if(c == "Y?") reply.Add(Bitmap("Y?", outputs));
					else if(c == "z?") reply.Add(Bitmap("z?", rioInputs));
					else if(c == "y?") reply.Add(Bitmap("y?", rioOutputs));
					else if(c == "f?00") reply.Add(Bitmap("f?00", flags));
					else if(c.StartsWith("F?")) reply.Add(string.Format("FL{0}{1:X2}", c.Substring(2, 2), flags[Hex(c, 2) - 1]));
					else if(c.StartsWith("I?")) reply.Add(string.Format("{0}{1:X2}", c.Substring(0, 4), zones[Hex(c, 2) - 1]));
					else if(c.StartsWith("O?")) reply.Add(string.Format("{0}{1:X2}", c.Substring(0, 4), outputs[Hex(c, 2) - 1]));
					else if(c.StartsWith("C?")) reply.Add(string.Format("{0}{1:X2}", c.Substring(0, 4), counters[Hex(c, 2)]));
					else if(c.StartsWith("s?")) reply.Add(string.Format("{0}{1:X2}", c.Substring(0, 4), sensors[Hex(c, 2)]));
					else if(c.StartsWith("O!"))
					{
						int n = Hex(c, 2), state = Hex(c, 4);
						outputs[n - 1] = state == 2 ? 1 - outputs[n - 1] : state;
						reply.Add(string.Format("OP{0:X2}{1:X2}", n, outputs[n - 1]));
					}
					else if(c.StartsWith("DA4B") || c.StartsWith("DA4C") || c.StartsWith("DA6C"))
					{
						int z = Hex(c, 4);
						bypass[z - 1] = c[2] == '6' ? 2 : c[3] == 'B' ? 1 : 0;
						reply.Add(string.Format("BY{0:X2}{1:X2}", z, bypass[z - 1]));
						reply.Add(string.Format("RA{0:X2}", bypass[z - 1]));
					}
					else if(c.StartsWith("DA84")) reply.Add(string.Format("RA{0:X2}", flags[Hex(c, 4) - 1]));
					else if(c.StartsWith("C!"))
					{
						counters[Hex(c, 2)] = Hex(c, 4, c.Length - 4);
						reply.Add(string.Format("CT{0}{1:X2}", c.Substring(2, 2), counters[Hex(c, 2)]));
					}
					else if(c.StartsWith("s!"))
					{
						sensors[Hex(c, 2)] = Hex(c, 4, c.Length - 4);
						reply.Add(string.Format("sr{0}{1:X2}", c.Substring(2, 2), sensors[Hex(c, 2)]));
					}
					else if(c.StartsWith("DT"))
					{
						clockOffset = DateTime.ParseExact(c.Substring(2, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture) - DateTime.Now;
						reply.Add("DT" + Clock.ToString("yyyyMMddHHmmss"));
					}
					else if(c.StartsWith("KD"))
					{
						Key(Hex(c, 2), reply);
						reply.Add("OK");
					}
					else if(c.StartsWith("R!")) reply.Add("OK");
					else if(c == "E?")
					{
						reply.Add(eventIndex < events.Count ? string.Format("EV{0:X2}{1}", eventIndex, events[eventIndex++]) : "EVFF");
						if(reply[0] == "EVFF") eventIndex = 0;
					}
					else if(!c.StartsWith("X!") && !c.StartsWith("IR") && !c.StartsWith("DA6D") && !c.StartsWith("DA8C") && c != "DA581B") throw new FormatException();

					foreach(KeyValuePair<string, int> command in logged)
					{
						if(!c.StartsWith(command.Key)) continue;
						int param, p = command.Key.Length + (command.Key == "X!" ? 1 : 0);
						int.TryParse(c.Length >= p + 2 ? c.Substring(p, 2) : "", NumberStyles.HexNumber, null, out param);
						Log(command.Value, param);
						break;
					}
				}
				catch(Exception)
				{
					reply.Clear();
					reply.Add("NA");
				}
			}
			return reply;
		}
		#endregion
	}
}
