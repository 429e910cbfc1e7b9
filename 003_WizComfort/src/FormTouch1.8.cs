using System;
using System.Windows.Forms;

namespace WizComfort
{
    // Handlers of the panel jobs (event log, update of the panel) and of the settings grid; they
    // get their work with those jobs. Saving the settings applies them at once.
    public partial class FormTouch1 : Form
    {
        void buttonWriteToComfort_Click(object sender, EventArgs e)
        {
        }

        void buttonReadEventLog_Click(object sender, EventArgs e)
        {
        }

        void buttonCancelReadEventLog_Click(object sender, EventArgs e)
        {
            cancelReadingEventLog = true;
        }

        void buttonOpenEventLogFile_Click(object sender, EventArgs e)
        {
        }

        void buttonSaveEventLog_Click(object sender, EventArgs e)
        {
        }

        void bitmapButtonEditSettings_Click(object sender, EventArgs e)
        {
            settings.Save();
            UpdateFromSettings();
        }

        void comfortPropertyGridSettings_PropertyCreated(object sender, VisualHint.SmartPropertyGrid.PropertyCreatedEventArgs e)
        {
        }

        void comfortPropertyGridSettings_SelectedObjectChanged(object sender, VisualHint.SmartPropertyGrid.SelectedObjectChangedEventArgs e)
        {
        }
    }
}
