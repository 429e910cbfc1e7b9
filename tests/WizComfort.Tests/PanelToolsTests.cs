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
			settings.CclxFile = MakeConfiguration();
			UseStandIn(settings, line.Start(standIn.Start(0)));
			// With auto-load on, login also reads the event log, which is why the constructor
			// waits on readingEventLog and one test reads the list without clicking.
			settings.AutoLoadEventLog = true;
			settings.Save();
			form = new FormTouch1();
			form.Show();
			Call(form, "Login", true);
			// The wait result is asserted, so a login that never settles fails the test here
			// rather than later.
			Assert.True(WaitFor(() => Get<Thread>(form, "statusThread") == null && !Get<bool>(form, "readingEventLog")));
		}

		public void Dispose()
		{
			Call(form, "Logout");
			form.Dispose();
			standIn.Stop();
			settings.Reset();
		}

		void Click(string button)
		{
			// Handlers are invoked directly with a null sender instead of simulating a mouse
			// click.
			Call(form, button + "_Click", null, EventArgs.Empty);
		}

		List<string> Rows(string list)
		{
			// Each row is its subitems' text joined by single spaces.
			return Get<GlacialList>(form, list).Items.Select(item => string.Join(" ", item.SubItems.Cast<GLSubItem>().Select(s => s.Text))).ToList();
		}

		// The UCM monitor's rows, with the traffic received so far.
		List<string> Monitor()
		{
			Call(form, "timerProgress_Tick", null, EventArgs.Empty);
			return Rows("listViewMonitor");
		}

		// The panel's event log as WizComfort reads and lists it, without the time of each entry.
		List<string> ReadEventLog()
		{
			Click("buttonReadEventLog");
			Assert.True(WaitFor(() => !Get<bool>(form, "readingEventLog")));
			// The first 12 characters hold the time, so a row ends up as, for example, "Signed in
			// User 1".
			return Rows("listViewEventLog").Select(row => row.Substring(12)).ToList();
		}

		List<string> KeysPressed()
		{
			// "Key pressed " is 12 characters long, so "Key pressed 42" becomes "42".
			return ReadEventLog().Where(entry => entry.StartsWith("Key pressed ")).Select(entry => entry.Substring(12)).ToList();
		}

		// Answers the file dialog with the file name given, as a user types it and presses the button.
		static void OnFileDialog(string filename)
		{
			OnDialog(dialog =>
			{
				// The variable is declared as null first so the lambda can call itself; it yields
				// every descendant control, each after its own descendants.
				Func<Control, IEnumerable<Control>> all = null;
				all = control => control.Controls.Cast<Control>().SelectMany(child => all(child).Concat(new[] { child }));
				// Only editable drop-down combo boxes receive the typed name.
				foreach (ComboBox box in all(dialog).OfType<ComboBox>().Where(box => box.DropDownStyle == ComboBoxStyle.DropDown))
					box.Text = filename;
				dialog.AcceptButton.PerformClick();
			});
		}

		[Fact]
		public void MonitorListsTheTrafficWithThePinMasked()
		{
			List<string> rows = Monitor();
			// The first row is the login, with the PIN replaced by four asterisks.
			Assert.Equal("> LI****", rows[0]);
			Assert.Contains("< LU01", rows);
			Assert.Contains("> Y?", rows);
			Assert.DoesNotContain(rows, row => row.Contains("1234"));
		}

		[Fact]
		public void MessageButtonsPressTheirKeysOnThePanel()
		{
			form.Configuration.Authorisations[form.Configuration.Authorisations.Length - 1].PlainSignInCode = "4321";
			foreach (string button in new[] { "buttonPlayUserName", "buttonRecordUserName", "buttonEraseUserName", "buttonPlayGreetingMessage", "buttonRecordGreetingMessage", "buttonEraseGreetingMessage", "buttonPlayAlarmMessage", "buttonRecordAlarmMessage", "buttonEraseAlarmMessage", "buttonReminderMessage", "buttonReminder1", "buttonReminder2", "buttonReminder3", "buttonReminderHash", "buttonPlayNewMessages", "buttonPlaySavedMessages", "buttonEraseSavedMessages" })
			{
				// Record buttons and buttonReminder1 raise a dialog, so its OK answer is
				// registered before the click.
				if (button.Contains("Record") || button.EndsWith("1"))
					OnDialog(dialog => dialog.DialogResult = DialogResult.OK);
				Click(button);
			}
			// The 17 buttons yield 21 key codes in click order, so some buttons press more than
			// one key; codes are compared as decimal strings.
			Assert.Equal(new[] { 0x35, 0x33, 0x1B, 0x34, 0x32, 0x30, 0x1B, 0x31, 0x38, 0x36, 0x1B, 0x37, 0x40, 0x01, 0x1B, 0x02, 0x03, 0x0C, 0x60, 0x61, 0x62 }.Select(key => key.ToString()), KeysPressed());
		}

		[Fact]
		public void DialTestIsDoneByThePanel()
		{
			Click("buttonDialTest");
			Assert.Contains("Dial test", ReadEventLog());
		}

		[Fact]
		public void DoorbellSelectsItsDoorStationAndTalkAnswersIt()
		{
			form.Configuration.DoorStations = new[] { new DoorStation(form.Configuration, "Front Door") { Number = 1 }, new DoorStation(form.Configuration, "Back Door") { Number = 2 } };
			Call(form, "LoadIntercom");
			// Status DB02 must switch to the intercom tab and select door station number 2.
			Call(form, "UpdateStatus", "DB02");
			Assert.Same(Get<TabPage>(form, "tabPageIntercom"), Get<TabControl>(form, "tabControlCommunication").SelectedTab);
			Assert.Equal("Back Door", ((DoorStation)Get<ComboBox>(form, "comboBoxIntercom").SelectedItem).Name);
			Click("buttonTalk");
			Call(form, "UpdateStatus", "DBFF");
			Click("buttonTalk");
			Click("buttonTalk");
			// Three Talk clicks around the DBFF status produce these four keys in order.
			Assert.Equal(new[] { "0", "42", "60", "2" }, KeysPressed());
		}

		[Fact]
		public void EventLogIsReadAfterLoginAndSavedAndOpenedAgain()
		{
			List<string> read = Rows("listViewEventLog");
			Assert.Equal("Signed in User 1", read[0].Substring(12));
			string file = Path.GetFullPath("events.txt");
			// The file is removed first, so what is opened later can only come from this save.
			File.Delete(file);
			OnFileDialog(file);
			Click("buttonSaveEventLog");
			// Clearing the list means the opened file alone must refill it with identical rows.
			Get<GlacialList>(form, "listViewEventLog").Items.Clear();
			OnFileDialog(file);
			Click("buttonOpenEventLogFile");
			Assert.Equal(read, Rows("listViewEventLog"));
		}

		[Fact]
		public void CancelledEventLogReadStopsAtTheNextEntry()
		{
			Click("buttonTools");
			Get<TabControl>(form, "tabControlTools").SelectedTab = Get<TabPage>(form, "tabPageEventLog");
			// The E? requests already sent are counted so that exactly one more is allowed after
			// the cancel.
			int requests = Monitor().Count(row => row == "> E?");
			Click("buttonReadEventLog");
			Assert.True(Get<Button>(form, "buttonCancelReadEventLog").Visible);
			Click("buttonCancelReadEventLog");
			Assert.True(WaitFor(() => !Get<bool>(form, "readingEventLog")));
			Assert.Empty(Rows("listViewEventLog"));
			Assert.True(Get<Button>(form, "buttonReadEventLog").Enabled);
			Assert.False(Get<Button>(form, "buttonCancelReadEventLog").Visible);
			Assert.Equal(requests + 1, Monitor().Count(row => row == "> E?"));
		}

		[Fact]
		public void WriteToComfortLeavesTheEncodedImageInThePanel()
		{
			Configuration configuration = form.Configuration;
			string[] source = { "Output " + configuration.Outputs[0].Name + " On" };
			configuration.Responses[0].ActionSource = source;
			Click("buttonWriteToComfort");
			byte[] encoded = (byte[])configuration.Image.Clone();
			// Maps the image ranges for the given types, or all ranges when null, to every byte
			// address inside them.
			Func<List<Type>, IEnumerable<int>> addresses = types => configuration.GetIoMapRange(types).SelectMany(range => Enumerable.Range(range.Start, range.Length));
			Assert.All(addresses(null), address => Assert.Equal(encoded[address], standIn.Image[address]));
			// The local image is zeroed, so the upload alone must restore every mapped byte.
			Array.Clear(configuration.Image, 0, configuration.Image.Length);
			Assert.True((bool)Call(form, "CommonUpload", configuration.GetIoMapRange(null)));
			Assert.All(addresses(null), address => Assert.Equal(encoded[address], configuration.Image[address]));

			Configuration written = new Configuration(34, 1, true, "PanelTouch") { Image = (byte[])standIn.Image.Clone() };
			written.Initialize(new SystemSettings { Company = "OpenHome", SoftwareProductName = "PanelTouch" }, false);
			written.Decode(null);
			Assert.Equal(source, written.Responses.First(response => response.Number == 1).ActionSource);

			// DL rows seen so far, counted before a second write that changes only one zone name.
			int blocks = Monitor().Count(row => row.StartsWith("> DL"));
			configuration.Zones[0].Name = "Hall";
			Click("buttonWriteToComfort");
			Assert.NotEqual(encoded, configuration.Image);
			Assert.All(addresses(new List<Type> { typeof(Zone) }), address => Assert.Equal(configuration.Image[address], standIn.Image[address]));
			// The second write must send at least one block and at most half the blocks counted
			// before it, so unchanged blocks are not resent.
			Assert.InRange(Monitor().Count(row => row.StartsWith("> DL")) - blocks, 1, blocks / 2);
			Assert.Equal(1, ReadEventLog().Count(entry => entry == "Configuration written"));
		}

		[Fact]
		public void BlockWithBadChecksumStopsTheWrite()
		{
			line.Noise = true;
			bool told = false;
			// Only a dialog other than the progress form sets told and is answered OK.
			OnDialog(dialog => { told = true; dialog.DialogResult = DialogResult.OK; }, dialog => !(dialog is ProgressForm));
			Click("buttonWriteToComfort");
			Assert.True(told);
			Assert.Equal(3, Monitor().Count(row => row == "< NA"));
			Assert.Equal(3, Monitor().Count(row => row.StartsWith("> DL")));
			Assert.All(standIn.Image.Skip(3), b => Assert.Equal(0, b));
		}

		[Fact]
		public void SetDateTimeSetsThePanelClock()
		{
			Click("buttonSetDateTime");
			Assert.Contains("Clock set", ReadEventLog());
			// The DT command must carry today's date in yyyyMMdd form.
			Assert.Contains(Monitor(), row => row.StartsWith("> DT" + DateTime.Now.ToString("yyyyMMdd")));
		}

		[Fact]
		public void ScanListsTheModulesThePanelFinds()
		{
			standIn.Modules[0x21] = "010102";
			standIn.Modules[0x32] = "010300";
			standIn.Modules[0x41] = "010203";
			standIn.Modules[0x12] = "090102";
			Click("buttonScan");
			Assert.Equal(new[] { "Ext34  7.201", "Slave 1 1.2", "KT03 1 2.3", "DoorStation 1 Unknown", "DoorStation 2 3.0", "UCM/General 1 7.220", "UCM/KNX 2 1.2" }, Rows("listViewSystemInformation"));
			// After the scan, the intercom combo box must hold three entries.
			Assert.Equal(3, Get<ComboBox>(form, "comboBoxIntercom").Items.Count);
		}
	}

	// The line between WizComfort and the stand-in; with noise on, every image block written has one digit changed on the way.
	class Line
	{
		/// <summary>
		/// Set by the test and read by the thread that copies toward the panel.
		/// </summary>
		public bool Noise;
		/// <summary>
		/// Port 0 lets the system pick a free port, which Start returns.
		/// </summary>
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

		public int Start(int panelPort)
		{
			listener.Start();
			new Thread(() =>
			{
				// Only one client is accepted; the panel connection is opened only once that
				// client arrives.
				TcpClient pc = listener.AcceptTcpClient(), panel = new TcpClient("127.0.0.1", panelPort);
				// Panel-to-client traffic is copied on a background thread, and client-to-panel
				// traffic on this thread.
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
					// Each read is assumed to start a command, so the check looks at offsets 1 and
					// 2; the character at offset 9 becomes '1' when it was '0', and '0' for any
					// other value.
					if (toPanel && Noise && Encoding.ASCII.GetString(buffer, 1, 2) == "DL")
						buffer[9] = (byte)(buffer[9] == '0' ? '1' : '0');
					to.Write(buffer, 0, n);
				}
			}
			catch (Exception)
			{
			}
			// When either direction ends, the listener stops, so no new connections are accepted.
			listener.Stop();
		}
	}
}
