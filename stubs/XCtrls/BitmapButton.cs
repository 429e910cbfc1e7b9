// Stand-in for the XCtrls BitmapButton control: a Button that shows the image of its state (normal, mouse over, pressed, focused, inactive) and its border colours.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XCtrls
{
	public class BitmapButton : Button
	{
		public Color BorderColor { get; set; }
		public bool FocusRectangleEnabled { get; set; }
		public Color ImageBorderColor { get; set; }
		public bool ImageBorderEnabled { get; set; }
		public bool ImageDropShadow { get; set; }
		public Image ImageFocused { get; set; }
		public Image ImageInactive { get; set; }
		public Image ImageMouseOver { get; set; }
		public Image ImagePressed { get; set; }
		public Color InnerBorderColor { get; set; }
		public Color InnerBorderColor_Focus { get; set; }
		public Color InnerBorderColor_MouseOver { get; set; }
		public bool OffsetPressedContent { get; set; }
		public int Radius { get; set; }
		public bool StretchImage { get; set; }
		public bool TextDropShadow { get; set; }

		private Image imageNormal;
		private bool mouseOver;
		private bool pressed;

		public Image ImageNormal
		{
			get { return imageNormal; }
			set
			{
				imageNormal = value;
				ShowImage();
			}
		}

		private void ShowImage()
		{
			Image image = !Enabled && ImageInactive != null ? ImageInactive
				: pressed && ImagePressed != null ? ImagePressed
				: mouseOver && ImageMouseOver != null ? ImageMouseOver
				: Focused && ImageFocused != null ? ImageFocused
				: imageNormal;
			if (Image != image)
				Image = image;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			mouseOver = true;
			ShowImage();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			mouseOver = pressed = false;
			ShowImage();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed = true;
			ShowImage();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			ShowImage();
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			ShowImage();
			base.OnEnabledChanged(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			ShowImage();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			ShowImage();
			base.OnLostFocus(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Color inner = mouseOver ? InnerBorderColor_MouseOver : Focused ? InnerBorderColor_Focus : InnerBorderColor;
			if (!inner.IsEmpty)
				using (Pen pen = new Pen(inner, 2))
					e.Graphics.DrawRectangle(pen, 2, 2, Width - 5, Height - 5);
			if (!BorderColor.IsEmpty)
				using (Pen pen = new Pen(BorderColor))
					e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
		}
	}
}
