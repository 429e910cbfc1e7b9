/*
 * Edits the settings and applies them, fills the schedule lists, and handles the tools and update
 * pages. EditSettings edits the live settings object in a dialog and then saves it or reloads it.
 * UpdateFromSettings follows an accepted edit. It reopens the configuration file when the setting
 * names a different one, retrying through the dialog. It then replaces the panel connection,
 * logging out the old one. The schedule lists build each row with ScheduleItem: text columns
 * first, then empty button columns. ShowRowButtons works on those button columns.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Comfort;
using GlacialComponents.Controls;

namespace WizComfort
{
    public partial class FormTouch1 : Form
    {
        /// <summary>
        /// The configuration file last opened or tried, so that a changed setting opens the new one.
        /// </summary>
        private string configurationFile;

        //
        // Settings.
        //
        private void LoadSettings()
        {
            // The grid and the dialog share this one settings object.
            comfortPropertyGridSettings.SelectedObject = settings;
        }

        /// <summary>
        /// Shows the settings page and edits the settings in a dialog: OK saves them, Cancel
        /// restores the saved ones. Returns true on OK.
        /// </summary>
        private bool EditSettings()
        {
            tabControlMain.SelectedTab = tabPageTools;
            tabControlTools.SelectedTab = tabPageSettings;
            FormPropertyEditor form = new FormPropertyEditor();
            // The dialog edits the live settings, so Cancel must call Reload to undo whatever was
            // changed in it.
            form.PropertyGrid1.SelectedObject = settings;
            form.Text = "Settings";
            bool ok = form.ShowDialog() == DialogResult.OK;
            if (ok)
            {
                settings.Save();
            }
            else
            {
                settings.Reload();
            }
            // Reattaches the object so the grid shows the saved or reloaded values.
            LoadSettings();
            return ok;
        }

        /// <summary>
        /// A new configuration file is opened, and edited again while it fails and the settings
        /// dialog is accepted; a new panel connection takes the place of the old one, which is
        /// logged out; the timeout counts again from now.
        /// </summary>
        private void UpdateFromSettings()
        {
            // Short-circuit order matters: nothing loads while the file setting equals
            // configurationFile. A failed load reopens the dialog, and Cancel (EditSettings false)
            // ends the loop. Example: a path to a missing file fails, the dialog reopens, and OK
            // with another path tries again.
            while (settings.CclxFile != configurationFile && !LoadConfiguration() && EditSettings())
            {
            }
            if (panel != null)
            {
                ComfortPanel previous = panel;
                // CreatePanel may replace the panel field, so comparing references tells whether a
                // new connection exists.
                CreatePanel(true);
                if (panel != previous)
                {
                    // Logout works on the panel field, so the old connection is put back for the
                    // logout and the new one restored after.
                    ComfortPanel created = panel;
                    panel = previous;
                    Logout();
                    panel = created;
                }
            }
            elapsedTime = 0;
            AdjustUI();
        }

        //
        // Schedule lists.
        //
        private GLItem ScheduleItem(object tag, int buttonColumns, params string[] texts)
        {
            // The tag keeps the model object behind the row. Button columns are empty sub-items
            // added after the texts, so they start at index texts.Length.
            GLItem gli = new GLItem();
            foreach (string text in texts)
            {
                gli.SubItems.Add(text);
            }
            for (int i = 0; i < buttonColumns; i++)
            {
                gli.SubItems.Add(new GLSubItem());
            }
            gli.Tag = tag;
            return gli;
        }

        private void LoadTimePrograms()
        {
            listViewTimePrograms.Items.Clear();
            foreach (TimeProgram timeProgram in configuration.TimePrograms)
            {
                // Five texts and one button column, which is at index 5.
                listViewTimePrograms.Items.Add(ScheduleItem(timeProgram, 1, timeProgram.Name, timeProgram.ResponseName, timeProgram.Time, FormatDays(timeProgram.TimeProgramDaysDisplay), timeProgram.Enabled.ToString()));
            }
        }

        private void LoadReminders()
        {
            listViewReminders.Items.Clear();
            foreach (Reminder reminder in configuration.Reminders)
            {
                // Five texts and four button columns at indexes 5 to 8, matching the firstButton
                // of 5 used for this list.
                listViewReminders.Items.Add(ScheduleItem(reminder, 4, reminder.Name, reminder.Mailbox.ToString(), reminder.Time, FormatDays(reminder.ReminderDays), reminder.Enabled.ToString()));
            }
        }

        private void LoadVacationPrograms()
        {
            listViewVacationPrograms.Items.Clear();
            foreach (VacationProgram vacationProgram in configuration.VacationPrograms)
            {
                // Five texts, then one button column at index 5.
                listViewVacationPrograms.Items.Add(ScheduleItem(vacationProgram, 1, vacationProgram.Name, vacationProgram.Hours.ToString(), vacationProgram.Duration.ToString(), vacationProgram.OnResponseName, vacationProgram.OffResponseName));
            }
        }

        private void LoadSunriseSunset()
        {
            listViewSunriseSunsets.Items.Clear();
            foreach (SunriseSunset sunriseSunset in configuration.SunriseSunsets)
            {
                // Three texts, then the button column at index 3, the firstButton used for this
                // list.
                listViewSunriseSunsets.Items.Add(ScheduleItem(sunriseSunset, 1, sunriseSunset.Number.ToString(), sunriseSunset.SunriseTime, sunriseSunset.SunsetTime));
            }
        }

        /// <summary>
        /// Sets ForceText on every button sub-item from firstButton on, true for every row except
        /// the selected one, where it is cleared. Example: selecting row 2 clears it on row 2 only.
        /// An index that matches no row sets it on every row.
        /// </summary>
        private void ShowRowButtons(GlacialList list, int firstButton, int selected)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                for (int j = firstButton; j < list.Items[i].SubItems.Count; j++)
                {
                    list.Items[i].SubItems[j].ForceText = i != selected;
                }
            }
        }

        void listViewReminders_SelectedIndexChanged(object source, ClickEventArgs e)
        {
            ShowRowButtons(listViewReminders, 5, e.ItemIndex);
        }

        void listViewVacationPrograms_SelectedIndexChanged(object source, ClickEventArgs e)
        {
            ShowRowButtons(listViewVacationPrograms, 5, e.ItemIndex);
        }

        void listViewSunriseSunsets_SelectedIndexChanged(object source, ClickEventArgs e)
        {
            ShowRowButtons(listViewSunriseSunsets, 3, e.ItemIndex);
        }

        //
        // Tools page.
        //
        void tabControlTools_Deselected(object sender, TabControlEventArgs e)
        {
            // Leaving any tab of the tools control calls SaveLast.
            SaveLast();
        }

        void buttonCopyMonitor_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            foreach (GLItem item in listViewMonitor.Items)
            {
                // Each row gives its first two columns joined by a space on its own line.
                sb.AppendLine(item.SubItems[0].Text + " " + item.SubItems[1].Text);
            }
            // Clipboard.SetText rejects an empty string, so an empty list copies nothing.
            if (sb.Length > 0)
            {
                Clipboard.SetText(sb.ToString());
            }
        }

        void buttonClearMonitor_Click(object sender, EventArgs e)
        {
            listViewMonitor.Items.Clear();
            listViewMonitor.Invalidate();
        }

        //
        // Update page.
        //
        void buttonWriteToFile_Click(object sender, EventArgs e)
        {
            FormWriteConfiguration form = new FormWriteConfiguration(settings.CclxFile);
            // With no configuration loaded the dialog is never shown, because of short-circuit
            // evaluation.
            if (configuration != null && form.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // A serialization failure is reported in a message box instead of propagating.
                    Util.XmlSerialize(configuration, form.Filename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Write Configuration to File");
                }
            }
            elapsedTime = 0;
        }
    }
}
