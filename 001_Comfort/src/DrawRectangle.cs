/*
 * Page objects built on a rectangle. DrawRectangle keeps one Rectangle and derives from it the
 * eight resize handles, their cursors and the hit area. DrawPanel adds a border, which it draws
 * and keeps pointed back at itself. Dragging a handle past the opposite edge can turn the
 * rectangle inside out, and Normalize makes its width and height positive again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// Base class of the page objects that fill a rectangle
	/// </summary>
	[Serializable]
	public abstract class DrawRectangle : DrawObject
	{
		// Handles 1 to 8 run clockwise from the top left corner; 0, 1 and 2 stand for the left
		// (top) edge, the middle and the right (bottom) edge.
		private static readonly int[] handleX = { 0, 1, 2, 2, 2, 1, 0, 0 };
		private static readonly int[] handleY = { 0, 0, 0, 1, 2, 2, 2, 1 };
		/// <summary>
		/// Indexed by (handle - 1) % 4, so opposite handles share a cursor: 1 and 5 get SizeNWSE, 2
		/// and 6 SizeNS, 3 and 7 SizeNESW, and 4 and 8 SizeWE.
		/// </summary>
		private static readonly Cursor[] handleCursors = { Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE };

		protected Rectangle rectangle;

		protected DrawRectangle()
		{
		}

		protected DrawRectangle(int x, int y, int width, int height)
		{
			rectangle = new Rectangle(x, y, width, height);
		}

		[Browsable(false)]
		public Rectangle Rectangle
		{
			get { return rectangle; }
			set { rectangle = value; }
		}

		public override Rectangle EnclosingRectangle
		{
			get { return rectangle; }
		}

		protected override int HandleCount
		{
			get { return 8; }
		}

		public static Rectangle GetNormalizedRectangle(Rectangle r)
		{
			return Rectangle.FromLTRB(Math.Min(r.Left, r.Right), Math.Min(r.Top, r.Bottom), Math.Max(r.Left, r.Right), Math.Max(r.Top, r.Bottom));
		}

		protected override Point GetHandle(int handleNumber)
		{
			// For rectangle (10, 20, 40, 30), handle 4 has handleX 2 and handleY 1, giving (10 +
			// 40, 20 + 15) = (50, 35). Integer division rounds an odd size down.
			return new Point(rectangle.X + rectangle.Width * handleX[handleNumber - 1] / 2, rectangle.Y + rectangle.Height * handleY[handleNumber - 1] / 2);
		}

		public override Cursor GetHandleCursor(int handleNumber)
		{
			return handleCursors[(handleNumber - 1) % 4];
		}

		public override void MoveHandleTo(Point point, int handleNumber)
		{
			int left = rectangle.Left, top = rectangle.Top, right = rectangle.Right, bottom = rectangle.Bottom;
			// A middle (1) entry leaves that axis unchanged, so edge handles resize in one
			// direction only. Dragging past the opposite edge gives a negative width or height
			// until Normalize runs.
			if (handleX[handleNumber - 1] == 0) left = point.X;
			else if (handleX[handleNumber - 1] == 2) right = point.X;
			if (handleY[handleNumber - 1] == 0) top = point.Y;
			else if (handleY[handleNumber - 1] == 2) bottom = point.Y;
			rectangle = Rectangle.FromLTRB(left, top, right, bottom);
		}

		public override void Move(int deltaX, int deltaY)
		{
			rectangle.Offset(deltaX, deltaY);
		}

		public override void Normalize()
		{
			// With left and right, and top and bottom, each swapped as needed, (50, 35, -40, -30)
			// becomes (10, 5, 40, 30).
			rectangle = GetNormalizedRectangle(rectangle);
		}
	}

	/// <summary>
	/// A rectangle object with a border
	/// </summary>
	[Serializable]
	public abstract class DrawPanel : DrawRectangle
	{
		protected PanelBorder border = new PanelBorder();

		protected DrawPanel()
		{
			border.Parent = this;
		}

		protected DrawPanel(int x, int y, int width, int height) : base(x, y, width, height)
		{
			border.Parent = this;
		}

		[SRDisplayName("Border"), SRSortedCategory("VisualProperties", 1), VisualHint.SmartPropertyGrid.ShowChildProperties(true), SRDescription("_Border"),
		VisualHint.SmartPropertyGrid.SortedProperty(20)]
		public PanelBorder Border
		{
			get { return border; }
			// A replacing border is pointed back at this panel, as the constructors do for the
			// initial one.
			set { border = value; border.Parent = this; }
		}

		public override void Draw(Graphics g)
		{
			border.Draw(g);
		}
	}
}
