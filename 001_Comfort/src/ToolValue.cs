using System.Windows.Forms;

namespace Comfort
{
    /// <summary>
    /// The Value tool.
    /// </summary>
    class ToolValue : ToolRectangle
    {
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public ToolValue(DrawArea drawArea)
            			: base(drawArea)
        {
			Cursor = new System.Windows.Forms.Cursor(GetType(), "DrawTools.Rectangle.cur");
        }
		/// <summary>
		/// Mouse button went down.
		/// </summary>
		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			// Screen coordinates are divided by the screen scale so the object is placed in
			// unscaled page units; it starts at 1 by 1 and grows as it is dragged.
			DrawObject newObject = new DrawValue(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen, 1, 1);
			ToolObject.AddNewObject(drawArea, newObject);
		}
    }
}
