// Stand-in for the ReportPrinting report layout library: text styles, including the shared ones the builder uses.
using System.Drawing;

namespace ReportPrinting
{
	public class TextStyle
	{
		public static TextStyle Normal { get; private set; }
		public static TextStyle PageHeader { get; private set; }
		public static TextStyle TableHeader { get; private set; }
		public static TextStyle TableRow { get; private set; }

		static TextStyle()
		{
			ResetStyles();
		}

		private TextStyle()
		{
		}

		public TextStyle(TextStyle style)
		{
			FontFamily = style.FontFamily;
			Size = style.Size;
			Bold = style.Bold;
			MarginNear = style.MarginNear;
			MarginFar = style.MarginFar;
			MarginTop = style.MarginTop;
		}

		public FontFamily FontFamily { get; set; }
		public float Size { get; set; }
		public bool Bold { get; set; }
		public float MarginNear { get; set; }
		public float MarginFar { get; set; }
		public float MarginTop { get; set; }

		public static void ResetStyles()
		{
			Normal = new TextStyle { FontFamily = FontFamily.GenericSansSerif, Size = 10f };
			PageHeader = new TextStyle(Normal);
			TableHeader = new TextStyle(Normal) { Bold = true };
			TableRow = new TextStyle(Normal);
		}

		public void SetFromFont(Font font)
		{
			FontFamily = font.FontFamily;
			Size = font.SizeInPoints;
			Bold = font.Bold;
		}
	}
}
