using System;
using System.Drawing;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// RectangleShape is used for drawing a rectangle shape object.
    /// </summary>
    [Serializable]
    public class DrawRectangleShape : DrawRectangle
    {
        /// <summary>
        /// Saved as an XML attribute and shown in the property grid. The setter accepts any int
        /// without checking it.
        /// </summary>
        [XmlAttribute, SRDisplayName("LineWidth"), SRDescription("_LineWidth"),
         SRCategory("VisualProperties"), SortedProperty(3)]
        public int LineWidth {
            get {
                return (lineWidth);
            }
            set {
                lineWidth = value;
            }
        }

        /// <summary>
        /// XmlSerializer writes only public members, so this protected field is not saved by this
        /// class's own members.
        /// </summary>
        protected Color color = Color.Black;
        private int lineWidth = 1;

        /// <summary>
        /// Instantiates a new instance of the RectangleShape object.
        /// Use the Add method to add this object to the array of DrawObjects in DrawArea.
        /// </summary>
        /// <param name="x">X location</param>
        /// <param name="y">Y location</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        public DrawRectangleShape(int x, int y, int width, int height) : base(x, y, width, height)
        {
            Initialize();
        }

        /// <summary>
        /// Instantiates a new instance of the RectangleShape object.
        /// Use the Add method to add this object to the array of DrawObjects in DrawArea.
        /// </summary>
        public DrawRectangleShape()
        {
        }

        /// <summary>
        /// Returns rectangle as string.
        /// </summary>
        /// <returns>rectangle as string</returns>
        public override string ToString()
        {
            return (string.Format("{0} {1}", SR.GetString("Rectangle"), rectangle));
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone copy of this object</returns>
        public override DrawObject Clone()
        {
            // The rectangle is copied directly. Color, line width and the base fields are copied
            // by FillDrawObjectFields.
            DrawRectangleShape drawObject = new DrawRectangleShape();
            drawObject.rectangle = rectangle;

            FillDrawObjectFields(drawObject, Parent);

            return (drawObject);
        }

        /// <summary>
        /// Draws the rectangle on screen.
        /// </summary>
        /// <param name="g">graphics object</param>
        public override void Draw(Graphics g)
        {
            // A new pen per draw picks up the current color and LineWidth, so changes show on the
            // next repaint.
            Pen pen = new Pen(color, LineWidth);
            g.DrawRectangle(pen, DrawRectangle.GetNormalizedRectangle(this.Rectangle));
            pen.Dispose();
        }

        /// <summary>
        /// Casts the target to DrawRectangleShape, so any other DrawObject throws
        /// InvalidCastException. The base receives this object's Parent.
        /// </summary>
        protected override void FillDrawObjectFields(DrawObject drawObject, DrawArea drawArea)
        {
            ((DrawRectangleShape)drawObject).color = this.color;
            ((DrawRectangleShape)drawObject).lineWidth = this.lineWidth;

            base.FillDrawObjectFields(drawObject, Parent);
        }
    }
}
