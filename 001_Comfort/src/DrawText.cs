/*
 * Draws a single string in a chosen font and colour, and writes it to and reads it from a KT03
 * byte image. The rectangle starts with zero size, and Draw widens or heightens it to fit the
 * measured text, so the size depends on the last draw. Encode writes a fixed header and a bitmap
 * of the object. Decode restores only the position and size, leaving the text and font at their
 * defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// The text class.
    /// </summary>
    [Serializable]
    [XmlType("Text")]
    public class DrawText : DrawObject
    {
        /// <summary>
        /// ToString reads Length without a null check, so this must not be null when ToString is
        /// called.
        /// </summary>
        private string text;

        /// <summary>
        /// The default text to display.
        /// </summary>
        [SortedPropertyAttribute(11)]
        [XmlAttribute]
        [SRCategoryAttribute("VisualProperties")]
        [SRDisplayName("TextString")]
        [SRDescriptionAttribute("_Text")]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private Font font;

        /// <summary>
        /// The font.
        /// </summary>
        [SRDisplayName("Font")]
        [SortedPropertyAttribute(12)]
        [XmlIgnore]
        [SRDescriptionAttribute("_Font")]
        [SRCategoryAttribute("VisualProperties")]
        public Font TextFont
        {
            get { return font; }
            set { font = value; }
        }
        /// <summary>
        /// Neither shown in the grid nor saved to XML, so a loaded or cloned text is drawn in black
        /// unless code sets the colour.
        /// </summary>
        private Color foreColor = Color.Black;

        /// <summary>
        /// The text color.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        /// <summary>
        /// The font for serialization purposes.
        /// </summary>
        [Browsable(false)]
        public XmlFont Font
        {
            // Font is not serializable as it stands. The XML form goes through the XmlFont
            // wrapper, and a new wrapper is made on each get.
            get { return new XmlFont(font); }
            set { font = value.ToFont(); }
        }
        /// <summary>
        /// Starts at zero width and height. Draw only ever makes it larger.
        /// </summary>
        Rectangle rectangle = new Rectangle();

        /// <summary>
        /// The text's rectangle.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Rectangle Rectangle
        { 
			get { return rectangle; } 
			set { rectangle = value; } 
		}

        /// <summary>
        /// The text's rectangle.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override Rectangle EnclosingRectangle
		{ 
			get { return rectangle; } 
		}
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;

        /// <summary>
        /// The text alignment.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public DrawText()
            : this(0, 0, "", new Font("Arial", 7, FontStyle.Regular))
        {
        }
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public DrawText(int x, int y, string text, Font font)
		{
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = 0;
            rectangle.Height = 0;
			this.text = text;
			this.font = font;
            Initialize();
		}
        /// <summary>
        /// Generate a string for this object
        /// </summary>
        /// <returns>A string description of the object</returns>
        public override string ToString()
        {
            // An empty text gives an empty description, whatever the font is.
            if (text.Length == 0)
                return "";
            StringBuilder sb = new StringBuilder();
            if (TextFont.Bold)
                sb.Append(", Bold");
            if (TextFont.Italic)
                sb.Append(", Italic");
            if (TextFont.Underline)
                sb.Append(", Underline");
            if (TextFont.Strikeout)
                sb.Append(", Strikeout");
            // Each style is appended with a leading ", ". The first separator is then swapped for
            // ", style=". For example, Bold and Italic become ", style=Bold, Italic".
            if (sb.Length > 0) {
                sb.Remove(0, 2);
                sb.Insert(0, ", style=");
            }
            return String.Format("{0} {1}, \"{2}\" ({3}, {4}pt{5})", SR.GetString("TextString"), rectangle, text, TextFont.Name, TextFont.SizeInPoints, sb);
        }

        /// <summary>
        /// Make a copy of the object.
        /// </summary>
        /// <returns>The new copy of object.</returns>
        public override DrawObject Clone()
        {
            // The copy shares the same Font instance. ForeColor and TextAlign are not copied, so
            // the copy gets Black and MiddleCenter.
            DrawText newObject = new DrawText();
            newObject.rectangle = rectangle;
            newObject.text = text;
            newObject.font = font;
            FillDrawObjectFields(newObject, Parent);
            return newObject;
        }
		/// <summary>
		/// Draw the object.
		/// </summary>
        public override void Draw(Graphics g)
		{
			Brush textBrush = new SolidBrush(foreColor);
            // The measured size is truncated to whole pixels, and the rectangle only grows. For
            // example, a 0x0 rectangle with text measuring 42.7 by 11.3 becomes 42 by 11. A later,
            // shorter text leaves it at that size.
            SizeF size = g.MeasureString(text, font);
            Size textSize = new Size((int)size.Width, (int)size.Height);
            if (rectangle.Width < textSize.Width)
                rectangle.Width = textSize.Width;
            if (rectangle.Height < textSize.Height)
                rectangle.Height = textSize.Height;
            Point point = DrawArea.GetAlignment(textAlign, rectangle, textSize, 3);
            // The text is drawn one bit per pixel with grid fitting, so it has no anti-aliased
            // edges.
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            g.DrawString(text, font, textBrush, point);
			textBrush.Dispose();
		}

        /// <summary>
        /// The header has the same coordinate layout as the other drawn objects: kind, then left,
        /// top, right and bottom as little-endian 16-bit values. Byte 17 marks the content as a
        /// bitmap. Bytes 19 to 23 are not written here, and the bitmap starts at address + 24. On
        /// return, address points past it.
        /// </summary>
        public override void Encode(KT03 kt03, ref int address)
        {
            kt03.Image[address] = (byte)KT03.TextKind.Text;
            Rectangle r = EncodeCoordinates(kt03, rectangle);
            kt03.Image[address + 1] = (byte)(r.X & 0xFF);
            kt03.Image[address + 2] = (byte)(r.X >> 8);
            kt03.Image[address + 3] = (byte)(r.Y & 0xFF);
            kt03.Image[address + 4] = (byte)(r.Y >> 8);
            kt03.Image[address + 5] = (byte)(r.Right & 0xFF);
            kt03.Image[address + 6] = (byte)(r.Right >> 8);
            kt03.Image[address + 7] = (byte)(r.Bottom & 0xFF);
            kt03.Image[address + 8] = (byte)(r.Bottom >> 8);
            kt03.Image[address + 9] = 0x00;         //Software.Line.Normal
            kt03.Image[address + 10] = 0xFF;
            kt03.Image[address + 11] = 0xFF;
            kt03.Image[address + 12] = 0xFF;
            kt03.Image[address + 13] = 0xFF;
            kt03.Image[address + 14] = 0xFF;
            kt03.Image[address + 15] = 0xFF;
            kt03.Image[address + 16] = 0xFF;
            kt03.Image[address + 17] = (byte)KT03.TextKind.Bitmap;
            kt03.Image[address + 18] = 0x00;
            int currAddress = address + 24;
            byte[] objBytes = kt03.BitmapToBytes(this, ConstrainCoordinates(kt03, rectangle));
            foreach (byte objByte in objBytes)
                kt03.Image[currAddress++] = objByte;
            address = currAddress;
        }

        /// <summary>
        /// Only the rectangle is read back. The text, font, colour and alignment are left at the
        /// defaults of the parameterless constructor.
        /// </summary>
        public static DrawText Decode(KT03 kt03, int address)
        {
            DrawText text = new DrawText();
            int xLeft = kt03.Image[address + 1] + (kt03.Image[address + 2] << 8);
            int yTop = kt03.Image[address + 3] + (kt03.Image[address + 4] << 8);
            int xRight = kt03.Image[address + 5] + (kt03.Image[address + 6] << 8);
            int yBottom = kt03.Image[address + 7] + (kt03.Image[address + 8] << 8);
            // The stored right and bottom edges are exclusive, so right 30 and left 10 give a width
            // of 20, matching the encoded width.
            text.Rectangle = DecodeCoordinates(kt03, new Rectangle(xLeft, yTop, xRight - xLeft, yBottom - yTop));
            return text;
        }
	}
}
