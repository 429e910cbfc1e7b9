/*
 * Drawing tool that, on each mouse press, adds a one-by-one clock object at the cursor position
 * divided by the screen scale.
 */
using System.Windows.Forms;

namespace Comfort
{
	internal class ToolClock : ToolRectangle
	{
		public ToolClock(DrawArea drawArea)
			: base(drawArea)
		{
			Cursor = new Cursor(GetType(), "DrawTools.Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			ToolObject.AddNewObject(drawArea, new DrawClock(e.X / drawArea.ScaleScreen, e.Y  / drawArea.ScaleScreen, 1, 1));
		}
	}
}
