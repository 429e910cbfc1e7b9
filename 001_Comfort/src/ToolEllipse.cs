using System.Windows.Forms;

namespace Comfort
{
	// The ellipse tool
	internal class ToolEllipse : ToolRectangle
	{
        // Draw an ellipse in the drawing area with mouse down at x,y
		public ToolEllipse(DrawArea drawArea)
            : base(drawArea)
		{
			// The cursor is an embedded resource, looked up relative to this type's namespace.
			Cursor = new Cursor(GetType(), "DrawTools.Ellipse.cur");
		}

        /// <summary>
        /// Handle mouse press event
        /// </summary>
        /// <param name="drawArea">DrawArea where the ellipse exists</param>
        /// <param name="e">Mouse press event</param>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Screen coordinates are divided by ScaleScreen to get drawing coordinates, and the
            // new ellipse starts 1 by 1.
            ToolObject.AddNewObject(drawArea, new DrawEllipse(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen, 1, 1));
        }
    }
}
