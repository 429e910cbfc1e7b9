/*
 * Shows a ComfortPropertyGrid that fills the form above a bottom strip holding OK and Cancel. The
 * caller fills the grid through PropertyGrid1 and checks the DialogResult. The constructor that
 * takes a user number first chains to the parameterless one, then hooks PropertyCreated so each
 * property can be locked as it is created.
 */
using System.Drawing;
using System.Windows.Forms;
using Comfort;

namespace WizComfort
{
    /// <summary>
    /// Edits one configuration item in a property grid; OK keeps the changes.
    /// </summary>
    public class FormPropertyEditor : Form
    {
        private ComfortPropertyGrid propertyGrid1 = new ComfortPropertyGrid();
        private int userNumber;

        /// <summary>
        /// A user other than user 1 changes only the name and the sign-in code; the permissions
        /// are shown read-only.
        /// </summary>
        public FormPropertyEditor(int userNumber) : this()
        {
            this.userNumber = userNumber;
            propertyGrid1.PropertyCreated += propertyGrid1_PropertyCreated;
        }

        public FormPropertyEditor()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 50, FlowDirection = FlowDirection.RightToLeft };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(100, 40) };
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(100, 40) };
            // With RightToLeft flow, Cancel is added first and sits at the right edge, with OK to
            // its left.
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK });
            propertyGrid1.Dock = DockStyle.Fill;
            Controls.Add(propertyGrid1);
            Controls.Add(buttons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(600, 450);
            StartPosition = FormStartPosition.CenterParent;
        }

        public ComfortPropertyGrid PropertyGrid1
        {
            get { return propertyGrid1; }
        }

        void propertyGrid1_PropertyCreated(object sender, VisualHint.SmartPropertyGrid.PropertyCreatedEventArgs e)
        {
            string name = e.PropertyEnum.Property.Name;
            // For example, user 2 with a property named Permissions: 2 is not 1 and the name
            // matches neither allowed name, so its value becomes read-only. User 1 never enters
            // this branch.
            if (userNumber != 1 && name != "Name" && name != "PlainSignInCode")
            {
                e.PropertyEnum.Property.Value.ReadOnly = true;
            }
        }
    }
}
