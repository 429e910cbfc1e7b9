/*
 * Fills the Glacial list views and combo boxes on the panel's pages from the shared configuration
 * object, and turns button clicks into short hex command strings sent through panel.RequestUcm.
 * Each Load method clears its list and builds one row per configuration entry, keeps that entry in
 * the row's Tag, and adds XCtrls.BitmapButton cells whose Click handlers read the selected row's
 * Tag back. Row selection handlers take the clicked row's button cells out of the forced-text
 * state they are created in, and force that state on every other row. Edit handlers edit a clone
 * of the entry in a FormPropertyEditor and write it back into the configuration array only on OK.
 * Leaving a tab calls SaveLast.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using VisualHint.SmartPropertyGrid;
using FTD2XX_NET;

namespace WizComfort
{
	public partial class FormTouch1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sets ForceText on sub-item 3 of every row except the clicked one, and clears it on that
		/// row.
		/// </summary>
		void listViewResponses_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
		{
			for (int i = 0; i < listViewResponses.Items.Count; i++)
			{
				GlacialComponents.Controls.GLItem gli = listViewResponses.Items[i];

				gli.SubItems[3].ForceText = i != e.ItemIndex;
			}
		}

		/// <summary>
		/// Acts on the first selected row only; its Tag is expected to hold the Comfort.Response
		/// the row was built from.
		/// </summary>
		void ExecuteResponse(object sender, System.EventArgs e)
		{
			if (listViewResponses.SelectedItems.Count > 0)
			{
				Comfort.Response response = (Comfort.Response)listViewResponses.SelectedItems[0].Tag;

				DoResponse(response.Number);
			}
		}

		/// <summary>
		/// Encodes a response number as hex after "R!": one byte below 256, otherwise the low byte
		/// first, then the high byte. For example 10 gives "R!0A" and 300 (0x12C) gives "R!2C01".
		/// </summary>
		void DoResponse(int number)
		{
			string message;

			if (number < 256)
			{
				message = String.Format("R!{0:X2}", number);
			}
			else
			{
				message = String.Format("R!{0:X2}{1:X2}", number & 0x0ff, number >> 8);
			}

			panel.RequestUcm(message, false);
		}

		/// <summary>
		/// Builds one row per IR transmit entry that has an operation name, with number, name,
		/// device and operation at columns 0 to 3 and an Execute button at column 4. Then lists the
		/// output names in comboBoxIrOutput and selects the first.
		/// </summary>
		private void LoadIrTx()
		{
			// Initialise listViewIrTx:
			listViewIrTx.Items.Clear();
			foreach (Comfort.IrTx irTx in configuration.IrTxs)
			{
				// Entries with a null or empty OperationName get no row.
				if (!String.IsNullOrEmpty(irTx.OperationName))
				{
					GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

					lvi.SubItems.Add(irTx.Number.ToString());
					lvi.SubItems.Add(irTx.Name);
					lvi.SubItems.Add(irTx.Device);
					lvi.SubItems.Add(irTx.OperationName);
					// The Tag keeps the IrTx entry so ExecuteIrTx can read its number back from
					// the selection.
					lvi.Tag = irTx;

					GlacialComponents.Controls.GLSubItem subItem;

					XCtrls.BitmapButton button = new XCtrls.BitmapButton();
					button.Text = "Execute";
					button.Click += new EventHandler(ExecuteIrTx);
					subItem = new GlacialComponents.Controls.GLSubItem();
					subItem.Control = button;
					// Button cells start in forced-text mode; listViewIrTx_SelectedIndexChanged
					// clears it only for the clicked row.
					subItem.ForceText = true;
					lvi.SubItems.Add(subItem);

					listViewIrTx.Items.Add(lvi);
				}
			}

			comboBoxIrOutput.Items.Clear();
			foreach (Comfort.Output output in configuration.Outputs)
			{
				comboBoxIrOutput.Items.Add(output.Name);
			}
			// Selecting the first output gives ExecuteIrTx an output index to send before the user
			// picks one.
			comboBoxIrOutput.SelectedIndex = 0;
		}

		/// <summary>
		/// Column 4 is the Execute button cell added by LoadIrTx.
		/// </summary>
		void listViewIrTx_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
		{
			for (int i = 0; i < listViewIrTx.Items.Count; i++)
			{
				GlacialComponents.Controls.GLItem gli = listViewIrTx.Items[i];

				gli.SubItems[4].ForceText = i != e.ItemIndex;
			}
		}

		void ExecuteIrTx(object sender, System.EventArgs e)
		{
			if (listViewIrTx.SelectedItems.Count > 0)
			{
				Comfort.IrTx irTx = (Comfort.IrTx)listViewIrTx.SelectedItems[0].Tag;
				int irNumber = irTx.Number;
				// IR numbers above 64 are shifted up by another 64 before encoding, so 65 is sent
				// as 129 (0x81) while 64 stays 0x40.
				if (irNumber > 64)
				{
					irNumber += 64;
				}
				// The output is sent as its 1-based combo position: with the first output selected
				// and IR number 3, the message is "IR0103".
				string message = String.Format("IR{0:X2}{1:X2}", comboBoxIrOutput.SelectedIndex + 1, irNumber);

				panel.RequestUcm(message, false);
			}
		}

		/// <summary>
		/// Leaving a tab of this control calls SaveLast; the identification and schedule tab
		/// controls do the same below.
		/// </summary>
		void tabControlInputOutput_Deselected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			SaveLast();
		}

		/// <summary>
		/// Builds one row per zone: number, phrase and status at columns 0 to 2, a Bypass button at
		/// column 3 and an Omit button at column 4. UpdateSelectedZone and
		/// listViewZones_SelectedIndexChanged rely on these column numbers.
		/// </summary>
		private void LoadZones()
		{
			listViewZones.Items.Clear();
			foreach (Comfort.Zone zone in configuration.Zones)
			{
				GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

				lvi.SubItems.Add(zone.Number.ToString());
				lvi.SubItems.Add(zone.ZonePhrase);
				string zoneStatus = zone.Status;
				// A bypassed zone shows its status with ", Bypassed" appended, the same text
				// UpdateSelectedZone writes after a change.
				if (zone.Bypassed)
				{
					zoneStatus += ", Bypassed";
				}
				lvi.SubItems.Add(zoneStatus);
				lvi.Tag = zone;
				GlacialComponents.Controls.GLSubItem subItem;

				XCtrls.BitmapButton button = new XCtrls.BitmapButton();
				button.Text = "Bypass";
				button.Click += new EventHandler(BypassZone);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				button = new XCtrls.BitmapButton();
				button.Text = "Omit";
				button.Click += new EventHandler(OmitZone);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				listViewZones.Items.Add(lvi);
			}
		}

		/// <summary>
		/// Serves as both bypass and restore: the command is chosen from the zone's current
		/// Bypassed flag, and the flag is flipped locally right after the request.
		/// </summary>
		void BypassZone(object sender, System.EventArgs e)
		{
			if (listViewZones.SelectedItems.Count > 0)
			{
				GlacialComponents.Controls.GLItem lvi = listViewZones.SelectedItems[0];
				Comfort.Zone zone = (Comfort.Zone)lvi.Tag;

				// Already bypassed, so the DA4C form lifts the bypass; otherwise DA4B bypasses it.
				// Zone 12 gives "DA4B0C" to bypass.
				if (zone.Bypassed)
				{
					string message = String.Format("DA4C{0:X2}", zone.Number);

					panel.RequestUcm(message, false);
				}
				else
				{
					string message = String.Format("DA4B{0:X2}", zone.Number);

					panel.RequestUcm(message, false);
				}
				// UpdateSelectedZone must run after the flip so that the button label and status
				// text follow the new state.
				zone.Bypassed = !zone.Bypassed;
				UpdateSelectedZone(lvi);
			}
		}

		/// <summary>
		/// Sends the DA6C omit command and treats the omitted zone as bypassed locally. The row
		/// then offers Restore and forces the Omit cell back to text.
		/// </summary>
		void OmitZone(object sender, System.EventArgs e)
		{
			if (listViewZones.SelectedItems.Count > 0)
			{
				GlacialComponents.Controls.GLItem lvi = listViewZones.SelectedItems[0];
				Comfort.Zone zone = (Comfort.Zone)lvi.Tag;

				string message = String.Format("DA6C{0:X2}", zone.Number);

				panel.RequestUcm(message, false);
				zone.Bypassed = true;
				UpdateSelectedZone(lvi);
			}
		}

		/// <summary>
		/// The clicked row gets its buttons set from its zone's state; every other row has both
		/// button cells forced back to text.
		/// </summary>
		void listViewZones_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
		{
			for (int i = 0; i < listViewZones.Items.Count; i++)
			{
				GlacialComponents.Controls.GLItem gli = listViewZones.Items[i];

				if (i == e.ItemIndex)
				{
					UpdateSelectedZone(gli);
				}
				else
				{
					gli.SubItems[3].ForceText = true;
					gli.SubItems[4].ForceText = true;
				}
			}
		}

		/// <summary>
		/// Refreshes one zone row from its Tag. A bypassed zone gets a Restore label at column 3
		/// and a forced Omit cell; an unbypassed zone gets a Bypass label and both buttons live.
		/// Column 2 is rewritten with the status, plus ", Bypassed" when set.
		/// </summary>
		void UpdateSelectedZone(GlacialComponents.Controls.GLItem gli)
		{
			Comfort.Zone zone = (Comfort.Zone)gli.Tag;

			string zoneStatus = zone.Status;
			if (zone.Bypassed)
			{
				gli.SubItems[3].Control.Text = "Restore";
				gli.SubItems[3].ForceText = false;
				gli.SubItems[4].ForceText = true;
				zoneStatus += ", Bypassed";
			}
			else
			{
				gli.SubItems[3].Control.Text = "Bypass";
				gli.SubItems[3].ForceText = false;
				gli.SubItems[4].ForceText = false;
			}
			gli.SubItems[2].Text = zoneStatus;
		}

		/// <summary>
		/// Builds rows of number, name and status, with On, Off and Toggle buttons at columns 3, 4
		/// and 5.
		/// </summary>
		private void LoadOutputs()
		{
			listViewOutputs.Items.Clear();
			foreach (Comfort.Output output in configuration.Outputs)
			{
				// This return leaves the whole method at the first output numbered above 64, so no
				// output listed after it gets a row either.
				if (output.Number > 64)
				{
					// Don't show PLS outputs (not common)
					return;
				}

				GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

				lvi.SubItems.Add(output.Number.ToString());
				lvi.SubItems.Add(output.Name);
				lvi.SubItems.Add(output.Status);
				lvi.Tag = output;
				GlacialComponents.Controls.GLSubItem subItem;

				XCtrls.BitmapButton button = new XCtrls.BitmapButton();
				button.Text = "On";
				button.Click += new EventHandler(OutputOn);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				button = new XCtrls.BitmapButton();
				button.Text = "Off";
				button.Click += new EventHandler(OutputOff);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				button = new XCtrls.BitmapButton();
				button.Text = "Toggle";
				button.Click += new EventHandler(OutputToggle);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				listViewOutputs.Items.Add(lvi);
			}
			return;
		}

		/// <summary>
		/// The last two hex digits pick the action: 01 here, 00 in OutputOff and 02 in
		/// OutputToggle. Output 5 switched on sends "O!0501".
		/// </summary>
		void OutputOn(object sender, System.EventArgs e)
		{
			if (listViewOutputs.SelectedItems.Count > 0)
			{
				GlacialComponents.Controls.GLItem lvi = listViewOutputs.SelectedItems[0];
				Comfort.Output output = (Comfort.Output)lvi.Tag;

				string message = String.Format("O!{0:X2}01", output.Number);

				panel.RequestUcm(message, false);
			}
		}

		void OutputOff(object sender, System.EventArgs e)
		{
			if (listViewOutputs.SelectedItems.Count > 0)
			{
				GlacialComponents.Controls.GLItem lvi = listViewOutputs.SelectedItems[0];
				Comfort.Output output = (Comfort.Output)lvi.Tag;

				string message = String.Format("O!{0:X2}00", output.Number);

				panel.RequestUcm(message, false);
			}
		}

		void OutputToggle(object sender, System.EventArgs e)
		{
			if (listViewOutputs.SelectedItems.Count > 0)
			{
				GlacialComponents.Controls.GLItem lvi = listViewOutputs.SelectedItems[0];
				Comfort.Output output = (Comfort.Output)lvi.Tag;

				string message = String.Format("O!{0:X2}02", output.Number);

				panel.RequestUcm(message, false);
			}
		}

		/// <summary>
		/// Passes column 3, the On button cell, as the first button column for the clicked row.
		/// </summary>
		void listViewOutputs_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
		{
			ShowRowButtons(listViewOutputs, 3, e.ItemIndex);
		}

		/// <summary>
		/// Counters get text columns only (number, name and status), with the entry kept in Tag.
		/// </summary>
		private void LoadCounters()
		{
			listViewCounters.Items.Clear();
			foreach (Comfort.Counter counter in configuration.Counters)
			{
				GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

				lvi.SubItems.Add(counter.Number.ToString());
				lvi.SubItems.Add(counter.Name);
				lvi.SubItems.Add(counter.Status);
				lvi.Tag = counter;

				listViewCounters.Items.Add(lvi);
			}
		}

		/// <summary>
		/// Same row layout as LoadCounters, but with separate input and output status columns.
		/// </summary>
		private void LoadScsRio()
		{
			listViewScsRio.Items.Clear();
			foreach (Comfort.ScsRioResponse scsRioResponse in configuration.ScsRioResponses)
			{
				GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

				lvi.SubItems.Add(scsRioResponse.Number.ToString());
				lvi.SubItems.Add(scsRioResponse.Name);
				lvi.SubItems.Add(scsRioResponse.InputStatus);
				lvi.SubItems.Add(scsRioResponse.OutputStatus);
				lvi.Tag = scsRioResponse;

				listViewScsRio.Items.Add(lvi);
			}
		}

		private void LoadSensors()
		{
			listViewSensors.Items.Clear();
			foreach (Comfort.SensorResponse sensorResponse in configuration.SensorResponses)
			{
				GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

				lvi.SubItems.Add(sensorResponse.Number.ToString());
				lvi.SubItems.Add(sensorResponse.Name);
				lvi.SubItems.Add(sensorResponse.Status);
				lvi.Tag = sensorResponse;

				listViewSensors.Items.Add(lvi);
			}
		}

		/// <summary>
		/// Flags use the same text-only layout as counters and sensors.
		/// </summary>
		private void LoadFlags()
		{
			listViewFlags.Items.Clear();
			foreach (Comfort.Flag flag in configuration.Flags)
			{
				GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

				lvi.SubItems.Add(flag.Number.ToString());
				lvi.SubItems.Add(flag.Name);
				lvi.SubItems.Add(flag.Status);
				lvi.Tag = flag;

				listViewFlags.Items.Add(lvi);
			}
		}

		void tabControlIdentification_Deselected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			SaveLast();
		}

		/// <summary>
		/// Enables buttons by the signed-in user's number, where row index loggedinUserNo - 1 is
		/// the user's own row. Record (column 3) is live only on the own row. Edit (column 4) is
		/// live on the own row, or on any row when user 1 is signed in. Delete (column 5) is live
		/// only when user 1 is signed in and the row is not row 0. With user 1 signed in and row 3
		/// clicked, Edit and Delete are live and Record stays forced.
		/// </summary>
		void listViewUsers_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
		{
			int loggedinUserNo = panel.LoggedinUserNo;
			for (int i = 0; i < listViewUsers.Items.Count; i++)
			{
				GlacialComponents.Controls.GLItem gli = listViewUsers.Items[i];

				gli.SubItems[3].ForceText = (i != e.ItemIndex) || (i != loggedinUserNo - 1);
				gli.SubItems[4].ForceText = (i != e.ItemIndex) || ((i != loggedinUserNo - 1) && (loggedinUserNo != 1));
				gli.SubItems[5].ForceText = (i != e.ItemIndex) || (loggedinUserNo != 1) || (i == 0);
			}
		}

		/// <summary>
		/// Builds rows of number, name and the sign-in code masked as one ● per character, then
		/// Record User Name, Edit and Delete buttons at columns 3, 4 and 5.
		/// </summary>
		private void LoadUsers()
		{
			listViewUsers.Items.Clear();
			foreach (Comfort.Authorisation authorisation in configuration.Authorisations)
			{
				// As in LoadOutputs, this return stops the whole load at the first authorisation
				// numbered above 16.
				if (authorisation.Number > 16)
				{
					// Don't show PLS responses (not common)
					return;
				}

				GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

				lvi.SubItems.Add(authorisation.Number.ToString());
				lvi.SubItems.Add(authorisation.Name);
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// Only the code length is shown: a four-character code becomes "●●●●".
				sb.Append('●', authorisation.PlainSignInCode.Length);
				lvi.SubItems.Add(sb.ToString());
				lvi.Tag = authorisation;

				GlacialComponents.Controls.GLSubItem subItem;

				XCtrls.BitmapButton button = new XCtrls.BitmapButton();
				button.Text = "Record User Name";
				button.Click += new EventHandler(RecordUserName);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				button = new XCtrls.BitmapButton();
				button.Text = "Edit";
				button.Click += new EventHandler(EditUser);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				button = new XCtrls.BitmapButton();
				button.Text = "Delete";
				button.Click += new EventHandler(DeleteUser);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				listViewUsers.Items.Add(lvi);
			}
			return;
		}

		/// <summary>
		/// Edits a clone of the row's authorisation so the stored entry changes only on OK; the
		/// editor is given the signed-in user's number.
		/// </summary>
		void EditUser(object sender, System.EventArgs e)
		{
			if (listViewUsers.SelectedItems.Count < 1)
			{
				return;
			}

			GlacialComponents.Controls.GLItem lvi = listViewUsers.SelectedItems[0];

			FormPropertyEditor form = new FormPropertyEditor(panel.LoggedinUserNo);
			Comfort.Authorisation authorisation = (Comfort.Authorisation)(Comfort.Util.Clone(lvi.Tag));
			// Parent is set on the clone so it points at the live configuration.
			authorisation.Parent = configuration;
			form.PropertyGrid1.SelectedObject = authorisation;
			form.Text = "User " + authorisation.Number;

			DialogResult dr = form.ShowDialog();
			if (dr == DialogResult.OK)
			{
				// The edited copy replaces the array slot at Number - BaseNumber; with a
				// BaseNumber of 1, user 5 lands at index 4. The row's text and Tag are then
				// rewritten to match.
				configuration.Authorisations[authorisation.Number - authorisation.BaseNumber] = authorisation;
				lvi.SubItems[0].Text = authorisation.Number.ToString();
				lvi.SubItems[1].Text = authorisation.Name;
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('●', authorisation.PlainSignInCode.Length);
				lvi.SubItems[2].Text = sb.ToString();
				lvi.Tag = authorisation;
			}
			// elapsedTime is reset whether the dialog was accepted or cancelled.
			elapsedTime = 0;
		}

		/// <summary>
		/// Sends KD33 to start recording, blocks on a modal message box until the user clicks OK,
		/// then enters "/" on the keypad; every recording button below ends with the same three
		/// steps. The selected row is only checked for existence, not read.
		/// </summary>
		void RecordUserName(object sender, System.EventArgs e)
		{
			if (listViewUsers.SelectedItems.Count > 0)
			{
				panel.RequestUcm("KD33", false);
				MessageBox.Show("Click OK when finished recording");
				KeypadEnter("/");
			}
		}

		/// <summary>
		/// Clears the sign-in code on the stored authorisation itself, not a clone, stores it back
		/// in its slot and blanks the masked column; the row and its name remain.
		/// </summary>
		void DeleteUser(object sender, System.EventArgs e)
		{
			if (listViewUsers.SelectedItems.Count > 0)
			{
				Comfort.Authorisation authorisation = (Comfort.Authorisation)listViewUsers.SelectedItems[0].Tag;

				authorisation.PlainSignInCode = "";
				configuration.Authorisations[authorisation.Number - authorisation.BaseNumber] = authorisation;

				GlacialComponents.Controls.GLItem lvi = listViewUsers.SelectedItems[0];
				lvi.SubItems[2].Text = "";
			}
		}

		/// <summary>
		/// Column 4 is the Edit button cell added by LoadPhoneNumbers.
		/// </summary>
		void listViewPhoneNumbers_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
		{
			for (int i = 0; i < listViewPhoneNumbers.Items.Count; i++)
			{
				GlacialComponents.Controls.GLItem gli = listViewPhoneNumbers.Items[i];

				gli.SubItems[4].ForceText = i != e.ItemIndex;
			}
		}

		/// <summary>
		/// Rows hold number, name, type and dial number at columns 0 to 3, the columns
		/// EditPhoneNumber rewrites on OK.
		/// </summary>
		private void LoadPhoneNumbers()
		{
			listViewPhoneNumbers.Items.Clear();
			foreach (Comfort.PhoneNumber phoneNumber in configuration.PhoneNumbers)
			{
				GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

				lvi.SubItems.Add(phoneNumber.Number.ToString());
				lvi.SubItems.Add(phoneNumber.Name);
				lvi.SubItems.Add(phoneNumber.Type.ToString());
				lvi.SubItems.Add(phoneNumber.DialNumber);
				lvi.Tag = phoneNumber;

				GlacialComponents.Controls.GLSubItem subItem;

				XCtrls.BitmapButton button = new XCtrls.BitmapButton();
				button.Text = "Edit";
				button.Click += new EventHandler(EditPhoneNumber);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				listViewPhoneNumbers.Items.Add(lvi);
			}
		}

		void EditPhoneNumber(object sender, System.EventArgs e)
		{
			if (listViewPhoneNumbers.SelectedItems.Count < 1)
			{
				return;
			}

			GlacialComponents.Controls.GLItem lvi = listViewPhoneNumbers.SelectedItems[0];

			FormPropertyEditor form = new FormPropertyEditor();
			Comfort.PhoneNumber phoneNumber = (Comfort.PhoneNumber)(Comfort.Util.Clone(lvi.Tag));
			phoneNumber.Parent = configuration;
			// Attaches PhoneNumber_DisplayedValuesNeeded to this editor's grid so the phone-type
			// choices are filtered.
			form.PropertyGrid1.DisplayedValuesNeeded += PhoneNumber_DisplayedValuesNeeded;
			form.PropertyGrid1.SelectedObject = phoneNumber;
			form.Text = "Phone Number " + phoneNumber.Number;

			DialogResult dr = form.ShowDialog();
			if (dr == DialogResult.OK)
			{
				// Same write-back as EditUser: slot Number - BaseNumber in
				// configuration.PhoneNumbers, then the four text columns and the Tag.
				configuration.PhoneNumbers[phoneNumber.Number - phoneNumber.BaseNumber] = phoneNumber;
				lvi.SubItems[0].Text = phoneNumber.Number.ToString();
				lvi.SubItems[1].Text = phoneNumber.Name;
				lvi.SubItems[2].Text = phoneNumber.Type.ToString();
				lvi.SubItems[3].Text = phoneNumber.DialNumber;
				lvi.Tag = phoneNumber;
			}
			elapsedTime = 0;
		}

		/// <summary>
		/// Supplies a choice list only for the DisplayPhoneType property: all PhoneType names,
		/// minus Intercom unless some UCM in the configuration is an IntercomAudioCoupler.
		/// </summary>
		void PhoneNumber_DisplayedValuesNeeded(object sender, DisplayedValuesNeededEventArgs e)
		{
			if (e.PropertyEnum.Property.Name == "DisplayPhoneType")
			{
				List<object> displayedValues = new List<object>(Enum.GetNames(typeof(Comfort.PhoneNumber.PhoneType)));
				// Remove Intercom option if necessary
				bool intercomIsPresent = false;
				foreach (Comfort.UCM ucm in configuration.UCMs)
				{
					if (ucm.Type == Comfort.UCM.UcmType.IntercomAudioCoupler)
					{
						intercomIsPresent = true;
						// One coupler is enough, so the search stops at the first match.
						break;
					}
				}
				if (!intercomIsPresent)
				{
					displayedValues.Remove(Comfort.PhoneNumber.PhoneType.Intercom.ToString());
				}
				e.DisplayedValues = displayedValues.ToArray();
			}
		}

		private void buttonDialTest_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("DA581B", false);
		}

		/// <summary>
		/// Lists reminder names and selects the first; buttonReminderMessage_Click later looks the
		/// reminder up by this combo's text.
		/// </summary>
		void LoadMessages()
		{
			comboBoxReminder.Items.Clear();
			foreach (Comfort.Reminder reminder in configuration.Reminders)
			{
				comboBoxReminder.Items.Add(reminder.Name);
			}
			comboBoxReminder.SelectedIndex = 0;
		}

		/// <summary>
		/// Play and erase buttons send a single fixed KD code with no confirmation step.
		/// </summary>
		void buttonPlayUserName_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD35", false);
		}

		void buttonRecordUserName_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD33", false);
			MessageBox.Show("Click OK when finished recording");
			KeypadEnter("/");
		}

		void buttonEraseUserName_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD34", false);
		}

		void buttonPlayGreetingMessage_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD32", false);
		}

		void buttonRecordGreetingMessage_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD30", false);
			MessageBox.Show("Click OK when finished recording");
			KeypadEnter("/");
		}
		void buttonEraseGreetingMessage_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD31", false);
		}

		/// <summary>
		/// The alarm message buttons check the last authorisation in the array; CheckAuthorisation
		/// blocks the command when it is null or has no sign-in code.
		/// </summary>
		void buttonPlayAlarmMessage_Click(object sender, System.EventArgs e)
		{
			Comfort.Authorisation authorisation = configuration.Authorisations[configuration.Authorisations.Length - 1];
			if (CheckAuthorisation(authorisation))
			{
				panel.RequestUcm("KD38", false);
			}
		}

		void buttonRecordAlarmMessage_Click(object sender, System.EventArgs e)
		{
			Comfort.Authorisation authorisation = configuration.Authorisations[configuration.Authorisations.Length - 1];
			if (CheckAuthorisation(authorisation))
			{
				panel.RequestUcm("KD36", false);
				MessageBox.Show("Click OK when finished recording");
				KeypadEnter("/");
			}
		}

		void buttonEraseAlarmMessage_Click(object sender, System.EventArgs e)
		{
			Comfort.Authorisation authorisation = configuration.Authorisations[configuration.Authorisations.Length - 1];
			if (CheckAuthorisation(authorisation))
			{
				panel.RequestUcm("KD37", false);
			}
		}

		void buttonReminderMessage_Click(object sender, System.EventArgs e)
		{
			// Looks the reminder up by the combo's text; nothing is sent if no reminder has that
			// name.
			Comfort.Reminder reminder = (Comfort.Reminder)Comfort.ConfigListItem.GetListItem(configuration.Reminders, comboBoxReminder.Text);
			if (reminder != null)
			{
				// Reminder n maps to key code 63 + n in hex: reminder 1 sends "KD40" and reminder
				// 3 sends "KD42".
				int number = 64 + reminder.Number - 1;
				panel.RequestUcm(String.Format("KD{0:X2}", number), false);
			}
		}

		/// <summary>
		/// Only the first reminder button runs the record-and-confirm sequence; buttons 2, 3 and #
		/// each send one key code.
		/// </summary>
		void buttonReminder1_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD01", false);
			MessageBox.Show("Click OK when finished recording");
			KeypadEnter("/");
		}

		void buttonReminder2_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD02", false);
		}

		void buttonReminder3_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD03", false);
		}

		void buttonReminderHash_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD0C", false);
		}

		void buttonPlayNewMessages_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD60", false);
		}

		void buttonPlaySavedMessages_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD61", false);
		}

		void buttonEraseSavedMessages_Click(object sender, System.EventArgs e)
		{
			panel.RequestUcm("KD62", false);
		}

		/// <summary>
		/// Returns true only for a non-null authorisation with a non-empty sign-in code; an empty
		/// code also shows a message box.
		/// </summary>
		private bool CheckAuthorisation(Comfort.Authorisation authorisation)
		{
			if (authorisation == null)
			{
				return false;
			}

			if (authorisation.PlainSignInCode.Length == 0)
			{
				MessageBox.Show("No sign-in code defined for this user");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Fills comboBoxIntercom with door stations first, then keypads, as objects rather than
		/// names so that the Talk handler can test their type. Talk is enabled only when there is
		/// at least one entry.
		/// </summary>
		void LoadIntercom()
		{
			comboBoxIntercom.Items.Clear();
			foreach (Comfort.DoorStation doorStation in configuration.DoorStations)
			{
				comboBoxIntercom.Items.Add(doorStation);
			}
			foreach (Comfort.Keypad keypad in configuration.Keypads)
			{
				comboBoxIntercom.Items.Add(keypad);
			}
			if (comboBoxIntercom.Items.Count > 0)
			{
				comboBoxIntercom.SelectedIndex = 0;
			}
			buttonTalk.Enabled = (comboBoxIntercom.Items.Count > 0);
		}

		/// <summary>
		/// Anything that is not a Keypad, including no selection, gets the door-station label.
		/// </summary>
		void comboBoxIntercom_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxIntercom.SelectedItem is Comfort.Keypad)
			{
				buttonTalk.Text = Comfort.SR.GetString("TalkToKeypad");
			}
			else
			{
				buttonTalk.Text = Comfort.SR.GetString("TalkToDoorStation");
			}
		}

		/// <summary>
		/// The button's own localized text holds the state: if it does not read StopTalking a call
		/// is started, otherwise the call is ended.
		/// </summary>
		void buttonTalk_Click(object sender, EventArgs e)
		{
			if (buttonTalk.Text != Comfort.SR.GetString("StopTalking"))
			{
				// The combo is locked during a call and unlocked again by the stop branch.
				comboBoxIntercom.Enabled = false;
				buttonTalk.Text = Comfort.SR.GetString("StopTalking");
				// A pending doorbell takes priority over the selected station and is answered with
				// KD00 alone.
				if (doorbellPressed)
				{
					// Answer a doorbell
					panel.RequestUcm("KD00", null, 0);
				}
				else if (comboBoxIntercom.SelectedItem is Comfort.DoorStation)
				{
					// KD3C followed by the station number typed on the keypad calls a door
					// station; the keypad branch below uses KD28 the same way.
					panel.RequestUcm("KD3C", null, 0);

					int stationNo = ((Comfort.DoorStation)comboBoxIntercom.SelectedItem).Number;
					KeypadEnter(stationNo.ToString());
				}
				else
				{
					panel.RequestUcm("KD28", null, 0);

					int stationNo = ((Comfort.Keypad)comboBoxIntercom.SelectedItem).Number;
					KeypadEnter(stationNo.ToString());
				}
			}
			else
			{
				comboBoxIntercom.Enabled = true;
				// Calling the selection handler restores the Talk label for the selected item
				// before KD2A ends the call.
				comboBoxIntercom_SelectedIndexChanged(sender, e);
				panel.RequestUcm("KD2A", null, 0);
			}
		}


		void tabControlSchedule_Deselected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			SaveLast();
		}

		void listViewHolidays_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
		{
			for (int i = 0; i < listViewHolidays.Items.Count; i++)
			{
				GlacialComponents.Controls.GLItem gli = listViewHolidays.Items[i];

				gli.SubItems[3].ForceText = i != e.ItemIndex;
			}
		}

		/// <summary>
		/// Rows hold name, month and day, with Edit at column 3; a holiday whose month is None
		/// shows an empty day.
		/// </summary>
		private void LoadHolidays()
		{
			listViewHolidays.Items.Clear();
			foreach (Comfort.Holiday holiday in configuration.Holidays)
			{
				GlacialComponents.Controls.GLItem lvi = new GlacialComponents.Controls.GLItem();

				lvi.SubItems.Add(holiday.Name);
				lvi.SubItems.Add(holiday.MonthDisplay.ToString());
				if (holiday.MonthDisplay == Comfort.Util.Month.None)
				{
					lvi.SubItems.Add("");
				}
				else
				{
					lvi.SubItems.Add(holiday.Day.ToString());
				}
				lvi.Tag = holiday;
				GlacialComponents.Controls.GLSubItem subItem;

				XCtrls.BitmapButton button = new XCtrls.BitmapButton();
				button.Text = "Edit";
				button.Click += new EventHandler(EditHoliday);
				subItem = new GlacialComponents.Controls.GLSubItem();
				subItem.Control = button;
				subItem.ForceText = true;
				lvi.SubItems.Add(subItem);

				listViewHolidays.Items.Add(lvi);
			}
		}

		void EditHoliday(object sender, System.EventArgs e)
		{
			if (listViewHolidays.SelectedItems.Count < 1)
			{
				return;
			}

			GlacialComponents.Controls.GLItem lvi = listViewHolidays.SelectedItems[0];

			FormPropertyEditor form = new FormPropertyEditor();
			Comfort.Holiday holiday = (Comfort.Holiday)(Comfort.Util.Clone(lvi.Tag));
			holiday.Parent = configuration;
			form.PropertyGrid1.SelectedObject = holiday;
			form.Text = "Holiday " + holiday.Name;

			DialogResult dr = form.ShowDialog();
			if (dr == DialogResult.OK)
			{
				// Written back at Number - BaseNumber like users and phone numbers, and the day
				// column is blanked again when the month is None.
				configuration.Holidays[holiday.Number - holiday.BaseNumber] = holiday;
				lvi.SubItems[0].Text = holiday.Name;
				lvi.SubItems[1].Text = holiday.MonthDisplay.ToString();
				if (holiday.MonthDisplay == Comfort.Util.Month.None)
				{
					lvi.SubItems[2].Text = "";
				}
				else
				{
					lvi.SubItems[2].Text = holiday.Day.ToString();
				}
				lvi.Tag = holiday;
			}
			elapsedTime = 0;
		}

		/// <summary>
		/// Column 5 is the button cell of the time program rows.
		/// </summary>
		void listViewTimePrograms_SelectedIndexChanged(object source, GlacialComponents.Controls.ClickEventArgs e)
		{
			for (int i = 0; i < listViewTimePrograms.Items.Count; i++)
			{
				GlacialComponents.Controls.GLItem gli = listViewTimePrograms.Items[i];

				gli.SubItems[5].ForceText = i != e.ItemIndex;
			}
		}
	}
}
