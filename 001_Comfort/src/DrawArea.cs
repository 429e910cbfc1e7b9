using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// The canvas of a keypad page. In design mode the mouse goes to the active tool; in
	/// simulation the objects are pressed and show the live status of the panel.
	/// </summary>
	public class DrawArea : Control
	{
		/// <summary>
		/// Margin in pixels kept between an aligned content and the edge of its rectangle
		/// </summary>
		public enum RESERVE_SIZE
		{
			LARGE = 6
		}

		public enum DrawToolType
		{
			Pointer, Rectangle, RoundedRectangle, Ellipse, Line, Text, Image, Button, Slider, Value, Clock, Messages, ZoneState
		}

		private static readonly Func<DrawArea, Tool>[] toolFactories =
		{
			a => new ToolPointer(), a => new ToolRectangle(a), a => new ToolRoundedRectangle(a), a => new ToolEllipse(a), a => new ToolLine(a),
			a => new ToolText(a), a => new ToolImage(a) { imageFile = a.ImageFile }, a => new ToolButton(a), a => new ToolSlider(a),
			a => new ToolValue(a), a => new ToolClock(a), a => new ToolMessages(a), a => new ToolZoneState(a)
		};

		private GraphicsList graphicsList;
		private int scaleScreen = 1;
		private bool simulation;
		private DrawToolType activeTool;
		private Tool tool = new ToolPointer();
		private readonly List<Command> history = new List<Command>();
		private int historyPosition;
		private DrawObject pressedObject;
		private readonly System.Windows.Forms.Timer statusTimer = new System.Windows.Forms.Timer();

		public SwitchPageHandler SwitchPage;
		public RequestUcmHandler RequestUcm;

		public DrawArea(GraphicsList graphicsList)
		{
			this.graphicsList = graphicsList;
			BackColor = Color.White;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			statusTimer.Interval = 500;
			statusTimer.Tick += new EventHandler(statusTimer_Tick);
		}

		#region Properties
		public GraphicsList GraphicsList
		{
			get { return graphicsList; }
			set
			{
				graphicsList = value;
				history.Clear();
				historyPosition = 0;
				Invalidate();
			}
		}

		/// <summary>
		/// Screen pixels per page pixel
		/// </summary>
		public int ScaleScreen
		{
			get { return scaleScreen; }
			set { scaleScreen = value; Invalidate(); }
		}

		public bool Simulation
		{
			get { return simulation; }
			set
			{
				simulation = value;
				statusTimer.Enabled = value;
				Invalidate();
			}
		}

		/// <summary>
		/// True while the objects are drawn for the keypad image
		/// </summary>
		public bool Encoding { get; set; }

		public Configuration Configuration { get; set; }

		/// <summary>
		/// The connected panel, or null when offline
		/// </summary>
		public ComfortPanel Panel { get; set; }

		public DrawToolType ActiveTool
		{
			get { return activeTool; }
			set
			{
				activeTool = value;
				tool = toolFactories[(int)value](this);
				Cursor = tool.Cursor;
			}
		}

		/// <summary>
		/// The file placed by the image tool
		/// </summary>
		public string ImageFile { get; set; }
		#endregion

		#region Alignment
		public static Point GetAlignment(Graphics g, ContentAlignment alignment, Rectangle rectangle, Image image, int reserve)
		{
			// The image is drawn at its own resolution.
			Size size = new Size((int)(image.Width * g.DpiX / image.HorizontalResolution), (int)(image.Height * g.DpiY / image.VerticalResolution));
			return GetAlignment(alignment, rectangle, size, reserve);
		}

		public static Point GetAlignment(ContentAlignment alignment, Rectangle rectangle, Size size, RESERVE_SIZE reserve)
		{
			return GetAlignment(alignment, rectangle, size, (int)reserve);
		}

		/// <summary>
		/// Returns the top left point of a content of the size aligned in the rectangle, at most
		/// reserve pixels away from the edges it is aligned to.
		/// </summary>
		public static Point GetAlignment(ContentAlignment alignment, Rectangle rectangle, Size size, int reserve)
		{
			int column = (alignment & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0 ? 0 :
				(alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0 ? 1 : 2;
			int row = alignment <= ContentAlignment.TopRight ? 0 : alignment <= ContentAlignment.MiddleRight ? 1 : 2;
			return new Point(Align(rectangle.X, rectangle.Width, size.Width, reserve, column), Align(rectangle.Y, rectangle.Height, size.Height, reserve, row));
		}

		private static int Align(int start, int length, int size, int reserve, int position)
		{
			int free = length - size;
			int margin = Math.Max(0, Math.Min(reserve, free / 2));
			return start + (position == 0 ? margin : position == 1 ? free / 2 : free - margin);
		}
		#endregion

		#region Undo and redo
		public void AddCommandToHistory(Command command)
		{
			history.RemoveRange(historyPosition, history.Count - historyPosition);
			history.Add(command);
			historyPosition = history.Count;
		}

		public void Undo()
		{
			if (historyPosition > 0)
				history[--historyPosition].Undo(graphicsList);
			Refresh();
		}

		public void Redo()
		{
			if (historyPosition < history.Count)
				history[historyPosition++].Redo(graphicsList);
			Refresh();
		}

		/// <summary>
		/// Deletes the selected objects; the commands below do their change by Redo.
		/// </summary>
		public void DeleteSelection()
		{
			int count = graphicsList.Count;
			Command command = new CommandDelete(graphicsList);
			command.Redo(graphicsList);
			if (graphicsList.Count != count)
				AddCommandToHistory(command);
			Refresh();
		}

		public void DeleteAll()
		{
			if (graphicsList.Count == 0)
				return;
			Command command = new CommandDeleteAll(graphicsList);
			command.Redo(graphicsList);
			AddCommandToHistory(command);
			Refresh();
		}

		/// <summary>
		/// Moves the selected objects to the front or to the back, keeping their order
		/// </summary>
		public void MoveSelection(bool toFront)
		{
			List<DrawObject> selection = new List<DrawObject>(graphicsList.Selection);
			if (toFront)
				selection.Reverse();
			foreach (DrawObject drawObject in selection)
			{
				Command command = new CommandReorder(graphicsList.DrawObjects.IndexOf(drawObject), toFront);
				command.Redo(graphicsList);
				AddCommandToHistory(command);
			}
			Refresh();
		}
		#endregion

		#region Events
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(Color.White);
			g.ScaleTransform(scaleScreen, scaleScreen);
			for (int i = graphicsList.Count - 1; i >= 0; i--)
				graphicsList[i].Draw(g);
			if (!simulation && !Encoding)
				foreach (DrawObject drawObject in graphicsList.Selection)
					drawObject.DrawTracker(g);
			g.ResetTransform();
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (!simulation)
			{
				if (e.Button == MouseButtons.Left)
					tool.OnMouseDown(this, e);
				return;
			}
			Point point = new Point(e.X / scaleScreen, e.Y / scaleScreen);
			pressedObject = graphicsList.DrawObjects.Find(o => o.PointInObject(point));
			if (pressedObject == null)
				return;
			if ((ModifierKeys & Keys.Control) != 0)
				pressedObject.OnControlClick();
			else
				pressedObject.OnClick();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!simulation)
				tool.OnMouseMove(this, e);
			else if (pressedObject != null)
				pressedObject.OnMouseMove();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!simulation)
			{
				if (e.Button == MouseButtons.Left)
					tool.OnMouseUp(this, e);
			}
			else if (pressedObject != null)
				pressedObject.OnMouseUp();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (simulation)
			{
				// Keys go to the object pressed last.
				if (pressedObject != null)
					pressedObject.OnKeyDown(e);
			}
			else if (e.KeyCode == Keys.Delete)
				DeleteSelection();
			else if (e.Control && e.KeyCode == Keys.Z)
				Undo();
			else if (e.Control && e.KeyCode == Keys.Y)
				Redo();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			return key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down || base.IsInputKey(keyData);
		}

		private void statusTimer_Tick(object sender, EventArgs e)
		{
			foreach (DrawObject drawObject in graphicsList.DrawObjects)
				drawObject.UpdateStatus();
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				statusTimer.Dispose();
			base.Dispose(disposing);
		}
		#endregion
	}
}
