/*
 * Handles the drawing tool for text objects. On mouse-down it adds a DrawTextObject at the click
 * point divided by the screen scale.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Comfort
{
	class ToolText : ToolRectangle
	{
		public ToolText(DrawArea drawArea) : base(drawArea)
		{
            // Loads the rectangle cursor from a resource found relative to this type.
            Cursor = new Cursor(GetType(), "DrawTools.Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
            ToolObject.AddNewObject(drawArea, new DrawTextObject(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen));
		}
	}
}
