// Stand-in for the XCtrls BitmapButton control: a Button that keeps the image-button settings this project sets.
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

		public Image ImageNormal
		{
			get { return Image; }
			set { Image = value; }
		}
	}
}
