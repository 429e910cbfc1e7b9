/*
 * Implements the panel jobs behind the buttons: writing the configuration to the panel, starting
 * and cancelling an event log read, loading and saving the event log as text, and editing the
 * settings. A write recompiles every response from its source and encodes the configuration. It
 * then downloads either the whole I/O map or only the ranges of item types changed since the last
 * successful write. That write is remembered in writtenConfiguration. Most handlers end by setting
 * elapsedTime to 0, restarting the same count that GlobalMessageFilter resets on key presses and
 * clicks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Comfort;
using GlacialComponents.Controls;

namespace WizComfort
{
    // Handlers of the panel jobs (event log, update of the panel) and of the settings grid.
    public partial class FormTouch1 : Form
    {
        /// <summary>
        /// The open and save dialogs share this filter, so both offer only .txt files.
        /// </summary>
        const string eventLogFilter = "Event Log Files (*.txt)|*.txt";

        /// <summary>
        /// The configuration as last written to the panel; null until then, when the whole
        /// configuration is written.
        /// </summary>
        Configuration writtenConfiguration;

        void buttonWriteToComfort_Click(object sender, EventArgs e)
        {
            List<string> errors = new List<string>();
            foreach (Response response in configuration.Responses)
            {
                // Rebuilding Actions from ActionSource first means Encode works from the current
                // source text of each response.
                response.Actions = Response.Compile(response.ActionSource, configuration, errors);
            }
            configuration.Encode();

            // With no earlier write, the null argument asks for the whole range; after one, only
            // the item types that differ from the remembered configuration produce ranges.
            ioRangeList = configuration.GetIoMapRange(writtenConfiguration == null ? null : configuration.GetChangedItems(writtenConfiguration));
            IoMapRange.Consolidate(ioRangeList);
            progressWorker = new ProgressWorker();
            if (progressWorker.Run(DownloadWork))
            {
                // The snapshot is replaced only after a successful run, and it is what the next
                // write compares against.
                writtenConfiguration = (Configuration)Util.Clone(configuration);
                writtenConfiguration.SetParent();
            }
            else
            {
                // After a failed write writtenConfiguration stays as it was, so the next write
                // still includes these changes.
                panel.AbortRequest();
            }
            elapsedTime = 0;
        }

        /// <summary>
        /// Resets the list, the progress display and the read counters, disables the buttons that
        /// would clash with a read in progress, and sends the first event log request.
        /// </summary>
        void buttonReadEventLog_Click(object sender, EventArgs e)
        {
            Comfort.EventLog.LoadConfig();
            listViewEventLog.Items.Clear();
            readingEventLog = true;
            eventLogEntries = 0;
            // The entry number after "EV" has two hex digits and FF ends the log.
            eventLogTotal = 255;

            progressBar1.Value = 0;
            labelProgress.Text = "0%";
            progressBar1.Visible = true;
            labelProgress.Visible = true;
            labelReadingEventLog.Visible = true;

            buttonReadEventLog.Enabled = false;
            buttonOpenEventLogFile.Enabled = false;
            buttonSaveEventLog.Enabled = false;
            buttonCancelReadEventLog.Visible = true;

            panel.RequestUcm("E?", false);
        }

        void buttonCancelReadEventLog_Click(object sender, EventArgs e)
        {
            // This only sets the flag; nothing here stops a request already sent.
            cancelReadingEventLog = true;
        }

        void buttonOpenEventLogFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = eventLogFilter;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                listViewEventLog.Items.Clear();
                // Each line of the file becomes one row, and the rows read from the panel are
                // replaced.
                foreach (string line in File.ReadAllLines(dlg.FileName))
                {
                    listViewEventLog.Items.Add(line);
                }
                listViewEventLog.Invalidate();
            }
            elapsedTime = 0;
        }

        void buttonSaveEventLog_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = eventLogFilter;
            dlg.DefaultExt = "txt";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                List<string> lines = new List<string>();
                foreach (GLItem item in listViewEventLog.Items)
                {
                    // Only the first sub-item of each row is written, one line per row, the form
                    // the open handler reads back.
                    lines.Add(item.SubItems[0].Text);
                }
                File.WriteAllLines(dlg.FileName, lines);
            }
            elapsedTime = 0;
        }

        void bitmapButtonEditSettings_Click(object sender, EventArgs e)
        {
            // The configuration and connection are refreshed only when the dialog was accepted.
            if (EditSettings())
            {
                UpdateFromSettings();
            }
        }

        // The page shows the settings; Edit Settings changes them.
        void comfortPropertyGridSettings_PropertyCreated(object sender, VisualHint.SmartPropertyGrid.PropertyCreatedEventArgs e)
        {
            // Every property is made read-only as the grid creates it, so the grid cannot change a
            // setting.
            e.PropertyEnum.Property.Value.ReadOnly = true;
        }

        void comfortPropertyGridSettings_SelectedObjectChanged(object sender, VisualHint.SmartPropertyGrid.SelectedObjectChangedEventArgs e)
        {
        }
    }
}
