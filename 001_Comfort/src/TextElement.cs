/*
 * Holds one styled string with its font, color, alignment and box, and draws it into a Graphics.
 * The box only grows during Draw, so it ends at least as large as the text last measured. TextFont
 * is excluded from XML, and the Font property carries the font as an XmlFont instead.
 */
using System;
using System.Text;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Comfort
{
	[Serializable]
	public class TextElement
	{
		private string text;
		private Font font;
		private Color foreColor = Color.Black;
		private Rectangle rectangle;
		private ContentAlignment textAlign = ContentAlignment.MiddleCenter;

		[SRDisplayName("TextString")]
		[SRCategory("VisualProperties")]
		[SRDescription("_Text")]
		[VisualHint.SmartPropertyGrid.SortedProperty(11)]
		[XmlAttribute]
		public string Text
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
		
		[VisualHint.SmartPropertyGrid.SortedProperty(12)]
		[SRDisplayName("Font")]
		[SRDescription("_Font")]
		[SRCategory("VisualProperties")]
		[XmlIgnore]
		public Font TextFont
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public Color ForeColor
		{
			get
			{
				return foreColor;
			}
			set
			{
				foreColor = value;
			}
		}

		/// <summary>
		/// XML form of TextFont: get wraps the current Font, and set rebuilds a Font from the
		/// stored value.
		/// </summary>
		[Browsable(false)]
		public XmlFont Font
		{
			get
			{
				return new XmlFont(font);
			}
			set
			{
				font = value.ToFont();
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public Rectangle Rectangle
		{
			get
			{
				return rectangle;
			}
			set
			{
				rectangle = value;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public ContentAlignment TextAlign
		{
			get
			{
				return textAlign;
			}
			set
			{
				textAlign = value;
			}
		}

		/// <summary>
		/// The default is empty text in 7pt regular Arial, with a zero-size box at the origin.
		/// </summary>
		public TextElement()
			: this(0, 0, "", new Font("Arial", 7.0f, FontStyle.Regular))
		{
		}

		public TextElement(int x, int y, string text, Font font)
		{
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = 0;
			rectangle.Height = 0;

			this.text = text;
			this.font = font;
		}

		public override string ToString()
		{
			// Empty text gives an empty string. Otherwise "Hi" in 7pt regular Arial gives "\"Hi\"
			// (Arial, 7pt)", and a bold font adds ", style=Bold" inside the parentheses.
			if (text.Length == 0) return "";
			StringBuilder style = new StringBuilder();
			if (TextFont.Bold) style.Append(", Bold");
			if (TextFont.Italic) style.Append(", Italic");
			if (TextFont.Underline) style.Append(", Underline");
			if (TextFont.Strikeout) style.Append(", Strikeout");
			if (style.Length > 0)
			{
				style.Remove(0, 2);
				style.Insert(0, ", style=");
			}
			return string.Format("\"{0}\" ({1}, {2}pt{3})", text, TextFont.Name, TextFont.SizeInPoints, style);
		}

		public TextElement Clone()
		{
			TextElement textElement = new TextElement();
			textElement.text = text;
			// The Font object is shared with the copy, not duplicated.
			textElement.font = font;
			textElement.foreColor = foreColor;
			textElement.rectangle = rectangle;
			textElement.textAlign = textAlign;
			return textElement;
		}

		public void Draw(Graphics g)
		{
			Brush textBrush = new SolidBrush(foreColor);
			SizeF stringSize = g.MeasureString(text, font);
			Size textSize = new Size((int)stringSize.Width, (int)stringSize.Height);
			// The box is enlarged to the truncated measured size, so the alignment below always
			// has room for the text.
			if (rectangle.Width < textSize.Width)
				rectangle.Width = textSize.Width;
			if (rectangle.Height < textSize.Height)
				rectangle.Height = textSize.Height;
			Point textOrigin = DrawArea.GetAlignment(textAlign, rectangle, textSize, 3);
			// Single-bit-per-pixel grid fitting draws text without antialiasing. The setting stays
			// on g after this call.
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			g.DrawString(text, font, textBrush, textOrigin);
			textBrush.Dispose();
		}
	}
}
