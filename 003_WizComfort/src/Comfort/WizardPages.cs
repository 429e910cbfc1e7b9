using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comfort
{
  /// <summary>
  /// This control reimplements the TabControl with the tab headers hidden
  /// </summary>
  public class WizardPages : TabControl
  {
    // Where TCM_ADJUSTRECT is not sent (Mono), the pages are given the whole client area here.
    public override Rectangle DisplayRectangle
    {
      get { return ClientRectangle; }
    }

    protected override void WndProc(ref Message m)
    {
      // Hide tab headers by letting the pages use the whole client area
      const int TCM_ADJUSTRECT = 0x1328;
      // Answering TCM_ADJUSTRECT here instead of passing it on lets the pages fill the whole
      // client area, so no tab headers show.
      if (m.Msg == TCM_ADJUSTRECT)
      {
        m.Result = (IntPtr)1;
        return;
      }
      base.WndProc(ref m);
    }
  }

}
