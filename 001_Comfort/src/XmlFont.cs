/*
 * Converts a System.Drawing Font to and from plain attributes that XmlSerializer can write. The
 * Font constructor copies the family name, size, style and unit, and ToFont builds a new Font from
 * those values. A null font leaves the family null, so ToFont gives back null.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace Comfort
{
	/// <summary>
	/// A font as XmlSerializer can write it; a null font is kept as a font without family.
	/// </summary>
	[Serializable]
	public class XmlFont
	{
		private string fontFamily;
		private float size;
		private FontStyle style;
		/// <summary>
		/// Starts as Point, so a null font, or XML without a Unit attribute, still ends up with
		/// Point.
		/// </summary>
		private GraphicsUnit unit = GraphicsUnit.Point;

		public XmlFont()
		{
		}

		public XmlFont(Font font)
		{
			if (font == null)
				return;
			fontFamily = font.FontFamily.Name;
			size = font.Size;
			style = font.Style;
			unit = font.Unit;
		}

		[XmlAttribute]
		public string FontFamily
		{
			get { return fontFamily; }
			set { fontFamily = value; }
		}

		[XmlAttribute]
		public float Size
		{
			get { return size; }
			set { size = value; }
		}

		[XmlAttribute]
		public FontStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		[XmlAttribute]
		public GraphicsUnit Unit
		{
			get { return unit; }
			set { unit = value; }
		}

		public Font ToFont()
		{
			return fontFamily == null ? null : new Font(fontFamily, size, style, unit);
		}
	}
}
