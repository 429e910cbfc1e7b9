/*
 * Handles the drawing tool for message objects. It loads a cursor from an embedded resource, and
 * on mouse-down it places a 1 by 1 DrawMessages object at the click point converted to drawing
 * coordinates.
 */
using VisualHint.SmartPropertyGrid;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.IO.Compression;

namespace Comfort
{
	class ToolMessages : ToolRectangle
	{
		public ToolMessages(DrawArea drawArea) : base(drawArea)
		{
            Cursor = new Cursor(GetType(), "DrawTools.Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			// Screen coordinates are divided by ScaleScreen to get drawing coordinates. With a
			// scale of 2, a click at (100, 60) places the object at (50, 30).
			ToolObject.AddNewObject(drawArea, new DrawMessages(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen, 1, 1));
		}
	}
}
