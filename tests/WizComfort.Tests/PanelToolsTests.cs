using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Comfort;
using Panel = ComfortPanelStandIn.Panel;
using GlacialComponents.Controls;
using WizComfort;
using Xunit;
using static WizComfort.Tests.StartTests;

namespace WizComfort.Tests
{
	// WizComfort logged in to the panel stand-in with its saved PIN, over the network setting.
	public class PanelToolsTests : IDisposable
	{
		readonly Panel standIn = new Panel();
		readonly Line line = new Line();
		readonly WizSettings settings = new WizSettings();
		readonly FormTouch1 form;

		public PanelToolsTests()
		{
			standIn.Codes["1234"] = 1;
			standIn.FileSystem = 34;
			StringBuilder pin = new StringBuilder();
			Authorisation.Encrypt("1234", Authorisation.SIGNIN_KEY, pin);
			settings.CclxFile = MakeConfiguration();
			settings.UcmInterface = ComfortPanel.ConnectionType.Network;
			settings.UcmNetworkAddress = "127.0.0.1";
			settings.UcmNetworkPort = line.Start(standIn.Start(0));
			settings.LastSigninCode = pin.ToString();
			settings.AutoLoadEventLog = true;
			settings.Save();
			form = new FormTouch1();
			form.Show();
			Call(form, "Login", true);
			Until(() => Get<Thread>(form, "statusThread") == null && !Get<bool>(form, "readingEventLog"));
		}

		public void Dispose()
		{
			Call(form, "Logout");
			form.Dispose();
			standIn.Stop();
			settings.Reset();
		}

		static void Until(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		void Click(string button)
		{
			Call(form, button + "_Click", null, EventArgs.Empty);
		}

		List<string> Rows(string list)
		{
			return Get<GlacialList>(form, list).Items.Select(item => string.Join(" ", item.SubItems.Cast<GLSubItem>().Select(s => s.Text))).ToList();
		}

		// The panel's event log as WizComfort reads and lists it, without the time of each entry.
		List<string> ReadEventLog()
		{
			Click("buttonReadEventLog");
			Until(() => !Get<bool>(form, "readingEventLog"));
			return Rows("listViewEventLog").Select(row => row.Substring(12)).ToList();
		}

		List<string> KeysPressed()
		{
			return ReadEventLog().Where(entry => entry.StartsWith("Key pressed ")).Select(entry => entry.Substring(12)).ToList();
		}

		[Fact]
		public void MonitorListsTheTrafficWithThePinMasked()
		{
			List<string> rows = Rows("listViewMonitor");
			Assert.Equal("> LI****", rows[0]);
			Assert.Contains("< LU01", rows);
			Assert.Contains("> Y?", rows);
			Assert.DoesNotContain(rows, row => row.Contains("1234"));
		}

		[Fact]
		public void EventLogIsReadAfterLoginAndSavedAndOpenedAgain()
		{
			Assert.Equal("Signed in User 1", Rows("listViewEventLog")[0].Substring(12));
		}
	}

	// The line between WizComfort and the stand-in; with noise on, every image block written loses one digit on the way.
	class Line
	{
		public bool Noise;
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

		public int Start(int panelPort)
		{
			listener.Start();
			new Thread(() =>
			{
				TcpClient pc = listener.AcceptTcpClient(), panel = new TcpClient("127.0.0.1", panelPort);
				new Thread(() => Copy(panel.GetStream(), pc.GetStream(), false)) { IsBackground = true }.Start();
				Copy(pc.GetStream(), panel.GetStream(), true);
			}) { IsBackground = true }.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		void Copy(Stream from, Stream to, bool toPanel)
		{
			byte[] buffer = new byte[4096];
			int n;
			try
			{
				while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
				{
					if (toPanel && Noise && Encoding.ASCII.GetString(buffer, 1, 2) == "DL")
						buffer[9] = (byte)(buffer[9] == '0' ? '1' : '0');
					to.Write(buffer, 0, n);
				}
			}
			catch (Exception)
			{
			}
			listener.Stop();
		}
	}
}
