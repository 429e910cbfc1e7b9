using System.Windows.Forms;

namespace WizComfort
{
    /// <summary>
    /// Restarts the automatic logout count of the main window on every key press or mouse click.
    /// </summary>
    public class GlobalMessageFilter : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;

        private FormTouch1 form;

        public GlobalMessageFilter(FormTouch1 form)
        {
            this.form = form;
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN)
            {
                form.ElapsedTime = 0;
            }
            return false;
        }
    }
}
