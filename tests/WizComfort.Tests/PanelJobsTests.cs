using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Comfort;
using GlacialComponents.Controls;
using WizComfort;
using Xunit;
using static WizComfort.Tests.StartTests;
using Panel = ComfortPanelStandIn.Panel;

namespace WizComfort.Tests
{
	// The panel jobs of WizComfort run against the panel stand-in on a free loopback port, as set in the settings.
	public class PanelJobsTests : IDisposable
	{
		readonly Panel standIn = new Panel();
		readonly WizSettings settings = new WizSettings();
		/// <summary>
		/// Made by LogIn or by the test itself, and disposed in Dispose.
		/// </summary>
		FormTouch1 form;
		/// <summary>
		/// Counts the dialogs answered by Answer, across its chained calls.
		/// </summary>
		int answered;
		/// <summary>
		/// Whether the PIN box still had focus after a keypad key was given focus in the PIN
		/// dialog.
		/// </summary>
		bool pinKeptFocus;

		public PanelJobsTests()
		{
			standIn.Codes["1234"] = 1;
			UseStandIn(settings, standIn.Start(0));
			settings.UcmHandshake = WizSettings.HandshakeType.None;
			// Timeout is 0 here; AutomaticLogoutAfterTheTimeout sets 2 for its own run.
			settings.Timeout = 0;
			settings.AutoLoadEventLog = false;
			// Saved before any form exists, as Start also saves the file path before it builds the
			// form.
			settings.Save();
		}

		public void Dispose()
		{
			form?.Dispose();
			standIn.Stop();
			settings.Reset();
		}

		// Starts the program and logs in with the saved PIN from the Login button; returns when the status poll is shown.
		void LogIn(Action<Configuration> change = null, string cclxFile = null)
		{
			// A file given wins; otherwise a configuration is made with the change applied.
			form = Start(cclxFile ?? MakeConfiguration(change));
			form.Show();
			Call(form, "buttonLogin_Click", null, EventArgs.Empty);
			Assert.Equal(ComfortPanel.LoginStatus.User, form.Panel.Status);
			// Waiting for statusThread to be cleared and progressQueue to empty keeps the
			// assertions that follow from running while the poll is still updating the form.
			Assert.True(WaitFor(() => Get<Thread>(form, "statusThread") == null && Get<Queue<object>>(form, "progressQueue").Count == 0));
		}

		// Answers the next modal dialogs in turn: the PIN dialog with the PIN given (null cancels), a message box with OK.
		void Answer(params string[] pins)
		{
			// OnDialog answers one dialog and then stops, so each answer registers the next one
			// for the remaining PINs. The tests read the count in answered to check how many
			// dialogs came.
			OnDialog(dialog =>
			{
				answered++;
				if (dialog is FormLogin)
				{
					TextBox pin = dialog.Controls.OfType<TextBox>().First();
					// Gives focus to a key inside the keypad so the test can check whether the PIN
					// box keeps it.
					dialog.Controls.OfType<NumericKeypad>().First().Controls[0].Controls[1].Focus();
					pinKeptFocus = pin.Focused;
					pin.Text = pins[0];
				}
				// For any dialog, null cancels and any other string, the empty one included, gives
				// OK.
				dialog.DialogResult = pins[0] == null ? DialogResult.Cancel : DialogResult.OK;
				if (pins.Length > 1)
					Answer(pins.Skip(1).ToArray());
			});
		}

		void Handle(string handler, string button = null)
		{
			// Invokes the private handler with the named control as sender, or null when none is
			// named.
			Call(form, handler, button == null ? null : Get<Control>(form, button), EventArgs.Empty);
		}

		GLItem Row(string list, int index)
		{
			GlacialList glacialList = Get<GlacialList>(form, list);
			// Selects the row at index and clears every other row, without any mouse event.
			foreach (GLItem item in glacialList.Items)
				item.Selected = item == glacialList.Items[index];
			return glacialList.Items[index];
		}

		// Selects the row with the mouse, as the user does on the open page; returns when the list shows the row's buttons.
		GLItem Select(string list, int index)
		{
			GlacialList glacialList = Get<GlacialList>(form, list);
			// The y coordinate lands one pixel inside the row: with a header 20 high and rows 18
			// high, index 2 gives 20 + 36 + 1 = 57.
			Call(glacialList, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, glacialList.HeaderHeight + index * glacialList.ItemHeight + 1, 0));
			Control button = glacialList.Items[index].SubItems.Last().Control;
			// Waits until the control in the row's last column is placed on the list and visible.
			Assert.True(WaitFor(() => button.Parent == glacialList && button.Visible));
			return glacialList.Items[index];
		}

		// The stand-in's event log read through the program's panel, each entry as its type and parameter.
		List<string> Events()
		{
			List<string> events = new List<string>();
			// Each E? request returns the next entry, and the loop ends on the reply "EVFF". In
			// the tests below, "0701" appears once for each successful login.
			for (string entry; (entry = form.Panel.RequestUcm("E?", "EV", 2000)) != "EVFF"; )
				events.Add(entry.Substring(12, 4));
			return events;
		}

		List<string> SentLines()
		{
			// Rows marked ">" in the first column are the lines the program sent, and their text
			// is in the second column.
			return Get<GlacialList>(form, "listViewMonitor").Items.Cast<GLItem>().Where(i => i.SubItems[0].Text == ">").Select(i => i.SubItems[1].Text).ToList();
		}

		[Fact]
		public void LoginAsksForThePinAgainAfterARefusedCodeThenLogsOutAndInWithTheSavedPin()
		{
			// With no saved PIN, the Login button asks for one.
			settings.LastSigninCode = "";
			settings.Save();
			form = Start(MakeConfiguration());
			form.Show();
			// The refused 9999 brings a message box, which the empty string answers OK, and then
			// the PIN dialog again for 1234: three dialogs in all.
			Answer("9999", "", "1234");
			Handle("buttonLogin_Click");
			Assert.Equal(3, answered);
			Assert.True(pinKeptFocus);
			Assert.Equal(ComfortPanel.LoginStatus.User, form.Panel.Status);
			Assert.Equal("Logout", Get<Control>(form, "buttonLogin").Text);
			Assert.True(Get<Control>(form, "buttonKeypad").Enabled);
			StringBuilder saved = new StringBuilder();
			// The PIN entered is saved encrypted, and a fresh WizSettings reads it back as stored.
			Authorisation.Decrypt(new WizSettings().LastSigninCode, Authorisation.SIGNIN_KEY, saved);
			Assert.Equal("1234", saved.ToString());

			Handle("buttonLogin_Click");
			Assert.Equal(ComfortPanel.LoginStatus.Logout, form.Panel.Status);
			Assert.Equal("Login", Get<Control>(form, "buttonLogin").Text);
			Assert.False(Get<Control>(form, "buttonKeypad").Enabled);

			form.Dispose();
			// No Answer is registered here, since the new form logs in with the saved PIN.
			form = Start(MakeConfiguration());
			Handle("buttonLogin_Click");
			Assert.Equal(ComfortPanel.LoginStatus.User, form.Panel.Status);
			// Two entries, one for each successful login.
			Assert.Equal(new[] { "0701", "0701" }, Events());
		}

		[Fact]
		public void AutomaticLogoutAfterTheTimeout()
		{
			settings.Timeout = 2;
			settings.Save();
			LogIn();
			// With Timeout 2, two ticks leave the user logged in and the third logs out.
			Handle("timerDateTime_Tick");
			Handle("timerDateTime_Tick");
			Assert.Equal(ComfortPanel.LoginStatus.User, form.Panel.Status);
			Handle("timerDateTime_Tick");
			Assert.Equal(ComfortPanel.LoginStatus.Logout, form.Panel.Status);
			Assert.Equal("Login", Get<Control>(form, "buttonLogin").Text);
			// The date label starts with the 11-character date in dd-MMM-yyyy form.
			Assert.Equal(DateTime.Now.ToString("dd-MMM-yyyy"), Get<Control>(form, "labelDateTime").Text.Substring(0, 11));
		}

		[Fact]
		public void HomePageShowsTheAlarmTroublesAndEntryTime()
		{
			standIn.AlarmType = 2;
			standIn.AlarmState = 2;
			standIn.Trouble = 0x21;
			LogIn();
			Handle("buttonKeypad_Click");
			Assert.Equal(System.Drawing.Color.DarkOrange, Get<PictureBox>(form, "pictureBoxAlarmState").BackColor);
			Assert.Equal("Alarm Type: " + form.Configuration.AlarmTypes.First(a => a.Number == 2).Name, Get<Control>(form, "labelAlarmType").Text);
			Assert.True(Get<PictureBox>(form, "pictureBoxACFailure").Visible);
			Assert.True(Get<PictureBox>(form, "pictureBoxPhoneTrouble").Visible);
			Assert.False(Get<PictureBox>(form, "pictureBoxLowBattery").Visible);
			Assert.NotNull(Get<PictureBox>(form, "pictureBoxSecurityMode").Image);

			// UpdateStatus is given status lines directly, as if the panel had sent them.
			Call(form, "UpdateStatus", "EX011E");
			// After one tick of the entry/exit timer, the label shows 29 seconds.
			Handle("timerEntryExit_Tick");
			Assert.Equal("Entry Time = 29 seconds", Get<Control>(form, "labelEntryExitTime").Text);
			Call(form, "UpdateStatus", "AM1911");
			Assert.Equal("UCM 1", Get<Control>(form, "labelCommsFailure").Text.Substring(0, 5));
			// This status line hides the entry time label again.
			Call(form, "UpdateStatus", "AL0000");
			Assert.False(Get<Control>(form, "labelEntryExitTime").Visible);
		}

		[Fact]
		public void KeypadKeysArmAndDisarmAndTheLedsFollow()
		{
			LogIn();
			// The LEDs change only once the panel's reply has come in, hence WaitFor.
			Handle("keypad_Click", "buttonAway");
			Assert.True(WaitFor(() => Get<LED>(form, "ledArm").LEDState == LED.State.On));
			Assert.Equal(LED.State.Off, Get<LED>(form, "ledOff").LEDState);
			Assert.Equal(ResponseAction.ActionSecurityMode.AwayMode, form.Configuration.SecurityMode);
			Assert.NotNull(Get<XCtrls.BitmapButton>(form, "buttonAway").ImageNormal);
			// Entering the code 1234 on the keypad disarms.
			foreach (string key in new[] { "button1", "button2", "button3", "button4" })
				Handle("keypad_Click", key);
			Assert.True(WaitFor(() => Get<LED>(form, "ledOff").LEDState == LED.State.On));
			Assert.Equal(ResponseAction.ActionSecurityMode.SecurityOff, form.Configuration.SecurityMode);
			Assert.Null(Get<XCtrls.BitmapButton>(form, "buttonAway").ImageNormal);
		}

		[Fact]
		public void ControlMenuShowsLiveFeedbackAndRunsASubItem()
		{
			standIn.SetState('Z', 1, 1);
			LogIn(configuration =>
			{
				ControlMenuItem[] items = configuration.ControlMenuGroups[1].ControlMenuItems;
				configuration.ControlMenuGroups[1].PhraseWord1 = "Lights";
				items[0].PhraseWord1 = "Hall";
				items[0].FeedbackType = ControlMenuItem.Feedback.Output;
				items[0].FeedbackName = configuration.Outputs[1].Name;
				items[0].ControlMenuSubItems[1].PhraseWord1 = "On";
				items[0].ControlMenuSubItems[1].ResponseName = "Lights";
				items[1].PhraseWord1 = "Door";
				items[1].FeedbackType = ControlMenuItem.Feedback.Zone;
				items[1].FeedbackName = configuration.Zones[0].Name;
			});
			// Selecting the Lights group at index 1 and sending MouseDown opens it, so its items
			// follow at rows 2 and 3.
			Row("listViewHomeControlMenu", 1);
			Call(form, "listViewHomeControlMenu_MouseDown", null, null);
			// Hall follows output feedback and Door follows zone feedback. Door's third column
			// holds no control.
			GLItem hall = Row("listViewHomeControlMenu", 2), door = Get<GlacialList>(form, "listViewHomeControlMenu").Items[3];
			Assert.Equal("Off", hall.SubItems[1].Text);
			Assert.Equal("On", door.SubItems[1].Text);
			Assert.Null(door.SubItems[2].Control);

			// Switching the output through the program's panel changes the Hall feedback once the
			// status update arrives.
			form.Panel.RequestUcm("O!0101", false);
			Assert.True(WaitFor(() => hall.SubItems[1].Text == "On"));
			// With the Hall row still selected, a second MouseDown lists its sub-items, and the
			// one named On sits at row 3.
			Call(form, "listViewHomeControlMenu_MouseDown", null, null);
			Control on = Get<GlacialList>(form, "listViewHomeControlMenu").Items[3].SubItems[1].Control;
			Assert.Equal("On", on.Text);
			// The sub-item runs the Lights response on the panel.
			Call(form, "ExecuteControlMenuSubItem", on, EventArgs.Empty);
			Assert.Equal(new[] { "0701", "1201", "0F01" }, Events());
		}

		[Fact]
		public void X10CommandsReachThePanel()
		{
			LogIn();
			Get<ComboBox>(form, "comboBoxHousecode").Text = "C";
			Get<ComboBox>(form, "comboBoxUnit").Text = "3";
			Get<ComboBox>(form, "comboBoxSteps").Text = "2";
			Get<ComboBox>(form, "comboBoxDimValue").Text = "40";
			foreach (string button in new[] { "On", "Off", "Bright", "Dim", "PresetDim", "AllLightsOn", "AllUnitsOff", "AllLightsOff" })
				Handle("buttonX10" + button + "_Click");
			Assert.Equal(new[] { "0701", "1003", "1003", "1502", "1003", "1502", "1003", "1628", "1003", "1000", "1000", "1000" }, Events());
			// The monitor list fills as lines are sent, so the test waits for all eight X! lines
			// before comparing. A DA line goes out before each of the Bright, Dim and PresetDim
			// commands.
			Assert.True(WaitFor(() => SentLines().Count(l => l.StartsWith("X!")) == 8));
			Assert.Equal(new[] { "X!C0305", "X!C0307", "DA6D02", "X!C030B", "DA6D02", "X!C0309", "DA8C2831", "X!C030F", "X!C0003", "X!C0001", "X!C000D" }, SentLines().Where(l => l.StartsWith("X!") || l.StartsWith("DA")));
		}

		[Fact]
		public void ResponseRunsOnThePanel()
		{
			LogIn();
			Row("listViewResponses", 0);
			Call(form, "ExecuteResponse", null, EventArgs.Empty);
			Assert.Equal(new[] { "0701", "0F01" }, Events());
		}

		[Fact]
		public void IrCodeNamedInTheFileIsListedAndSent()
		{
			string file = MakeConfiguration();
			// Swaps the IrTx element numbered 1 for one that names only the device and operation.
			// Singleline lets .*? span lines, and the lazy match stops at the first closing tag.
			File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), "<IrTx Number=\"1\".*?</IrTx>", "<IrTx Number=\"1\" Name=\"TV\" Device=\"Demo Television\" OperationName=\"Power\" />", RegexOptions.Singleline));
			LogIn(null, file);
			Handle("buttonControl_Click");
			Get<TabControl>(form, "tabControlControl").SelectedTab = Get<TabPage>(form, "tabPageIrTx");
			GLItem ir = Select("listViewIrTx", 0);
			Assert.Equal("Power", ir.SubItems[3].Text);
			// The element written has no Codes, so these are filled in from the device and
			// operation when the file is loaded.
			Assert.Equal("03,26,10,08,01,03,01,00,1A,2B,01,FE", form.Configuration.IrTxs[0].Codes);
			// Picks an IR output before the code is sent.
			Get<ComboBox>(form, "comboBoxIrOutput").SelectedIndex = 1;
			((Button)ir.SubItems[4].Control).PerformClick();
			Assert.Equal(new[] { "0701", "1102" }, Events());
		}

		[Fact]
		public void ZoneStatesAndBypassRestoreOmit()
		{
			standIn.SetState('Z', 2, 1);
			LogIn();
			Assert.Equal("On", Get<GlacialList>(form, "listViewZones").Items[1].SubItems[2].Text);
			GLItem zone = Row("listViewZones", 0);
			// BypassZone acts on the selected row and toggles, bypassing first and then restoring.
			// The button text follows each change.
			Call(form, "BypassZone", null, EventArgs.Empty);
			Assert.Equal("Off, Bypassed", zone.SubItems[2].Text);
			Assert.Equal("Restore", zone.SubItems[3].Control.Text);
			Call(form, "BypassZone", null, EventArgs.Empty);
			Assert.Equal("Bypass", zone.SubItems[3].Control.Text);
			Call(form, "OmitZone", null, EventArgs.Empty);
			Assert.Equal(new[] { "0701", "0401", "1301", "1401" }, Events());
			Assert.True(WaitFor(() => form.Configuration.Zones[0].Bypassed));
		}

		[Fact]
		public void OutputsSwitchOnOffAndToggle()
		{
			LogIn();
			Handle("buttonInputsOutputs_Click");
			Get<TabControl>(form, "tabControlSecurity").SelectedTab = Get<TabPage>(form, "tabPageOutputs");
			GLItem output = Select("listViewOutputs", 2);
			// Only the selected row shows its buttons, so row 1 keeps them hidden.
			Assert.False(Get<GlacialList>(form, "listViewOutputs").Items[1].SubItems[3].Control.Visible);
			((Button)output.SubItems[3].Control).PerformClick();
			Assert.True(WaitFor(() => output.SubItems[2].Text == "On"));
			((Button)output.SubItems[4].Control).PerformClick();
			Assert.True(WaitFor(() => output.SubItems[2].Text == "Off"));
			((Button)output.SubItems[5].Control).PerformClick();
			Assert.True(WaitFor(() => output.SubItems[2].Text == "On"));
			// Clearing the status and then querying Y? shows that the reply to that query
			// refreshes the output's status.
			form.Configuration.Outputs[2].Status = "";
			Assert.Equal("Y?0200", form.Panel.RequestUcm("Y?", "Y?", 2000));
			Assert.True(WaitFor(() => form.Configuration.Outputs[2].Status == "On"));
		}

		[Fact]
		public void ScsRioSensorsCountersAndFlagsShowThePanelsValues()
		{
			standIn.SetState('z', 1, 1);
			standIn.SetState('y', 2, 1);
			standIn.SetState('F', 3, 1);
			LogIn();
			GLItem rio = Get<GlacialList>(form, "listViewScsRio").Items[0], rio2 = Get<GlacialList>(form, "listViewScsRio").Items[1];
			Assert.Equal(new[] { "On", "Off", "Off", "On" }, new[] { rio.SubItems[2].Text, rio.SubItems[3].Text, rio2.SubItems[2].Text, rio2.SubItems[3].Text });
			Assert.Equal("1", Get<GlacialList>(form, "listViewFlags").Items[2].SubItems[2].Text);
			Assert.Equal("0", Get<GlacialList>(form, "listViewFlags").Items[1].SubItems[2].Text);
			// Set writes through the panel, and the lists follow once the panel reports the new
			// values.
			form.Configuration.Counters[1].Set(form.Panel, 7);
			form.Configuration.SensorResponses[2].Set(form.Panel, 200);
			Assert.True(WaitFor(() => Get<GlacialList>(form, "listViewCounters").Items[1].SubItems[2].Text == "7"));
			Assert.True(WaitFor(() => Get<GlacialList>(form, "listViewSensors").Items[2].SubItems[2].Text == "200"));
		}

		[Fact]
		public void EventLogReadEndsAtThePanelsLastEntry()
		{
			LogIn();
			// 300 commands are sent, but the list holds 255 entries when the read ends. The 1 ms
			// progress timer keeps the read short.
			for (int i = 0; i < 300; i++)
				standIn.Answer("C!0101");
			Get<System.Windows.Forms.Timer>(form, "timerProgress").Interval = 1;
			Handle("buttonTools_Click");
			Get<TabControl>(form, "tabControlTools").SelectedTab = Get<TabPage>(form, "tabPageEventLog");
			Get<Button>(form, "buttonReadEventLog").PerformClick();
			// The read button is enabled again once the read finishes.
			Assert.True(WaitFor(() => Get<Button>(form, "buttonReadEventLog").Enabled));
			Assert.Equal(255, Get<GlacialList>(form, "listViewEventLog").Items.Count);
		}

		[Fact]
		public void LostConnectionLogsOutAndLoginReportsIt()
		{
			LogIn();
			standIn.Stop();
			GLItem output = Row("listViewOutputs", 0);
			// OutputOn is called repeatedly until a failed request logs the form out.
			Assert.True(WaitFor(() =>
			{
				Call(form, "OutputOn", null, EventArgs.Empty);
				return Get<Control>(form, "buttonLogin").Text == "Login";
			}));
			Assert.False(form.Panel.Connected);
			// The message box is answered OK and the PIN dialog is cancelled, so the form stays
			// logged out.
			Answer("", null);
			Handle("buttonLogin_Click");
			Assert.Equal(2, answered);
			Assert.Equal(ComfortPanel.LoginStatus.Logout, form.Panel.Status);
		}
	}
}
