// Stand-in for the ReportPrinting report layout library: the document, which prints the builder's sections as plain lines on pages, the maker interface and the layout enums.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace ReportPrinting
{
	public enum PageOrientation { Portrait, Landscape }
	public enum Direction { Down }
	public enum HorizontalAlignment { Left, Right }

	public interface IReportMaker
	{
		void MakeDocument(ReportDocument reportDocument);
	}

	public class ReportDocument : PrintDocument
	{
		private class Line
		{
			public string Text;
			public Font Font;
			public HorizontalAlignment Alignment;
		}

		private class Page
		{
			public bool Landscape;
			public float Height;
			public List<Line> Lines = new List<Line>();
		}

		private List<Page> pages = new List<Page>();
		private int pageIndex;

		public string CurrentPageName { get; set; } = "";
		public Pen ThinPen { get; } = new Pen(Color.Black, 0.01f);
		internal ReportBuilder Builder { get; set; }

		public PrintRange SelectedPrintRange
		{
			get { return PrinterSettings.PrintRange; }
		}

		private static Font GetFont(TextStyle style, bool fixedPitch)
		{
			return new Font(fixedPitch ? FontFamily.GenericMonospace : style.FontFamily, style.Size, style.Bold ? FontStyle.Bold : FontStyle.Regular);
		}

		private float BodyHeight(bool landscape)
		{
			PaperSize paper = DefaultPageSettings.PaperSize;
			Margins margins = DefaultPageSettings.Margins;
			return (landscape ? paper.Width : paper.Height) - margins.Top - margins.Bottom - 2 * (GetFont(Builder.PageHeaderStyle, false).GetHeight(100f) + 5);
		}

		private void AddLine(string text, Font font, HorizontalAlignment alignment)
		{
			Page page = pages[pages.Count - 1];
			float height = font.GetHeight(100f);
			if (page.Lines.Count > 0 && page.Height + height > BodyHeight(page.Landscape))
				pages.Add(page = new Page { Landscape = page.Landscape });
			page.Lines.Add(new Line { Text = text, Font = font, Alignment = alignment });
			page.Height += height;
		}

		private void Lay(ReportSection section)
		{
			if (section is SectionText text)
			{
				// The style's margins are not applied and long lines are not wrapped in this stub,
				// whereas the library indents text by its margins and wraps it to the page.
				Font font = GetFont(text.Style, false);
				foreach (string line in text.Text.Replace("\r", "").Split('\n'))
					AddLine(line, font, text.HorizontalAlignment);
			}
			else if (section is SectionPageBreak pageBreak)
			{
				bool landscape = pageBreak.Orientation == PageOrientation.Landscape;
				if (pages[pages.Count - 1].Lines.Count == 0)
					pages[pages.Count - 1].Landscape = landscape;
				else
					pages.Add(new Page { Landscape = landscape });
			}
			else if (section is SectionTable table && table.Columns.Count > 0)
			{
				// Tables print here as monospaced text, with columns padded by spaces and no ruled
				// lines. The library draws them with its table pens. A table with no columns added
				// prints nothing.
				List<string[]> rows = new List<string[]>();
				if (!table.SuppressHeaderRow)
					rows.Add(table.Headers.ToArray());
				foreach (DataRowView row in table.DataView)
					rows.Add(table.Columns.Select(column => Convert.ToString(row[column.Ordinal]).Replace("\r", "")).ToArray());
				int[] widths = new int[table.Columns.Count];
				foreach (string[] row in rows)
					for (int n = 0; n < widths.Length; n++)
						widths[n] = Math.Max(widths[n], row[n].Split('\n').Max(cell => cell.Length));
				for (int r = 0; r < rows.Count; r++)
				{
					Font font = GetFont(r == 0 && !table.SuppressHeaderRow ? table.HeaderStyle : table.RowStyle, true);
					string[][] cells = rows[r].Select(cell => cell.Split('\n')).ToArray();
					for (int i = 0; i < cells.Max(cell => cell.Length); i++)
						AddLine(string.Join("  ", cells.Select((cell, n) => (i < cell.Length ? cell[i] : "").PadRight(widths[n]))).TrimEnd(), font, HorizontalAlignment.Left);
				}
			}
			else if (section is SectionLayout layout)
			{
				foreach (ReportSection inner in layout.Sections)
					Lay(inner);
			}
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			pages.Clear();
			pages.Add(new Page { Landscape = DefaultPageSettings.Landscape });
			pageIndex = 0;
			foreach (ReportSection section in Builder.Sections)
				Lay(section);
		}

		protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
		{
			e.PageSettings.Landscape = pages[pageIndex].Landscape;
			base.OnQueryPageSettings(e);
		}

		private void DrawLine(Graphics graphics, string text, Font font, HorizontalAlignment alignment, Rectangle bounds, float y)
		{
			float x = alignment == HorizontalAlignment.Right ? bounds.Right - graphics.MeasureString(text, font).Width : bounds.Left;
			graphics.DrawString(text, font, Brushes.Black, x, y);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			Page page = pages[pageIndex];
			Graphics graphics = e.Graphics;
			Rectangle bounds = e.MarginBounds;
			if (page.Landscape && e.PageBounds.Width < e.PageBounds.Height)
			{
				graphics.TranslateTransform(0, e.PageBounds.Height);
				graphics.RotateTransform(-90);
			}
			Font headerFont = GetFont(Builder.PageHeaderStyle, false);
			float headerHeight = headerFont.GetHeight(100f);
			string[] header = Builder.PageHeader ?? new string[6];
			int odd = pageIndex % 2 == 0 ? 3 : 0;
			if (!string.IsNullOrEmpty(header[odd]))
				graphics.DrawString(header[odd], headerFont, Brushes.Black, bounds.Left, bounds.Top);
			if (!string.IsNullOrEmpty(header[odd + 1]))
				graphics.DrawString(header[odd + 1], headerFont, Brushes.Black, bounds.Left + (bounds.Width - graphics.MeasureString(header[odd + 1], headerFont).Width) / 2, bounds.Top);
			if (!string.IsNullOrEmpty(header[odd + 2]))
				DrawLine(graphics, header[odd + 2], headerFont, HorizontalAlignment.Right, bounds, bounds.Top);
			if (Builder.PageHeaderLine)
				graphics.DrawLine(Pens.Black, bounds.Left, bounds.Top + headerHeight + 2, bounds.Right, bounds.Top + headerHeight + 2);
			float y = bounds.Top + headerHeight + 5;
			foreach (Line line in page.Lines)
			{
				DrawLine(graphics, line.Text, line.Font, line.Alignment, bounds, y);
				y += line.Font.GetHeight(100f);
			}
			if (Builder.PageFooter != null)
			{
				float footerTop = bounds.Bottom - headerHeight;
				if (Builder.PageFooterLine)
					graphics.DrawLine(Pens.Black, bounds.Left, footerTop - 2, bounds.Right, footerTop - 2);
				string footer = Builder.PageFooter.Replace("%tp", pages.Count.ToString()).Replace("%p", (pageIndex + 1).ToString());
				DrawLine(graphics, footer, headerFont, Builder.PageFooterAlignment, bounds, footerTop);
			}
			e.HasMorePages = ++pageIndex < pages.Count;
		}
	}
}
