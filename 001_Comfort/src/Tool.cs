using System.Drawing;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// Handles the mouse on a page in design mode
	/// </summary>
	internal abstract class Tool
	{
		private Cursor cursor = Cursors.Default;

		public Cursor Cursor
		{
			get { return cursor; }
			protected set { cursor = value; }
		}

		public virtual void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
		}

		public virtual void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
		}

		public virtual void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
		{
		}
	}

	/// <summary>
	/// Selects objects, moves the selection and resizes an object by a handle
	/// </summary>
	internal class ToolPointer : Tool
	{
		private DrawObject resizedObject;
		private int handleNumber;
		private bool moving;
		private Point lastPoint;
		private CommandChangeState commandChangeState;

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			Point point = new Point(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen);
			GraphicsList list = drawArea.GraphicsList;
			// A handle of a selected object comes before the objects in front of it.
			DrawObject hit = list.DrawObjects.Find(o => o.HitTest(point) > 0) ?? list.DrawObjects.Find(o => o.HitTest(point) == 0);
			if (hit == null)
				list.UnselectAll();
			else if (hit.HitTest(point) > 0)
			{
				resizedObject = hit;
				handleNumber = hit.HitTest(point);
			}
			else
			{
				// Control adds to the selection.
				if (!hit.Selected && (Control.ModifierKeys & Keys.Control) == 0)
					list.UnselectAll();
				hit.Selected = true;
				moving = true;
			}
			if (hit != null)
			{
				commandChangeState = new CommandChangeState(list);
				drawArea.Capture = true;
			}
			lastPoint = point;
			drawArea.Refresh();
		}

		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			Point point = new Point(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen);
			if (e.Button != MouseButtons.Left)
			{
				DrawObject hit = drawArea.GraphicsList.DrawObjects.Find(o => o.HitTest(point) > 0);
				drawArea.Cursor = hit == null ? Cursors.Default : hit.GetHandleCursor(hit.HitTest(point));
				return;
			}
			if (resizedObject != null)
				resizedObject.MoveHandleTo(point, handleNumber);
			else if (moving)
				foreach (DrawObject drawObject in drawArea.GraphicsList.Selection)
					drawObject.Move(point.X - lastPoint.X, point.Y - lastPoint.Y);
			lastPoint = point;
			drawArea.Refresh();
		}

		public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
		{
			if (resizedObject != null)
				resizedObject.Normalize();
			if (commandChangeState != null && commandChangeState.NewState(drawArea.GraphicsList))
				drawArea.AddCommandToHistory(commandChangeState);
			commandChangeState = null;
			resizedObject = null;
			moving = false;
			drawArea.Capture = false;
			drawArea.Refresh();
		}
	}

	/// <summary>
	/// Base of the tools that create an object
	/// </summary>
	internal abstract class ToolObject : Tool
	{
		protected ToolObject(DrawArea drawArea)
		{
		}

		/// <summary>
		/// Ends the creation of the new object and returns to the pointer
		/// </summary>
		public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
		{
			if (drawArea.GraphicsList.Count > 0)
				drawArea.GraphicsList[0].Normalize();
			drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
			drawArea.Capture = false;
			drawArea.Refresh();
		}

		/// <summary>
		/// Adds the object in front and selected, so that dragging sizes it
		/// </summary>
		protected static void AddNewObject(DrawArea drawArea, DrawObject drawObject)
		{
			drawArea.GraphicsList.UnselectAll();
			drawObject.Selected = true;
			drawObject.Parent = drawArea;
			drawArea.GraphicsList.Add(drawObject);
			drawArea.AddCommandToHistory(new CommandAdd(drawObject));
			drawArea.Capture = true;
			drawArea.Refresh();
		}
	}

	/// <summary>
	/// Draws a rectangle; the tools derived from it size their new object the same way.
	/// </summary>
	internal class ToolRectangle : ToolObject
	{
		public ToolRectangle(DrawArea drawArea) : base(drawArea)
		{
			Cursor = new Cursor(typeof(ToolRectangle), "DrawTools.Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			AddNewObject(drawArea, new DrawRectangleShape(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen, 1, 1));
		}

		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			drawArea.Cursor = Cursor;
			if (e.Button == MouseButtons.Left && drawArea.GraphicsList.Count > 0)
			{
				// Handle 5 is the bottom right corner.
				drawArea.GraphicsList[0].MoveHandleTo(new Point(e.X / drawArea.ScaleScreen, e.Y / drawArea.ScaleScreen), 5);
				drawArea.Refresh();
			}
		}
	}
}
