/*
 * Handles the form's traffic with a ComfortPanel. It builds the connection from settings, moves
 * the configuration image to and from the panel in chunked hex requests on a ProgressWorker, and
 * polls status once connected. Every message the panel reports updates the configuration and the
 * list views. Panel callbacks go through ProgressChanged into progressQueue; timerProgress_Tick
 * empties that queue, logs each message to the monitor list and passes received ones to
 * UpdateStatus. DownloadWork and UploadWork both use the shared ioRangeList field and shrink it in
 * place, so it must hold the ranges before the worker runs, as CommonUpload arranges for uploads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Comfort;
using FlatTabControl;
using GlacialComponents.Controls;
using XCtrls;

namespace WizComfort {
	public partial class FormTouch1 : Form {
		/// <summary>
		/// Sends configuration.Image to the panel, one chunk per request, taken from the front of
		/// ioRangeList until the list is empty. A failed request aborts the worker with a message,
		/// and a cancel from the progress dialog returns at once; either way the rest of the ranges
		/// stay in the list.
		/// </summary>
		void DownloadWork()
		{
			// The total is worked out before the loop because the loop shrinks the range items. It
			// is the divisor of the progress percentage.
			int total = IoMapRange.GetTotalLength(ioRangeList);
			int length = 0;

			while (ioRangeList.Count > 0) {
				StringBuilder data = new StringBuilder();
				IoMapRange item = ioRangeList[0];
				// Each request carries at most MaxTransferBytes bytes. For example, a 300-byte
				// range with a limit of 64 goes out as four 64-byte chunks and one of 44.
				int len = Math.Min(item.Length, panel.MaxTransferBytes);
				// The request is "DL", then the start address as four hex digits (low 16 bits
				// only), then the chunk length as two hex digits, then each byte as two hex
				// digits.
				data.Append(string.Format("DL{0:X4}{1:X2}", item.Start & 0xffff, len));

				for (int i = 0; i < len; ++i) {
					data.Append(string.Format("{0:X2}", configuration.Image[item.Start + i]));
				}

				// The request text goes to Util.StoreChecksum before it is sent, so the sent
				// string is whatever that call leaves in the builder.
				Util.StoreChecksum(data);
				// The range item moves forward before the request is sent. A range is removed only
				// once its length reaches zero, so a long range stays at index 0 across several
				// passes.
				item.Start += len;
				item.Length -= len;
				if (item.Length == 0) {
					ioRangeList.RemoveAt(0);
				}

				length += len;

				string response = panel.RequestUcm(data.ToString(), "OK", 10000);
				if (response != "OK") {
					// The builder that held the request is reused for the error text shown when
					// the worker aborts.
					data.Length = 0;
					data.Append(SR.GetString("DownloadError"));
					data.Append(": ");

					// LastError values with no case here add no reason, and the text ends after
					// "DownloadError: ".
					switch (panel.LastError) {
					case ComfortPanel.UcmError.NoConnection:
						data.Append(SR.GetString("LoginNoConnection"));
						break;
					case ComfortPanel.UcmError.WriteError:
						data.Append(SR.GetString("LoginWriteError"));
						break;
					case ComfortPanel.UcmError.NoResponse:
						data.Append(SR.GetString("LoginNoResponse"));
						break;
					case ComfortPanel.UcmError.NoAuth:
						data.Append(SR.GetString("LoginNoAuth"));
						break;
					}
                    // The panel's reply, if there was one, is added so that a wrong reply is
                    // visible as well as a missing one.
                    if (response != null) {
						data.Append(", response = ");
						data.Append(response);
					}

					progressWorker.Abort(data.ToString());

					return;
				}

				// Integer percentage of bytes sent so far. For example, 128 of 512 bytes gives 25.
				int progress = (length * 100) / total;

				// UpdateProgress returning false is treated as the user cancelling, and the
				// download stops with the rest of the ranges still in ioRangeList.
				if (!progressWorker.UpdateProgress(new ProgressInfo(
					progress,
					string.Format(
						SR.GetString("DownloadingConfiguration"),
						systemSettings.HardwareProductName),
					string.Format(
						SR.GetString("DownloadingConfigurationTitle"),
						progress)))) {
					// cancelled

					return;
				}
			}
		}

        void buttonSetDateTime_Click(object sender, EventArgs e)
        {
            panel.SetDateTime();
        }

		/// <summary>
		/// Rebuilds the system information list. The first row holds the main model with an empty
		/// number column and, when a panel exists, its firmware version. After it comes one row per
		/// slave, SCS RIO, keypad, door station and UCM in the configuration.
		/// </summary>
		void LoadSystemInformation() {
			listViewSystemInformation.Items.Clear();
			GLItem item;
			item = new GLItem();
			item.SubItems.Add(string.Format(configuration.IoMap.Model));
			item.SubItems.Add("");
			if (panel != null) {
				// Revision is padded to three digits, so version 5 with revision 7 is shown as
				// "5.007". With no panel, this row has only two sub-items.
				item.SubItems.Add(string.Format("{0}.{1:D3}", panel.Version, panel.Revision));
			}
			listViewSystemInformation.Items.Add(item);
			foreach (Slave slave in configuration.Slaves) {
				item = new GLItem();
				item.SubItems.Add("Slave");
				item.SubItems.Add(slave.Number.ToString());
				item.SubItems.Add(slave.Version);
				listViewSystemInformation.Items.Add(item);
			}
			foreach (ScsRio rio in configuration.ScsRios) {
				item = new GLItem();
				item.SubItems.Add(rio.Type.ToString());
				item.SubItems.Add(rio.Number.ToString());
				item.SubItems.Add(rio.Version);
				listViewSystemInformation.Items.Add(item);
			}
			foreach (Keypad keypad in configuration.Keypads) {
				item = new GLItem();
				item.SubItems.Add(keypad.Type.ToString());
				item.SubItems.Add(keypad.Number.ToString());
				item.SubItems.Add(keypad.Version);
				listViewSystemInformation.Items.Add(item);
			}
			foreach (DoorStation doorStation in configuration.DoorStations) {
				item = new GLItem();
				item.SubItems.Add("DoorStation");
				item.SubItems.Add(doorStation.Number.ToString());
				item.SubItems.Add(doorStation.Version);
				listViewSystemInformation.Items.Add(item);
			}
			foreach (UCM ucm in configuration.UCMs) {
				item = new GLItem();
				string model;
				// The UcmPlus type is shown under a fixed model name; every other UCM type is
				// shown as "UCM/" followed by its enum name.
				if (ucm.Type == UCM.UcmType.UcmPlus) {
					model = "UCM05";
				} else {
					model = "UCM/" + ucm.Type.ToString();
				}
				item.SubItems.Add(model);
				item.SubItems.Add(ucm.Number.ToString());
				item.SubItems.Add(ucm.Version);
				listViewSystemInformation.Items.Add(item);
			}
		}

		/// <summary>
		/// Runs each module type's scan against the panel, then refreshes the system information
		/// and intercom views so they show what the scans put into the configuration.
		/// </summary>
		void buttonScan_Click(object sender, EventArgs e) {
			Slave.Scan(configuration, panel);
			ScsRio.Scan(configuration, panel);
			Keypad.Scan(configuration, panel);
			DoorStation.Scan(configuration, panel);
			UCM.Scan(configuration, panel);
			LoadSystemInformation();
			LoadIntercom();
		}

		/// <summary>
		/// Replaces the panel object with one built from the current settings, and wires its
		/// progress callback to ProgressChanged.
		/// </summary>
		void CreatePanel(bool onlyIfConnectionChanged)
        {
            ComfortPanel.ConnectionType connection;
            // The address format depends on the connection type: the serial port name, "host:port"
            // for network, or the USB serial number. Any other type keeps an empty address.
            string address = "";
			connection = settings.UcmInterface;
			if (connection == ComfortPanel.ConnectionType.Serial) {
				address = settings.UcmSerialPort;
			} else if (connection == ComfortPanel.ConnectionType.Network) {
				address = settings.UcmNetworkAddress + ":" + settings.UcmNetworkPort;
			} else if (connection == ComfortPanel.ConnectionType.USB) {
				address = settings.UsbSerialNumber;
			}
			Handshake handshake = (settings.UcmHandshake == WizSettings.HandshakeType.Hardware) ? Handshake.RequestToSend : Handshake.None;
			if (panel != null) {
				// The existing panel is kept only when the caller asks for it and the connection
				// type, address and handshake all match. Otherwise a new ComfortPanel replaces it
				// even if nothing changed.
				if (onlyIfConnectionChanged && connection == panel.Connection && address == panel.Address && handshake == panel.Handshake) {
					return;
				}
			}

			panel = new ComfortPanel(connection, address, handshake, ProgressChanged);
		}

		/// <summary>
		/// May be called off the UI thread. It only queues the payload under a lock, and
		/// timerProgress_Tick handles it later on the timer.
		/// </summary>
		internal void ProgressChanged(object sender, ProgressChangedEventArgs e) {
			lock (progressQueue) {
				progressQueue.Enqueue(e.UserState);
			}
		}

		/// <summary>
		/// Stores the ranges where UploadWork reads them and runs the upload on a new
		/// ProgressWorker. The list passed in is emptied as chunks arrive. A false result from Run
		/// leads to AbortRequest on the panel and a false return.
		/// </summary>
		bool CommonUpload(List<IoMapRange> rangeList) {
			ioRangeList = rangeList;

			progressWorker = new ProgressWorker();

			if (!progressWorker.Run(UploadWork)) {
				panel.AbortRequest();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads ranges of configuration.Image back from the panel. Each chunk is requested with
		/// "UL" plus the same address and length fields as a download. Its data is written into the
		/// image only after the checksum check passes.
		/// </summary>
		void UploadWork() {
			int total = IoMapRange.GetTotalLength(ioRangeList);
			int length = 0;
			// Counts checksum failures over the whole upload, not per chunk. It is never reset, so
			// the sixth failure anywhere aborts.
			int verifyCount = 0;

			while (ioRangeList.Count > 0) {
				IoMapRange item = ioRangeList[0];
				int len = Math.Min(item.Length, panel.MaxTransferBytes);
				string request = string.Format("UL{0:X4}{1:X2}", item.Start & 0xffff, len);
				string response = panel.RequestUcm(request, "DL", 10000);

				// The reply must start with "DL" and repeat the six address and length characters
				// of the request. For example, a request "UL012040" needs a reply beginning
				// "DL012040". Anything else, including no reply, aborts.
				if (response == null || !response.StartsWith("DL") || response.Substring(2, 6) != request.Substring(2, 6)) {
					progressWorker.Abort(SR.GetString("UploadError"));
					return;
				}

				if (!Util.VerifyChecksum(response)) {
					// On a checksum failure the item is not advanced, so the next pass asks for
					// the same chunk again.
					if (verifyCount < 5) {
						verifyCount++;
					} else {
						progressWorker.Abort(SR.GetString("UploadError"));
						return;
					}
				} else {
					int j = item.Start;

					// The data hex pairs start after the eight-character header and stop before
					// the last two characters. Each pair is written to the next image byte from
					// item.Start. A pair that fails to parse stores 0, because TryParse sets its
					// out value on failure.
					for (int i = 8; i < response.Length - 2; i += 2) {
						byte.TryParse(response.Substring(i, 2), NumberStyles.HexNumber, null, out configuration.Image[j]);
						++j;
					}

					item.Start += len;
					item.Length -= len;

					if (item.Length == 0) {
						ioRangeList.RemoveAt(0);
					}

					length += len;

					// Integer percentage of bytes received so far, worked out the same way as in
					// DownloadWork.
					int progress = (length * 100) / total;

					if (!progressWorker.UpdateProgress(new ProgressInfo(
						progress,
						string.Format(
							SR.GetString("UploadingConfiguration"),
							systemSettings.HardwareProductName),
						string.Format(
							SR.GetString("UploadingConfigurationTitle"),
							progress)))) {
						// cancelled

						return;
					}
				}
			}
		}

		/// <summary>
		/// Runs on statusThread. It waits, checking once a second, until the panel is connected and
		/// a configuration is loaded. Then it sends one round of status queries. This method
		/// ignores their replies; received messages reach UpdateStatus through the progress queue
		/// and the timer.
		/// </summary>
		void StatusThreadProc() {
			while (!panel.Connected || configuration == null) {
				Thread.Sleep(1000);
			}

			// ping

			panel.RequestUcm("SR01", "OK", 2000);
			panel.RequestUcm("a?", "a?", 2000);
			panel.RequestUcm("K?", "KL", 2000);
			panel.RequestUcm("M?", "M?", 2000);
			panel.RequestUcm("S?", "S?", 2000);
			panel.RequestUcm("Y?", "Y?", 2000);
			panel.RequestUcm("Z?", "Z?", 2000);
			panel.RequestUcm("y?", "y?", 2000);
			panel.RequestUcm("z?", "z?", 2000);

			// Counters are only queried when something in the configuration refers to them. Each
			// query carries the counter's index as two hex digits, so counter 10 is asked with
			// "C?0A".
			for (int i = 0; i < configuration.Counters.Length; ++i) {
				List<string> refs = configuration.GetReferences(configuration.Counters[i]);
				if (refs.Count > 0) {
					string temp = string.Format("C?{0:X2}", i);
					panel.RequestUcm(temp, temp, 2000);
				}
			}
			// Sensor responses are filtered and indexed the same way as counters, using the "s?"
			// query.
			for (int i = 0; i < configuration.SensorResponses.Length; ++i) {
				List<string> refs = configuration.GetReferences(configuration.SensorResponses[i]);
				if (refs.Count > 0) {
					string temp = string.Format("s?{0:X2}", i);
					panel.RequestUcm(temp, temp, 2000);
				}
			}

			// Version checks compare (version, revision) in order: for example, version 5 revision
			// 197 passes the first test and version 6 passes with any revision. When both the
			// panel and the UCM are new enough, a single "f?00" query gets every flag as a bitmap
			// and the per-flag loop is skipped.
			if (panel.Version > 5 || (panel.Version == 5 && panel.Revision >= 197)) {
				if (panel.UcmVersion > 5 || (panel.UcmVersion == 5 && panel.UcmRevision >= 216)) {
					panel.RequestUcm("f?00", "f?00", 2000);

					goto skipF;
				}
			}

			if (panel.Version > 5 || (panel.Version == 5 && panel.Revision >= 177)) {
				if (panel.UcmVersion > 5 || (panel.UcmVersion == 5 && panel.UcmRevision >= 192)) {
					// Otherwise, if both are new enough for the older form, each flag is queried
					// on its own with its 1-based number. With versions below both thresholds, no
					// flag query is sent.
					for (int i = 0; i < configuration.Flags.Length; ++i) {
						panel.RequestUcm(string.Format("F?{0:X2}", i + 1), string.Format("FL{0:X2}", i + 1), 2000);
					}
				}
			}

		skipF:
			if (settings.AutoLoadEventLog && !readingEventLog) {
				// Invoke runs the click handler on the UI thread, because this method runs on a
				// background thread. The readingEventLog check avoids starting a second read while
				// one is in progress.
				this.Invoke((EventHandler)buttonReadEventLog_Click, this, null);
			}

			// Clearing the field marks the status pass as finished.
			statusThread = null;
		}

		void timerProgress_Tick(object sender, EventArgs e) {
			// Count is read outside the lock and only Dequeue is locked. Only this method removes
			// items, so the queue cannot empty between the check and the dequeue.
			while (progressQueue.Count > 0) {
				object o;
				lock (progressQueue) {
					o = progressQueue.Dequeue();
				}
                if (o is UcmData) {
                    UcmData ucmData = (UcmData)o;
					GLItem item = new GLItem();
					// Sent messages are shown in red with ">" and received ones in blue with "<".
					item.ForeColor = ucmData.Send ? Color.Red : Color.Blue;
					item.SubItems.Add(ucmData.Send ? ">" : "<");
					string s = ucmData.Message;
					// Messages starting with "LI" are masked in the monitor only: "LI1234" is
					// listed as "LI****". UpdateStatus still gets the unmasked text.
					if (s.StartsWith("LI")) {
						StringBuilder sb = new StringBuilder("LI");
						sb.Append('*', s.Length - 2);
						s = sb.ToString();
					}
					item.SubItems.Add(s);
					listViewMonitor.Items.Add(item);
					listViewMonitor.Invalidate();
					if (!ucmData.Send) {
                        UpdateStatus(ucmData.Message);
					}
				} else if (o is ComfortPanel.LoginStatus) {
					// A login status payload does not go to the monitor list; it only refreshes
					// the UI state.
					AdjustUI();
				}
			}
		}

		/// <summary>
		/// Returns true when the configuration opens. If opening throws, OK on the error box
		/// returns false so the caller can go on, and Cancel ends the application and then kills
		/// the process.
		/// </summary>
		bool LoadConfiguration() {
			try {
				OpenConfiguration();
			} catch (Exception ex) {
				if (MessageBox.Show(ex.Message + "\r\n\nPress OK to edit settings", "Error opening configuration file", MessageBoxButtons.OKCancel) == DialogResult.OK) {
					return false;
				}
				Application.Exit();
				Process.GetCurrentProcess().Kill();
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the control menu tree, then refills every page's lists from the current
		/// configuration.
		/// </summary>
		void LoadControls() {
			BuildControlMenuTree();
			LoadX10();
			LoadZones();
			LoadOutputs();
			LoadScsRio();
			LoadSensors();
			LoadCounters();
			LoadFlags();
			LoadResponses();
			LoadIrTx();
			LoadUsers();
			LoadPhoneNumbers();
			LoadHolidays();
			LoadTimePrograms();
			LoadReminders();
			LoadVacationPrograms();
			LoadSunriseSunset();
			LoadIntercom();
			LoadMessages();
			LoadSettings();
			LoadSystemInformation();
		}

		/// <summary>
		/// Pushes the current main tab index and the first inner TabControl's index onto
		/// goBackStack, unless they match the top entry. Nothing is recorded while goingBack is
		/// set, so the tab changes that GoBack makes are not pushed back onto the stack.
		/// </summary>
		void SaveLast() {
			if (!goingBack) {
				int tabControlMainIndex = tabControlMain.SelectedIndex;
				// A page with no inner TabControl is recorded with inner index 0.
				int tabControlInsideIndex = 0;
				foreach (Control c in tabControlMain.SelectedTab.Controls) {
					if (c is TabControl) {
						tabControlInsideIndex = ((TabControl)c).SelectedIndex;
						break;
					}
				}
				if (goBackStack.Count > 0) {
					Comfort.Tuple<int, int> t = goBackStack.Peek();
					if (t.First != tabControlMainIndex || t.Second != tabControlInsideIndex) {
						goBackStack.Push(new Comfort.Tuple<int, int>(tabControlMainIndex, tabControlInsideIndex));
					}
				} else {
					goBackStack.Push(new Comfort.Tuple<int, int>(tabControlMainIndex, tabControlInsideIndex));
				}
			}
		}

		/// <summary>
		/// Restores the main tab and inner tab from the last saved entry. goingBack is set while it
		/// does so, which keeps SaveLast from recording these changes. An empty stack does nothing.
		/// </summary>
		void GoBack() {
			if (goBackStack.Count > 0) {
				goingBack = true;
				Comfort.Tuple<int, int> t = goBackStack.Pop();
				tabControlMain.SelectedIndex = t.First;
				foreach (Control c in tabControlMain.SelectedTab.Controls) {
					if (c is TabControl) {
						((TabControl)c).SelectedIndex = t.Second;
						break;
					}
				}
				goingBack = false;
			}
		}

		/// <summary>
		/// Builds an eight-character mask, one position per bit from bit 0 up. A set bit gives the
		/// first character of that flag value's name and a clear bit gives '-'. For example, a
		/// value of 5 gives letters in positions one and three and dashes in the other six.
		/// </summary>
		string FormatDays(ConfigItem.Days days) {
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < 8; i++) {
				int d = 1 << i;
				if (((int)days & d) != 0) {
					sb.Append(((ConfigItem.Days)d).ToString()[0]);
				} else {
					sb.Append("-");
				}
			}
			return sb.ToString();
		}

        /// <summary>
        /// Decodes one received panel message by its prefix and updates the configuration, the
        /// status columns of the matching list views and the alarm indicators. Fields are
        /// two-character groups after the prefix, usually hex. Prefix checks are case-sensitive:
        /// "a?" and "A?", "s?" and "S?", "y?" and "Y?", "z?" and "Z?" are different messages. Any
        /// exception, for example from a message too short for its fields, leaves this message's
        /// processing unfinished and skips AdjustUI.
        /// </summary>
        void UpdateStatus(string message)
        {
            try
            {
                if (message.StartsWith("a?"))
                {
                    // Layout: characters 2–3 are the alarm type, 4–5 the alarm state, and 6–7 a
                    // bit set of trouble conditions. Characters 8–9 are not read. Each trouble
                    // list is cleared and gets at most one module number, taken from a fixed place
                    // further along the message.
                    configuration.AlarmTypeNo = int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                    configuration.AlarmState = (AlarmType.AlarmState)int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    int temp = int.Parse(message.Substring(6, 2), NumberStyles.HexNumber);
                    configuration.ACFailure = ((temp & 0x01) != 0x00);
                    configuration.LowBattery.Clear();
                    if ((temp & 0x02) != 0x00)
                    {
                        configuration.LowBattery.Add(int.Parse(message.Substring(10, 2), NumberStyles.HexNumber));
                    }
                    configuration.ZoneTrouble.Clear();
                    if ((temp & 0x04) != 0x00)
                    {
                        configuration.ZoneTrouble.Add(int.Parse(message.Substring(12, 2), NumberStyles.HexNumber));
                    }
                    configuration.RS485Trouble.Clear();
                    if ((temp & 0x08) != 0x00)
                    {
                        configuration.RS485Trouble.Add(int.Parse(message.Substring(14, 2), NumberStyles.HexNumber));
                    }
                    configuration.Tamper.Clear();
                    if ((temp & 0x10) != 0x00)
                    {
                        configuration.Tamper.Add(int.Parse(message.Substring(16, 2), NumberStyles.HexNumber));
                    }
                    configuration.PhoneTrouble = ((temp & 0x20) != 0x00);
                    configuration.GSMTrouble.Clear();
                    if ((temp & 0x40) != 0x00)
                    {
                        configuration.GSMTrouble.Add(int.Parse(message.Substring(18, 2), NumberStyles.HexNumber));
                    }
                }
                else if (message.StartsWith("I?") || message.StartsWith("A?") || message.StartsWith("IP"))
                {
                    // The zone number is 1-based, so "I?0501" updates Zones[4] and row 4 of the
                    // zone list.
                    int i = int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                    int c = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    Zone z = configuration.Zones[i - 1];
                    if (message.StartsWith("A?"))
                    {
                        // "A?" stores the raw number as the status. "I?" and "IP" store the
                        // ZoneStatus name and also update ZoneTrouble: values 2 and 3 add the zone
                        // once, and any other value removes it.
                        z.Status = c.ToString();
                    }
                    else
                    {
                        z.Status = ((Zone.ZoneStatus)c).ToString();
                        if (c == 0x03 || c == 0x02)
                        {
                            if (!configuration.ZoneTrouble.Contains(i))
                            {
                                configuration.ZoneTrouble.Add(i);
                            }
                        }
                        else
                        {
                            configuration.ZoneTrouble.Remove(i);
                        }
                    }
                    listViewZones.Items[i - 1].SubItems[2].Text = z.Status;
                    UpdateFeedbackItems();
                }
                else if (message.StartsWith("Z?"))
                {
                    for (int i = 2; i < message.Length; i += 2)
                    {
                        int t = int.Parse(message.Substring(i, 2), NumberStyles.HexNumber);
                        for (int j = 0; j < 8; j++)
                        {
                            // Each hex pair after the prefix is one byte covering eight zones, bit
                            // 0 first. The pair at character 4 is the second byte, so it covers
                            // zones at index (4-2)*4 = 8 to 15.
                            int n = ((i - 2) * 4) + j;
                            Zone.ZoneStatus c = ((t & (1 << j)) != 0x00) ? Zone.ZoneStatus.On : Zone.ZoneStatus.Off;
                            Zone z = configuration.Zones[n];
                            z.Status = c.ToString();
                            listViewZones.Items[n].SubItems[2].Text = z.Status;
                        }
                    }
                    UpdateFeedbackItems();
                }
                else if (message.StartsWith("BY"))
                {
                    int i = int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                    configuration.Zones[i - 1].Bypassed = (message.Substring(4, 2) != "00");
                }
                else if (message.StartsWith("O?") || message.StartsWith("OP"))
                {
                    int i = int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                    int c = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    // Output numbers index Outputs and its list rows directly, with no 1-based
                    // adjustment, unlike zones and flags.
                    configuration.Outputs[i].Status = ((Output.OutputStatus)c).ToString();
                    listViewOutputs.Items[i].SubItems[2].Text = configuration.Outputs[i].Status;
                    UpdateFeedbackItems();
                }
                else if (message.StartsWith("Y?"))
                {
                    for (int i = 2; i < message.Length; i += 2)
                    {
                        int t = int.Parse(message.Substring(i, 2), NumberStyles.HexNumber);
                        for (int j = 0; j < 8; j++)
                        {
                            // The +1 starts the bitmap at output 1, so "Y?01" sets output 1 on and
                            // outputs 2 to 8 off. Outputs[0] is never set from this message.
                            int n = ((i - 2) * 4) + j + 1;
                            Output.OutputStatus c = ((t & (1 << j)) != 0x00) ? Output.OutputStatus.On : Output.OutputStatus.Off;
                            configuration.Outputs[n].Status = c.ToString();
                            listViewOutputs.Items[n].SubItems[2].Text = configuration.Outputs[n].Status;
                        }
                    }
                    UpdateFeedbackItems();
                }
                else if (message.StartsWith("y?"))
                {
                    for (int i = 2; i < message.Length; i += 2)
                    {
                        int t = int.Parse(message.Substring(i, 2), NumberStyles.HexNumber);
                        for (int j = 0; j < 8; j++)
                        {
                            int n = ((i - 2) * 4) + j;
                            // Each bit sets the output state of an SCS RIO response, shown in
                            // column 3. The "z?" message below sets the input state in column 2
                            // with the same layout.
                            configuration.ScsRioResponses[n].OutputStatus = ((t & (1 << j)) != 0x00) ? Output.OutputStatus.On.ToString() : Output.OutputStatus.Off.ToString();
                            listViewScsRio.Items[n].SubItems[3].Text = configuration.ScsRioResponses[n].OutputStatus;
                        }
                    }
                }
                else if (message.StartsWith("z?"))
                {
                    for (int i = 2; i < message.Length; i += 2)
                    {
                        int t = int.Parse(message.Substring(i, 2), NumberStyles.HexNumber);
                        for (int j = 0; j < 8; j++)
                        {
                            int n = ((i - 2) * 4) + j;
                            configuration.ScsRioResponses[n].InputStatus = ((t & (1 << j)) != 0x00) ? Zone.ZoneStatus.On.ToString() : Zone.ZoneStatus.Off.ToString();
                            listViewScsRio.Items[n].SubItems[2].Text = configuration.ScsRioResponses[n].InputStatus;
                        }
                    }
                }
                else if (message.StartsWith("C?") || message.StartsWith("CT"))
                {
                    int i = int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                    int c = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    // Counter and sensor-response numbers index their arrays directly. The value
                    // is stored as a decimal string, so "C?0310" sets counter 3 to "16".
                    configuration.Counters[i].Status = c.ToString();
                    listViewCounters.Items[i].SubItems[2].Text = configuration.Counters[i].Status;
                    UpdateFeedbackItems();
                }
                else if (message.StartsWith("s?") || message.StartsWith("sr"))
                {
                    int i = int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                    int c = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    configuration.SensorResponses[i].Status = c.ToString();
                    listViewSensors.Items[i].SubItems[2].Text = configuration.SensorResponses[i].Status;
                    UpdateFeedbackItems();
                }
                else if (message.StartsWith("FL"))
                {
                    int i = int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                    int c = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    // "FL" flag numbers are 1-based, matching the F? queries sent from
                    // StatusThreadProc.
                    configuration.Flags[i - 1].Status = c.ToString();
                    listViewFlags.Items[i - 1].SubItems[2].Text = configuration.Flags[i - 1].Status;
                    UpdateFeedbackItems();
                }
                else if (message.StartsWith("f?00"))
                {
                    // The bitmap starts after the four-character "f?00" prefix. Bit 0 of the first
                    // byte is Flags[0], which is flag 1, and each flag's status becomes "1" or
                    // "0".
                    for (int i = 4; i < message.Length; i += 2)
                    {
                        int t = int.Parse(message.Substring(i, 2), NumberStyles.HexNumber);
                        for (int j = 0; j < 8; j++)
                        {
                            int n = ((i - 4) * 4) + j;
                            int c = ((t & (1 << j)) != 0x00) ? 1 : 0;
                            configuration.Flags[n].Status = c.ToString();
                            listViewFlags.Items[n].SubItems[2].Text = configuration.Flags[n].Status;
                        }
                    }
                    UpdateFeedbackItems();
                }
                else if (message.StartsWith("S?"))
                {
                    configuration.AlarmState = (AlarmType.AlarmState)int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                }
                else if (message.StartsWith("AL"))
                {
                    configuration.AlarmTypeNo = int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                    configuration.AlarmState = (AlarmType.AlarmState)int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    // Returning to idle clears the entry/exit countdown and stops its timer.
                    if (configuration.AlarmState == AlarmType.AlarmState.Idle)
                    {
                        configuration.EntryExitTimer = 0;
                        timerEntryExit.Enabled = false;
                    }
                }
                else if (message.StartsWith("M?") || message.StartsWith("MD"))
                {
                    configuration.SecurityMode = (ResponseAction.ActionSecurityMode)int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                    if (message.StartsWith("MD"))
                    {
                        // "MD" resets the entry/exit timer value, but unlike "AL" it leaves
                        // timerEntryExit running.
                        configuration.EntryExitTimer = 0;
                    }
                }
                else if (message.StartsWith("KL"))
                {
                    // These fields are parsed as decimal, not hex, before being cast to LED
                    // states.
                    ledArm.LEDState = (LED.State)int.Parse(message.Substring(2, 2));
                    ledOff.LEDState = (LED.State)int.Parse(message.Substring(4, 2));
                    ledAC.LEDState = (LED.State)int.Parse(message.Substring(6, 2));
                    ledMsg.LEDState = (LED.State)int.Parse(message.Substring(8, 2));
                }
                else if (message.StartsWith("DB"))
                {
                    // "DBFF" clears the doorbell flag. Any other "DB" message sets it, brings up
                    // the intercom page and selects the door station with the given number. A bare
                    // "DB" means station 1, and a number that fails to parse becomes 0, because
                    // TryParse sets its out value to 0 on failure.
                    if (message != "DBFF")
                    {
                        doorbellPressed = true;
                        int doorStationNumber = 1;
                        if (message.Length >= 4)
                        {
                            int.TryParse(message.Substring(2, 2), out doorStationNumber);
                        }
                        tabControlMain.SelectedTab = tabPageCommunication;
                        tabControlCommunication.SelectedTab = tabPageIntercom;
                        foreach (object o in comboBoxIntercom.Items)
                        {
                            if (o is DoorStation && ((DoorStation)o).Number == doorStationNumber)
                            {
                                comboBoxIntercom.SelectedItem = o;
                                break;
                            }
                        }
                    }
                    else
                    {
                        doorbellPressed = false;
                    }
                }
                else if (message.StartsWith("EV") && readingEventLog)
                {
                    // Event log entries are only handled while a read is in progress. "EVFF" or a
                    // pending cancel ends the read.
                    if (message.StartsWith("EVFF") || cancelReadingEventLog)
                    {
                        EndEventLog();
                    }
                    else
                    {
                        eventLogEntries++;
                        try
                        {
                            // An entry that fails to format is dropped from the list but still
                            // counted, so progress keeps moving.
                            GLItem item = listViewEventLog.Items.Add(Comfort.EventLog.FormatEntry(configuration, message));
                            item.Selected = true;
                        }
                        catch (Exception)
                        {
                        }
                        // For example, entry 25 of 200 shows 12%.
                        int progress = eventLogEntries * 100 / eventLogTotal;

                        progressBar1.Value = progress;
                        labelProgress.Text = progress + "%";

                        // The next entry is requested only after this one is handled, so each "EV"
                        // reply drives the following "E?" request until the end marker arrives.
                        panel.RequestUcm("E?", false);
                    }
                }
                else if (message.StartsWith("AM04"))
                {
                    configuration.PhoneTrouble = true;
                }
                else if (message.StartsWith("AR04"))
                {
                    configuration.PhoneTrouble = false;
                }
                else if (message.StartsWith("AM19"))
                {
                    // Alarm messages "AM" add a module to a trouble list, with no duplicates, and
                    // the matching "AR" removes it. The two hex characters after the
                    // four-character code are the module number.
                    int moduleId = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    if (!configuration.CommsFailure.Contains(moduleId))
                    {
                        configuration.CommsFailure.Add(moduleId);
                    }
                }
                else if (message.StartsWith("AR19"))
                {
                    int moduleId = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    configuration.CommsFailure.Remove(moduleId);
                }
                else if (message.StartsWith("AM02"))
                {
                    int moduleId = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    if (!configuration.LowBattery.Contains(moduleId))
                    {
                        configuration.LowBattery.Add(moduleId);
                    }
                }
                else if (message.StartsWith("AR02"))
                {
                    int moduleId = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    configuration.LowBattery.Remove(moduleId);
                }
                else if (message.StartsWith("AM03"))
                {
                    configuration.ACFailure = true;
                }
                else if (message.StartsWith("AR03"))
                {
                    configuration.ACFailure = false;
                }
                else if (message.StartsWith("AM16"))
                {
                    int moduleId = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    if (!configuration.GSMTrouble.Contains(moduleId))
                    {
                        configuration.GSMTrouble.Add(moduleId);
                    }
                }
                else if (message.StartsWith("AR16"))
                {
                    int moduleId = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    configuration.GSMTrouble.Remove(moduleId);
                }
                else if (message.StartsWith("AM0A"))
                {
                    int moduleId = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    if (!configuration.Tamper.Contains(moduleId))
                    {
                        configuration.Tamper.Add(moduleId);
                    }
                }
                else if (message.StartsWith("AR0A"))
                {
                    int moduleId = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    configuration.Tamper.Remove(moduleId);
                }
                else if (message.StartsWith("EX"))
                {
                    // Characters 2–3 equal to "01" mark an entry delay rather than an exit delay.
                    // The countdown timer starts only for a nonzero value and is not stopped here
                    // when the value is zero.
                    configuration.EntryDelay = message.Substring(2, 2) == "01";
                    configuration.EntryExitTimer = int.Parse(message.Substring(4, 2), NumberStyles.HexNumber);
                    if (configuration.EntryExitTimer > 0)
                    {
                        timerEntryExit.Enabled = true;
                    }
                }
                else if (message.StartsWith("ER"))

                {
                  int zone=  int.Parse(message.Substring(2, 2), NumberStyles.HexNumber);
                  configuration.ZoneNotReady = zone;
                }
                // Runs for every message that decoded without an exception, including prefixes
                // that matched no branch.
                AdjustUI();
            }
            catch
            {
            }
        }


		/// <summary>
		/// Clears both reading flags, so later "EV" messages are ignored, and hides the progress
		/// display. It also re-enables the event log buttons and hides Cancel.
		/// </summary>
		void EndEventLog() {
			readingEventLog = false;
			cancelReadingEventLog = false;

			progressBar1.Visible = false;
			labelProgress.Visible = false;
			labelReadingEventLog.Visible = false;

			buttonReadEventLog.Enabled = true;
			buttonOpenEventLogFile.Enabled = true;
			buttonSaveEventLog.Enabled = true;
			buttonCancelReadEventLog.Visible = false;
		}
	}
}
