/*
 * Shows a small fixed dialog with a masked PIN box, a NumericKeypad and OK and Cancel buttons.
 * After ShowDialog returns OK, the caller reads the entry through GetPin. Enter and Escape act as
 * OK and Cancel through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WizComfort
{
    /// <summary>
    /// Asks for the PIN on the touch screen.
    /// </summary>
    public class FormLogin : Form
    {
        private TextBox textBoxPin = new TextBox();
        private NumericKeypad numericKeypad = new NumericKeypad();

        public FormLogin()
        {
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(10, 300), Size = new Size(100, 40) };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(120, 300), Size = new Size(100, 40) };
            textBoxPin.UseSystemPasswordChar = true;
            textBoxPin.Location = new Point(10, 10);
            textBoxPin.Width = 210;
            numericKeypad.Location = new Point(10, 45);
            // Every key inside the keypad's first child control sends focus back to the PIN box
            // when it gets focus, so typing keeps going to the text box.
            foreach (Control key in numericKeypad.Controls[0].Controls)
            {
                key.GotFocus += delegate { textBoxPin.Focus(); };
            }
            Controls.AddRange(new Control[] { textBoxPin, numericKeypad, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            // The wider of the keypad and the text box, plus 20, which gives a 10-pixel margin on
            // each side to match the X offset of 10.
            ClientSize = new Size(Math.Max(numericKeypad.Width, textBoxPin.Width) + 20, 350);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Login";
        }

        public string GetPin()
        {
            return textBoxPin.Text;
        }
    }
}
