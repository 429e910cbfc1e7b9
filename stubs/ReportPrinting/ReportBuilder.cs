// Stand-in for the ReportPrinting report layout library: the builder and the sections it keeps in order for the document to print.
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace ReportPrinting
{
	public class ReportSection
	{
		public HorizontalAlignment HorizontalAlignment { get; set; }
	}

	public class SectionText : ReportSection
	{
		public SectionText(string text, TextStyle style)
		{
			Text = text;
			Style = style;
		}

		public string Text { get; }
		public TextStyle Style { get; }
	}

	public class SectionPageBreak : ReportSection
	{
		public SectionPageBreak(PageOrientation orientation)
		{
			Orientation = orientation;
		}

		public PageOrientation Orientation { get; }
	}

	public class SectionTable : ReportSection
	{
		public SectionTable(DataView dataView)
		{
			DataView = dataView;
		}

		public DataView DataView { get; }
		public bool SuppressHeaderRow { get; set; }
		public TextStyle HeaderStyle { get; } = new TextStyle(TextStyle.TableHeader);
		public TextStyle RowStyle { get; } = new TextStyle(TextStyle.TableRow);
		public List<DataColumn> Columns { get; } = new List<DataColumn>();
		public List<string> Headers { get; } = new List<string>();
	}

	public class SectionLayout : ReportSection
	{
		public List<ReportSection> Sections { get; } = new List<ReportSection>();
	}

	public class ReportBuilder
	{
		private Stack<SectionLayout> layouts = new Stack<SectionLayout>();
		private SectionTable table;

		public ReportBuilder(ReportDocument document)
		{
			Document = document;
			document.Builder = this;
			layouts.Push(new SectionLayout());
		}

		public ReportDocument Document { get; }
		public ReportSection CurrentSection { get; private set; }
		public Pen DefaultTablePen { get; set; }
		public float MaxDetailRowHeight { get; set; }
		public string[] PageHeader { get; private set; }
		public TextStyle PageHeaderStyle { get; private set; } = new TextStyle(TextStyle.PageHeader);
		public string PageFooter { get; private set; }
		public HorizontalAlignment PageFooterAlignment { get; private set; }
		public bool PageHeaderLine { get; private set; }
		public bool PageFooterLine { get; private set; }

		public List<ReportSection> Sections
		{
			get { return layouts.ToArray()[layouts.Count - 1].Sections; }
		}

		private void Add(ReportSection section)
		{
			layouts.Peek().Sections.Add(section);
			CurrentSection = section;
		}

		/// <summary>
		/// The direction is ignored in this stub, which only nests a one-column layout, whereas the
		/// library lays the sections out along the given direction.
		/// </summary>
		public void StartLinearLayout(Direction direction)
		{
			StartColumnLayout(1, 0);
		}

		public void FinishLinearLayout()
		{
			FinishColumnLayout();
		}

		/// <summary>
		/// The column count and gap are ignored here, so the nested sections print one after
		/// another down the page, whereas the library arranges them in columns.
		/// </summary>
		public void StartColumnLayout(int columns, float gap)
		{
			SectionLayout layout = new SectionLayout();
			Add(layout);
			layouts.Push(layout);
		}

		public void FinishColumnLayout()
		{
			CurrentSection = layouts.Pop();
		}

		public void AddPageHeader(string leftEven, string centerEven, string rightEven, string leftOdd, string centerOdd, string rightOdd)
		{
			PageHeader = new[] { leftEven, centerEven, rightEven, leftOdd, centerOdd, rightOdd };
			PageHeaderStyle = new TextStyle(TextStyle.PageHeader);
		}

		public void AddPageHeaderLine()
		{
			PageHeaderLine = true;
		}

		public void AddPageFooter(string text, HorizontalAlignment alignment)
		{
			PageFooter = text;
			PageFooterAlignment = alignment;
		}

		public void AddPageFooterLine()
		{
			PageFooterLine = true;
		}

		public void AddText(string text)
		{
			AddText(text, TextStyle.Normal);
		}

		public void AddText(string text, TextStyle style)
		{
			Add(new SectionText(text, new TextStyle(style)));
		}

		public void AddPageBreak(PageOrientation orientation)
		{
			Add(new SectionPageBreak(orientation));
		}

		public SectionTable AddTable(DataView dataView, bool defaultLayout)
		{
			table = new SectionTable(dataView);
			Add(table);
			return table;
		}

		/// <summary>
		/// The width arguments are not kept in this stub, and each printed column is as wide as its
		/// longest cell text, whereas the library sizes the column from them.
		/// </summary>
		public void AddColumn(DataColumn column, string header, int maxWidth, bool sizeWidthToHeader, bool sizeWidthToContents)
		{
			table.Columns.Add(column);
			table.Headers.Add(header);
		}
	}
}
