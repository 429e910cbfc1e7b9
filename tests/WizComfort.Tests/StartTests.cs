/*
 * Helpers shared by the WizComfort tests through using static, plus tests of start-up, writing to
 * a file and page navigation. MakeConfiguration writes a configuration file, and Start saves its
 * path in WizSettings before building FormTouch1 from it. Get and Call reach private fields and
 * methods by reflection, OnDialog answers modal dialogs from a timer, and WaitFor runs the message
 * loop while timers and panel replies do their work.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Comfort;
using GlacialComponents.Controls;
using WizComfort;
using Xunit;

namespace WizComfort.Tests
{
	public class StartTests
	{
		// Runs the message loop, as the program's timers and the panel's replies need, until the condition holds.
		internal static bool WaitFor(Func<bool> condition)
		{
			// Polls every 10 ms for up to 20 seconds and checks the condition once more at the
			// end, so a timeout returns false rather than throwing.
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < 20000)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return condition();
		}

		internal static T Get<T>(object form, string field)
		{
			// Public fields are not found with these flags. A wrong name gives null from GetField,
			// and GetValue then throws.
			return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		internal static object Call(object form, string method, params object[] args)
		{
			// The method is looked up by name alone, so an overloaded name makes GetMethod throw
			// AmbiguousMatchException. The args are passed in order.
			return form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
		}

		// A configuration made and saved by the library, as the configuration editor does.
		internal static string MakeConfiguration(Action<Configuration> change = null)
		{
			SystemSettings system = new SystemSettings { Company = "OpenHome", SoftwareProductName = "PanelTouch" };
			Configuration configuration = new Configuration(34, 1, true, system.SoftwareProductName);
			configuration.Initialize(system, false);
			configuration.DoorStations = new[] { new DoorStation(configuration, "Front Door") { Number = 1 } };
			Response response = new Response(configuration, 1, "Lights");
			response.ActionSource = new[] { "Output 1 On" };
			configuration.Responses.Add(response);
			configuration.IrTxs[0].Device = "Demo Television";
			// The change is applied before saving, so the form reads it from the file.
			change?.Invoke(configuration);
			// Written to start.cclx under the working directory and replaced on each call.
			string path = Path.GetFullPath("start.cclx");
			Util.XmlSerialize(configuration, path);
			return path;
		}

		internal static FormTouch1 Start(string cclxFile)
		{
			WizSettings settings = new WizSettings();
			settings.CclxFile = cclxFile;
			// The form reads the configuration path from the saved settings, so Save must come
			// before the form is built.
			settings.Save();
			return new FormTouch1();
		}

		// Sets the panel at the port given, over the network, with the PIN 1234 saved as the last one used.
		internal static void UseStandIn(WizSettings settings, int port)
		{
			StringBuilder pin = new StringBuilder();
			// Encrypted with the same key the login uses. The caller must still Save the settings.
			Authorisation.Encrypt("1234", Authorisation.SIGNIN_KEY, pin);
			settings.LastSigninCode = pin.ToString();
			settings.UcmInterface = ComfortPanel.ConnectionType.Network;
			settings.UcmNetworkAddress = "127.0.0.1";
			settings.UcmNetworkPort = port;
		}

		// Answers the next modal dialog (the configuration error box, the write dialog) with the action given.
		internal static void OnDialog(Action<Form> answer, Func<Form, bool> which = null)
		{
			// A Windows Forms timer ticks on the UI thread, so it fires inside a modal dialog's
			// own message loop while ShowDialog waits.
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				// Takes the first open modal form, and when which is given, the first one it
				// accepts.
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && (which == null || which(f)));
				if (dialog != null)
				{
					// Stopped before answering, so each call answers a single dialog. An answer
					// may call OnDialog again for the next dialog.
					timer.Stop();
					answer(dialog);
				}
			};
			timer.Start();
		}

		[Fact]
		public void StartFillsEveryListPageFromTheConfigurationFile()
		{
			using (FormTouch1 form = Start(MakeConfiguration()))
			{
				foreach (string list in new[] { "listViewZones", "listViewOutputs", "listViewScsRio", "listViewSensors", "listViewCounters", "listViewFlags", "listViewResponses", "listViewIrTx", "listViewUsers", "listViewPhoneNumbers", "listViewHolidays", "listViewTimePrograms", "listViewReminders", "listViewVacationPrograms", "listViewSunriseSunsets", "listViewHomeControlMenu", "listViewSystemInformation" })
					Assert.True(Get<GlacialList>(form, list).Items.Count > 0, list);
				foreach (string combo in new[] { "comboBoxX10Name", "comboBoxIntercom", "comboBoxReminder" })
					Assert.True(Get<ComboBox>(form, combo).Items.Count > 0, combo);
				// This is the response MakeConfiguration adds.
				Assert.Equal("Lights", Get<GlacialList>(form, "listViewResponses").Items[0].SubItems[1].Text);
			}
		}

		[Fact]
		public void StartWithAMissingConfigurationFileShowsTheSettings()
		{
			// Answers the first dialog, the configuration error box, with OK, and then registers
			// the answer to the settings editor that follows it.
			OnDialog(dialog =>
			{
				dialog.DialogResult = DialogResult.OK;
				OnDialog(settings => settings.DialogResult = DialogResult.OK, f => f is FormPropertyEditor);
			});
			using (FormTouch1 form = Start(Path.GetFullPath("missing.cclx")))
			{
				Assert.Null(form.Configuration);
				Assert.Same(Get<TabPage>(form, "tabPageTools"), Get<TabControl>(form, "tabControlMain").SelectedTab);
				Assert.Same(Get<TabPage>(form, "tabPageSettings"), Get<TabControl>(form, "tabControlTools").SelectedTab);
				// The grid is reached as a Control, so SelectedObject is read by reflection.
				Assert.IsType<WizSettings>(Get<Control>(form, "comfortPropertyGridSettings").GetType().GetProperty("SelectedObject").GetValue(Get<Control>(form, "comfortPropertyGridSettings")));
			}
		}

		[Fact]
		public void WriteToFileWritesAConfigurationThatOpensAgain()
		{
			string written = Path.GetFullPath("written.cclx");
			// Deleted first so the second Start reads what this run writes.
			File.Delete(written);
			using (FormTouch1 form = Start(MakeConfiguration()))
			{
				form.Configuration.Zones[0].Name = "Hall";
				OnDialog(dialog =>
				{
					// Find searches every descendant of the dialog for the file name box.
					dialog.Controls.Find("textBoxFilename", true)[0].Text = written;
					dialog.DialogResult = DialogResult.OK;
				});
				Call(form, "buttonWriteToFile_Click", null, EventArgs.Empty);
			}
			// Opened in a new form, the written file holds the renamed zone.
			using (FormTouch1 form = Start(written))
				Assert.Equal("Hall", form.Configuration.Zones[0].Name);
		}

		[Fact]
		public void BackReturnsToThePageBefore()
		{
			using (FormTouch1 form = Start(MakeConfiguration()))
			{
				TabControl pages = Get<TabControl>(form, "tabControlMain");
				form.Show();
				Call(form, "buttonTools_Click", null, EventArgs.Empty);
				Call(form, "buttonSystemInformation_Click", null, EventArgs.Empty);
				// Back returns from System Information to Tools, not to Home.
				Call(form, "buttonBack_Click", null, EventArgs.Empty);
				Assert.Same(Get<TabPage>(form, "tabPageTools"), pages.SelectedTab);
				Call(form, "buttonHome_Click", null, EventArgs.Empty);
				Assert.Same(Get<TabPage>(form, "tabPageHome"), pages.SelectedTab);
			}
		}
	}
}
