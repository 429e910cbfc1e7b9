/*
 * Represents a text label on a drawing as a rectangle plus a DrawText that holds the string, font
 * and alignment. The DrawText keeps its own copy of the rectangle, which the constructor and Draw
 * refresh. Draw grows the rectangle to fit the measured text. Encode writes the geometry and a
 * rendered bitmap into the KT03 image, and Decode rebuilds only the geometry from such a record.
 */
using ReportPrinting;
using System;
using System.Drawing;
using VisualHint.SmartPropertyGrid;
using System.Text;

namespace Comfort
{
	[Serializable]
	public class DrawTextObject : DrawRectangle
	{
		private DrawText text = new DrawText();

		[SRDisplayName("TextString")]
		[SRCategory("VisualProperties")]
		[SRDescription("_Text")]
		[ShowChildProperties(true)]
		[SortedProperty(20)]
		public DrawText Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public DrawTextObject()
			:
			this(0, 0)
		{
		}

		public DrawTextObject(int x, int y)
			:
			base(x, y, 1, 1)
		{
			Initialize();
			// Rectangle is a struct, so this stores a copy. Later moves or resizes reach the
			// DrawText only when Draw copies the rectangle again.
			text.Rectangle = rectangle;
			text.TextAlign = ContentAlignment.MiddleCenter;
			text.Text = "Text";
			text.TextFont = new Font("Arial", 8, FontStyle.Bold);
		}

		public override string ToString()
		{
			StringBuilder style = new StringBuilder();
			if (text.TextFont.Bold) style.Append(", Bold");
			if (text.TextFont.Italic) style.Append(", Italic");
			if (text.TextFont.Underline) style.Append(", Underline");
			if (text.TextFont.Strikeout) style.Append(", Strikeout");
			// Each set flag adds a ", Name" piece. The leading ", " is cut and ", style=" is put
			// in front, so Bold plus Italic gives ", style=Bold, Italic", and a plain font adds
			// nothing.
			if (style.Length > 0)
			{
				style.Remove(0, 2);
				style.Insert(0, ", style=");
			}
			return string.Format("{0} {1}, \"{2}\" ({3}, {4}pt{5})",
				SR.GetString("TextString"),
				rectangle,
				text.Text, text.TextFont.Name, text.TextFont.SizeInPoints, style);
		}

		public override DrawObject Clone()
		{
			DrawTextObject drawTextObject = new DrawTextObject();
			drawTextObject.rectangle = rectangle;
			// The copy gets its own Clone of the DrawText instead of this object's reference.
			drawTextObject.text = (DrawText)text.Clone();
			FillDrawObjectFields(drawTextObject, this.Parent);
			return drawTextObject;
		}

		public override void Draw(Graphics g)
		{
			SizeF stringSize = g.MeasureString(text.Text, text.TextFont);
			// The rectangle grows but never shrinks, and the change stays in the object's
			// geometry. For example, a 1x1 rectangle with text measuring 30.7x13.2 becomes 30x13
			// after truncation.
			if (rectangle.Width < (int)stringSize.Width)
				rectangle.Width = (int)stringSize.Width;
			if (rectangle.Height < (int)stringSize.Height)
				rectangle.Height = (int)stringSize.Height;
			text.Rectangle = rectangle;
			text.TextAlign = ContentAlignment.MiddleCenter;
			text.Draw(g);
		}

		public override void Encode(KT03 kt03, ref int address)
		{
			// Byte 0 is 1. Bytes 1-8 hold X, Y, Right and Bottom of the coded rectangle, each as a
			// low byte then a high byte. Bytes 9-22 are fixed values, and the bitmap follows from
			// byte 23. On return, address points just past the last bitmap byte.
			kt03.Image[address] = 1;
			Rectangle codedRectangle = EncodeCoordinates(kt03, rectangle);
			kt03.Image[address+1] = (byte)(codedRectangle.X & 0xFF);
			kt03.Image[address+2] = (byte)(codedRectangle.X >> 8);
			kt03.Image[address+3] = (byte)(codedRectangle.Y & 0xFF);
			kt03.Image[address+4] = (byte)(codedRectangle.Y >> 8);
			kt03.Image[address+5] = (byte)(codedRectangle.Right & 0xFF);
			kt03.Image[address+6] = (byte)(codedRectangle.Right >> 8);
			kt03.Image[address+7] = (byte)(codedRectangle.Bottom & 0xFF);
			kt03.Image[address+8] = (byte)(codedRectangle.Bottom >> 8);
			kt03.Image[address+9] = 0x00;
			for (int i = 10; i < 17; i++) kt03.Image[address+i] = 0xFF;
			kt03.Image[address+17] = 0x17;
			kt03.Image[address+18] = 0x00;
			for (int i = 19; i < 23; i++) kt03.Image[address+i] = 0xFF;
			int index = address + 23;
			foreach (byte b in kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle)))
				kt03.Image[index++] = b;
			address = index;
		}

		public static DrawTextObject Decode(KT03 kt03, int address)
		{
			DrawTextObject obj = new DrawTextObject();
			// Decode reads only the geometry and keeps the default text. x2/y2 are exclusive, as
			// Encode writes them, so right 11 and left 1 give width 10.
			int x1 = kt03.Image[address+1] + (kt03.Image[address+2] << 8);
			int y1 = kt03.Image[address+3] + (kt03.Image[address+4] << 8);
			int x2 = kt03.Image[address+5] + (kt03.Image[address+6] << 8);
			int y2 = kt03.Image[address+7] + (kt03.Image[address+8] << 8);
			obj.Rectangle = DecodeCoordinates(kt03, new Rectangle(x1, y1, x2 - x1, y2 - y1));
			return obj;
		}
	}
}
