// Stand-in for the FlatTabControl control: a TabControl with the background colour setting this project sets.
using System.Drawing;
using System.Windows.Forms;

namespace FlatTabControl
{
	public class FlatTabControl : TabControl
	{
		public Color myBackColor { get; set; }
	}
}
