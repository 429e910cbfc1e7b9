/*
 * A touch keypad whose eleven buttons all share one click handler. Each click sends keystrokes
 * through SendKeys to whichever control has focus, so the keypad never holds the typed value
 * itself.
 */
using System.Windows.Forms;


namespace WizComfort
{
    public partial class NumericKeypad : System.Windows.Forms.UserControl
    {
 
        // ==============================================================================
        // Constructor. Standard InitializeComponent() declarations.

        public NumericKeypad()
        {
            InitializeComponent();
        }

        void button_Click(object sender, System.EventArgs e)
        {
            XCtrls.BitmapButton button = (XCtrls.BitmapButton)sender;

            // Backspace is found by reference rather than by its text, because its label is not a
            // key.
            if (button == buttonBackspace)
            {
                SendKeys.Send("{BACKSPACE}");
            }
            else 
            {
                // A digit button sends its label, so pressing "7" types 7.
                SendKeys.Send(button.Text);
            }


        }

    }
}
