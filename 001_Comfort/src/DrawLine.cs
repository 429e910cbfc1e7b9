/*
 * A line object on a keypad page, held as two end points that double as its two handles. Dragging
 * a handle replaces one end and Move shifts both. The enclosing rectangle and the hit test both
 * grow with the line width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// A straight line; handle 1 is the start point and handle 2 the end point.
	/// </summary>
	[Serializable]
	[XmlType("Line")]
	public class DrawLine : DrawObject
	{
		private Point startPoint;
		private Point endPoint;
		private int lineWidth = 1;

		public DrawLine()
		{
		}

		public DrawLine(int x1, int y1, int x2, int y2)
		{
			startPoint = new Point(x1, y1);
			endPoint = new Point(x2, y2);
			// Initialize gives the line a new ID. The parameterless constructor leaves it at 0, so
			// the ID getter assigns one on first read.
			Initialize();
		}

		[Browsable(false)]
		public Point StartPoint
		{
			get { return startPoint; }
			set { startPoint = value; }
		}

		[Browsable(false)]
		public Point EndPoint
		{
			get { return endPoint; }
			set { endPoint = value; }
		}

		[XmlAttribute, SRDisplayName("LineWidth"), SRDescription("_LineWidth"), SRCategory("VisualProperties"), SortedProperty(3)]
		public int LineWidth
		{
			get { return lineWidth; }
			set { lineWidth = value; }
		}

		public override Rectangle EnclosingRectangle
		{
			get
			{
				// The +1 takes in the far end pixel. A line from (10,5) to (2,5) with width 3
				// gives left 2, top 5, right 11, bottom 6, which is then inflated by 1 on each
				// side to (1,4)-(12,7).
				Rectangle r = Rectangle.FromLTRB(Math.Min(startPoint.X, endPoint.X), Math.Min(startPoint.Y, endPoint.Y), Math.Max(startPoint.X, endPoint.X) + 1, Math.Max(startPoint.Y, endPoint.Y) + 1);
				r.Inflate(lineWidth / 2, lineWidth / 2);
				return r;
			}
		}

		protected override int HandleCount
		{
			get { return 2; }
		}

		public override string ToString()
		{
			return string.Format("{0} {1}-{2}", SR.GetString("Line"), startPoint, endPoint);
		}

		public override DrawObject Clone()
		{
			DrawLine drawLine = new DrawLine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
			drawLine.lineWidth = lineWidth;
			// The clone gets a fresh ID in its constructor. FillDrawObjectFields then overwrites
			// it with this object's ID, so the undo history still finds it.
			FillDrawObjectFields(drawLine, Parent);
			return drawLine;
		}

		public override void Draw(Graphics g)
		{
			using (Pen pen = new Pen(Color.Black, lineWidth))
				g.DrawLine(pen, startPoint, endPoint);
		}

		protected override Point GetHandle(int handleNumber)
		{
			return handleNumber == 1 ? startPoint : endPoint;
		}

		public override void MoveHandleTo(Point point, int handleNumber)
		{
			// Any handle number other than 1 moves the end point.
			if (handleNumber == 1)
				startPoint = point;
			else
				endPoint = point;
		}

		public override void Move(int deltaX, int deltaY)
		{
			startPoint.Offset(deltaX, deltaY);
			endPoint.Offset(deltaX, deltaY);
		}

		public override bool PointInObject(Point point)
		{
			using (GraphicsPath path = new GraphicsPath())
			using (Pen pen = new Pen(Color.Black, lineWidth + 6))
			{
				path.AddLine(startPoint, endPoint);
				path.Widen(pen);
				// The path is widened by lineWidth + 6, so a click up to about three pixels beyond
				// either edge of the stroke still hits a thin line.
				return path.IsVisible(point);
			}
		}
	}
}
