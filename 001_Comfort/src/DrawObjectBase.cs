using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Comfort
{
	/// <summary>
	/// Base class of the objects on a keypad page
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(DrawButton)), XmlInclude(typeof(DrawClock)), XmlInclude(typeof(DrawImage)), XmlInclude(typeof(DrawMessages))]
	[XmlInclude(typeof(DrawSecurityMode)), XmlInclude(typeof(DrawAlarmState)), XmlInclude(typeof(DrawSlider)), XmlInclude(typeof(DrawText))]
	[XmlInclude(typeof(DrawTextObject)), XmlInclude(typeof(DrawValue)), XmlInclude(typeof(DrawZoneState)), XmlInclude(typeof(DrawRectangleShape))]
	[XmlInclude(typeof(DrawRoundedRectangleShape)), XmlInclude(typeof(DrawEllipse)), XmlInclude(typeof(DrawLine))]
	public abstract class DrawObject : FilterablePropertyBase
	{
		public enum ObjectColor
		{
			Black,
			White
		}

		private static int lastId;
		private int id;
		private bool selected;
		[NonSerialized]
		private DrawArea parent;

		/// <summary>
		/// Identifies the object and its clones in the undo history
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public int ID
		{
			get
			{
				if (id == 0)
					Initialize();
				return id;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

		[XmlIgnore, Browsable(false)]
		public DrawArea Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		[XmlIgnore, Browsable(false)]
		public virtual Rectangle EnclosingRectangle
		{
			get { return Rectangle.Empty; }
		}

		protected virtual int HandleCount
		{
			get { return 0; }
		}

		protected void Initialize()
		{
			id = ++lastId;
		}

		public abstract DrawObject Clone();

		public abstract void Draw(Graphics g);

		protected virtual void FillDrawObjectFields(DrawObject drawObject, DrawArea drawArea)
		{
			drawObject.id = ID;
			drawObject.selected = selected;
			drawObject.parent = drawArea;
		}

		#region Simulation
		public virtual void OnClick()
		{
		}

		public virtual void OnControlClick()
		{
		}

		public virtual void UpdateStatus()
		{
		}

		public virtual void OnKeyDown(KeyEventArgs e)
		{
		}

		public virtual void OnMouseMove()
		{
		}

		public virtual void OnMouseUp()
		{
		}
		#endregion

		#region Handles
		/// <summary>
		/// Handles are numbered from 1; their positions are in page coordinates.
		/// </summary>
		protected virtual Point GetHandle(int handleNumber)
		{
			return Point.Empty;
		}

		private Rectangle GetHandleRectangle(int handleNumber)
		{
			Point point = GetHandle(handleNumber);
			return new Rectangle(point.X - 3, point.Y - 3, 7, 7);
		}

		public virtual Cursor GetHandleCursor(int handleNumber)
		{
			return Cursors.SizeAll;
		}

		public virtual void MoveHandleTo(Point point, int handleNumber)
		{
		}

		public virtual void Move(int deltaX, int deltaY)
		{
		}

		/// <summary>
		/// Makes the size positive after the object was dragged up or left
		/// </summary>
		public virtual void Normalize()
		{
		}

		public virtual bool PointInObject(Point point)
		{
			return EnclosingRectangle.Contains(point);
		}

		/// <summary>
		/// Returns the number of the handle at the point (selected objects only), 0 inside the
		/// object and -1 outside.
		/// </summary>
		public int HitTest(Point point)
		{
			for (int i = 1; selected && i <= HandleCount; i++)
				if (GetHandleRectangle(i).Contains(point))
					return i;
			return PointInObject(point) ? 0 : -1;
		}

		public void DrawTracker(Graphics g)
		{
			for (int i = 1; i <= HandleCount; i++)
				g.FillRectangle(Brushes.Black, GetHandleRectangle(i));
		}
		#endregion

		#region Encoding
		/// <summary>
		/// Objects without a record type of their own are stored as a bitmap record (type 2), laid
		/// out as DrawImage.Encode does.
		/// </summary>
		public virtual void Encode(KT03 kt03, ref int address)
		{
			Rectangle constrained = ConstrainCoordinates(kt03, EnclosingRectangle);
			Rectangle r = EncodeCoordinates(kt03, constrained);
			int[] corners = { r.X, r.Y, r.Right, r.Bottom };
			kt03.Image[address] = 2;
			for (int i = 0; i < 4; i++)
			{
				kt03.Image[address + 1 + i * 2] = (byte)(corners[i] & 0xFF);
				kt03.Image[address + 2 + i * 2] = (byte)(corners[i] >> 8);
			}
			for (int i = 9; i < 23; i++)
				kt03.Image[address + i] = 0xFF;
			kt03.Image[address + 17] = 23;
			kt03.Image[address + 18] = 0;
			int index = address + 23;
			foreach (byte b in kt03.BitmapToBytes(this, constrained))
				kt03.Image[index++] = b;
			address = index;
		}

		/// <summary>
		/// Page coordinates to keypad coordinates. The keypad stores landscape; a portrait page is
		/// turned 90 degrees clockwise, as KT03.BitmapToBytes turns its bitmaps.
		/// </summary>
		public static Rectangle EncodeCoordinates(KT03 kt03, Rectangle r)
		{
			if (kt03.Orientation != KT03.OrientationType.Portrait)
				return r;
			return new Rectangle(kt03.ScreenSize.Height - r.Bottom, r.X, r.Height, r.Width);
		}

		/// <summary>
		/// Keypad coordinates to page coordinates, the inverse of EncodeCoordinates
		/// </summary>
		public static Rectangle DecodeCoordinates(KT03 kt03, Rectangle r)
		{
			if (kt03.Orientation != KT03.OrientationType.Portrait)
				return r;
			return new Rectangle(r.Y, kt03.ScreenSize.Height - r.Right, r.Height, r.Width);
		}

		/// <summary>
		/// Clips the rectangle to the page
		/// </summary>
		public static Rectangle ConstrainCoordinates(KT03 kt03, Rectangle r)
		{
			return Rectangle.Intersect(r, new Rectangle(Point.Empty, kt03.ScreenSize));
		}
		#endregion
	}
}
