// Stand-in for the ReportPrinting report layout library: the document, the maker interface and the layout enums.
using System.Drawing;
using System.Drawing.Printing;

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
		public string CurrentPageName { get; set; } = "";
		public Pen ThinPen { get; } = new Pen(Color.Black, 0.01f);

		public PrintRange SelectedPrintRange
		{
			get { return PrinterSettings.PrintRange; }
		}
	}
}
