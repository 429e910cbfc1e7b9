using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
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
		FormTouch1 form;

		public PanelJobsTests()
		{
			standIn.Codes["1234"] = 1;
			StringBuilder pin = new StringBuilder();
			Authorisation.Encrypt("1234", Authorisation.SIGNIN_KEY, pin);
			settings.LastSigninCode = pin.ToString();
			settings.UcmInterface = ComfortPanel.ConnectionType.Network;
			settings.UcmNetworkAddress = "127.0.0.1";
			settings.UcmNetworkPort = standIn.Start(0);
			settings.UcmHandshake = WizSettings.HandshakeType.None;
			settings.Timeout = 0;
			settings.AutoLoadEventLog = false;
			settings.Save();
		}

		public void Dispose()
		{
			form?.Dispose();
			standIn.Stop();
		}

		// Runs the message loop, as the program's timers and the panel's replies need, until the condition holds.
		static bool WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < 5000)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return condition();
		}

		// Starts the program and logs in with the saved PIN from the Login button; returns when the status poll is shown.
		void LogIn(Action<Configuration> change = null)
		{
			form = Start(MakeConfiguration(change));
			form.Show();
			Call(form, "buttonLogin_Click", null, EventArgs.Empty);
			Assert.Equal(ComfortPanel.LoginStatus.User, form.Panel.Status);
			Assert.True(WaitFor(() => Get<Thread>(form, "statusThread") == null && Get<Queue<object>>(form, "progressQueue").Count == 0));
		}

		void Click(string handler, string button = null)
		{
			Call(form, handler, button == null ? null : Get<Control>(form, button), EventArgs.Empty);
		}

		GLItem Row(string list, int index)
		{
			GlacialList glacialList = Get<GlacialList>(form, list);
			foreach (GLItem item in glacialList.Items)
				item.Selected = item == glacialList.Items[index];
			return glacialList.Items[index];
		}

		// The stand-in's event log read through the program's panel, each entry as its type and parameter.
		List<string> Events()
		{
			List<string> events = new List<string>();
			for (string entry; (entry = form.Panel.RequestUcm("E?", "EV", 2000)) != "EVFF"; )
				events.Add(entry.Substring(12, 4));
			return events;
		}

		List<string> SentLines()
		{
			return Get<GlacialList>(form, "listViewMonitor").Items.Cast<GLItem>().Where(i => i.SubItems[0].Text == ">").Select(i => i.SubItems[1].Text).ToList();
		}

		[Fact]
		public void LoginAsksForThePinAgainAfterARefusedCodeThenLogsOutAndInWithTheSavedPin()
		{
			settings.LastSigninCode = "";
			settings.Save();
			form = Start(MakeConfiguration());
			form.Show();
			int dialogs = 0;
			Action<Form> answer = null;
			answer = dialog =>
			{
				dialogs++;
				if (dialog is FormLogin)
					dialog.Controls.OfType<TextBox>().First().Text = dialogs == 1 ? "9999" : "1234";
				dialog.DialogResult = DialogResult.OK;
				if (dialogs < 3)
					OnDialog(answer);
			};
			OnDialog(answer);
			Click("buttonLogin_Click");
			Assert.Equal(3, dialogs);
			Assert.Equal(ComfortPanel.LoginStatus.User, form.Panel.Status);
			Assert.Equal("Logout", Get<Control>(form, "buttonLogin").Text);
			Assert.True(Get<Control>(form, "buttonKeypad").Enabled);
			StringBuilder saved = new StringBuilder();
			Authorisation.Decrypt(new WizSettings().LastSigninCode, Authorisation.SIGNIN_KEY, saved);
			Assert.Equal("1234", saved.ToString());

			Click("buttonLogin_Click");
			Assert.Equal(ComfortPanel.LoginStatus.Logout, form.Panel.Status);
			Assert.Equal("Login", Get<Control>(form, "buttonLogin").Text);
			Assert.False(Get<Control>(form, "buttonKeypad").Enabled);

			form.Dispose();
			form = Start(MakeConfiguration());
			Click("buttonLogin_Click");
			Assert.Equal(ComfortPanel.LoginStatus.User, form.Panel.Status);
			Assert.Equal(new[] { "0701", "0701" }, Events());
		}
	}
}
