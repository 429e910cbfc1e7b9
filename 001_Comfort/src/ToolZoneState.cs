using System.Drawing;
using System.Windows.Forms;

namespace Comfort
{
	class ToolZoneState : ToolRectangle 
    {
		public ToolZoneState(DrawArea drawArea) : base(drawArea) 
        {
			// The cursor is loaded as an embedded resource named against this type's assembly and
			// namespace.
			Cursor = new Cursor(this.GetType(), "DrawTools.Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			// Create and add the new object to the graphics list
            AddNewObject(drawArea, new DrawZoneState(e.X / drawArea.ScaleScreen , e.Y / drawArea.ScaleScreen ,1,1));
		}
	}
}
