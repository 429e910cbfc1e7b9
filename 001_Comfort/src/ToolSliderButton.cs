using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Comfort
{
    class ToolSlider : ToolRectangle
    {
        /// <summary>
        /// Instantiates a new object from the base class DrawTools.
        /// </summary>
        /// <param name="drawArea"></param>
        public ToolSlider(DrawArea drawArea)
            : base(drawArea)
        {
            // Reuses the rectangle tool's cursor resource.
            Cursor = new System.Windows.Forms.Cursor(GetType(), "DrawTools.Rectangle.cur");
        }

        /// <summary>
        /// On mouse down adds a slider to the draw area.
        /// </summary>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Dividing by ScaleScreen turns screen pixels into page coordinates; with a scale of
            // 2, a click at 300 lands at 150. The slider starts at 1x1.
            AddNewObject(drawArea, new DrawSlider(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen, 1, 1));
        }
    }

    class ToolButton : ToolRectangle
    {
        /// <summary>
        /// Instantiates a new object from the base class DrawTools.
        /// </summary>
        /// <param name="drawArea"></param>
        public ToolButton(DrawArea drawArea)
            : base(drawArea)
        {
            Cursor = new System.Windows.Forms.Cursor(GetType(), "DrawTools.Rectangle.cur");
        }

        /// <summary>
        /// On mouse down adds a button to the draw area.
        /// </summary>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Same placement rule as the slider, creating a button instead.
            AddNewObject(drawArea, new DrawButton(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen, 1, 1));
        }
    }
}
