/*
 * A modal dialog that lets the user choose the path a configuration will be written to. The
 * constructor pre-fills the path box. Browse can replace the path through a save dialog, and the
 * user can also edit it directly. Write or Cancel closes the form with OK or Cancel, and the
 * caller then reads Filename. The form itself writes no file.
 */
using System;

using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WizComfort
{
    public partial class FormWriteConfiguration : Form
    {

        // ==============================================================================

        public string Filename
        {
            // Reads the text box at the time of the call, so it returns the latest typed or
            // browsed path, including after the dialog has closed.
            get { return textBoxFilename.Text; }
        }

        // ==============================================================================
        // Constructor. Standard InitializeComponent() declarations.

        public FormWriteConfiguration(string filename)
        {
            InitializeComponent();
            textBoxFilename.Text = filename;
        }

        // ==============================================================================

        void buttonWrite_Click(object sender, System.EventArgs e)
        {
            // The caller tells Write from Cancel only through this DialogResult, so the OK value
            // must be set before closing.
            DialogResult = DialogResult.OK;
            Close();
        }

        void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void buttonBrowse_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // The guard stops Path.GetDirectoryName from being called on an empty path; with no
            // path, the save dialog falls back to its default folder.
            if (!string.IsNullOrEmpty(textBoxFilename.Text))
                dlg.InitialDirectory = Path.GetDirectoryName(textBoxFilename.Text);
            dlg.FileName = textBoxFilename.Text;
            dlg.Filter = "Comfort Configuration Files (*.cclx)|*.cclx||";
            dlg.DefaultExt = "cclx";
            //RestoreDirectory ensures that the current working directory is restored to its original value after 
            //a user has browsed files and folders using the OpenFileDialog or SaveFileDialog
            dlg.RestoreDirectory = true;
            // If the save dialog is cancelled, the text box keeps its previous path.
            if (dlg.ShowDialog() == DialogResult.OK)
                textBoxFilename.Text = dlg.FileName;
        }


        // ==============================================================================

    }
}
