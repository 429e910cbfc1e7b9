using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Imaging;
using System.Drawing.Design;
using Microsoft.Win32;
using System.Xml;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    #region DrawRoundedRectangleShape
    /// <summary>
    /// Rounded-rectangle drawing object. The corner size comes from Radius, and the pen comes from
    /// the color and LineWidth fields.
    /// </summary>
    [Serializable]
    public class DrawRoundedRectangleShape : DrawRectangle
    {
        /// <summary>
        /// Draw color of the object in the current active color.
        /// </summary>
        protected Color color = Color.Black;

        /// <summary>
        /// Width of the line.
        /// </summary>
        private int lineWidth = 1;

        /// <summary>
        /// The pen width of the line.
        /// </summary>
        [SRCategory("VisualProperties"), SortedProperty(3), XmlAttribute,
        SRDisplayName("LineWidth"), SRDescription("_LineWidth")]
        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        /// <summary>
        /// Radius is in pixels. Draw passes twice this value as the corner diameter, so the default
        /// of 10 gives 20-pixel corner arcs.
        /// </summary>
        private int radius = 10;

        [SRCategory("VisualProperties"), SortedProperty(4), XmlAttribute,
        SRDisplayName("Radius"), SRDescription("_Radius")]
        public int Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public DrawRoundedRectangleShape()
            : base()
        { }

        /// <summary>
        /// Only this constructor calls Initialize. The parameterless one, used by Clone, does not.
        /// </summary>
        public DrawRoundedRectangleShape(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
            Initialize();
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", SR.GetString("RoundedRectangle"), rectangle);
        }

        /// <summary>
        /// The new object gets the same rectangle. Color and line width are copied by
        /// FillDrawObjectFields.
        /// </summary>
        public override DrawObject Clone()
        {
            DrawObject drawObject = new DrawRoundedRectangleShape { rectangle = this.rectangle };
            FillDrawObjectFields(drawObject, this.Parent);

            return drawObject;
        }

        public override void Draw(Graphics g)
        {
            Pen framePen = new Pen(color, LineWidth);
            // Inset alignment keeps the whole stroke inside the rectangle, so a wider LineWidth
            // grows inward, not past the bounds.
            framePen.Alignment = PenAlignment.Inset;

            // Normalizing first gives a positive width and height even if the shape was dragged up
            // or left. The corner arithmetic in GetPath assumes this.
            Rectangle r = GetNormalizedRectangle(this.Rectangle);
            Draw(g, framePen, r.X, r.Y, r.Width, r.Height, radius * 2);

            framePen.Dispose();
        }

        /// <summary>
        /// Returns the graphical path of the roundedrectangle
        /// </summary>
        /// <param name="g">Graphics object to draw to</param>
        /// <param name="x">Accepts the x coordinate</param>
        /// <param name="y">Accepts the y coordinate</param>
        /// <param name="width">Accepts the width</param>
        /// <param name="height">Accepts the height</param>
        /// <param name="diameter">the diameter of the corner</param>
        static public GraphicsPath GetPath(Graphics g,
            int x, int y, int width, int height, int diameter)
        {
            // The four arcs go clockwise: top-left, top-right, bottom-right, bottom-left. AddArc
            // links each arc to the previous one with a straight edge. CloseFigure adds the final
            // left edge. A diameter larger than the width or height makes opposite corners
            // overlap.
            GraphicsPath path = new GraphicsPath();
            path.AddArc(x, y, diameter, diameter, 180, 90);
            path.AddArc(x + width - diameter, y, diameter, diameter, 270, 90);
            path.AddArc(x + width - diameter, y + height - diameter, diameter, diameter, 360, 90);
            path.AddArc(x, y + height - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Draws a roundedrectangle
        /// </summary>
        /// <param name="g">Graphics surface to draw to</param>
        /// <param name="pen">Accepts the pen used to draw</param>
        /// <param name="x">Accepts the x coordinate</param>
        /// <param name="y">Accepts the y coordinate</param>
        /// <param name="width">Accepts the width</param>
        /// <param name="height">Accepts the height</param>
        /// <param name="diameter">the diameter of the corner</param>
        static public void Draw(Graphics g, Pen pen, int x, int y,
            int width, int height, int diameter)
        {
            // The path is built again on every call, so a change to the bounds or radius shows on
            // the next paint.
            GraphicsPath path = GetPath(g, x, y, width, height, diameter);
            g.DrawPath(pen, path);
        }

        /// <summary>
        /// Copies this object's color and line width to the clone, then lets the base class copy
        /// the fields it owns.
        /// </summary>
        protected override void FillDrawObjectFields(DrawObject drawObject, DrawArea drawArea)
        {
            ((DrawRoundedRectangleShape)drawObject).color = color;
            ((DrawRoundedRectangleShape)drawObject).lineWidth = lineWidth;
            base.FillDrawObjectFields(drawObject, Parent);
        }
    }
    #endregion
}
