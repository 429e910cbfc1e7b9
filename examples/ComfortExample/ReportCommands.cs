using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using Comfort;
using ReportPrinting;

namespace ComfortExample
{
	/// <summary>
	/// The configuration's printable report, printed through a preview to one PNG file a page.
	/// </summary>
	partial class Program
	{
		[Command("report", "<file.cclx> <page prefix>")]
		static void Report(string[] args)
		{
			Configuration configuration = Load(args[0]);
			ReportDocument document = new ReportDocument();
			new BuildReport(configuration, Settings(), Path.GetFileName(args[0])).MakeDocument(document);
			PreviewPrintController controller = new PreviewPrintController();
			document.PrintController = controller;
			document.Print();
			PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
			for (int n = 0; n < pages.Length; n++)
				pages[n].Image.Save(FullPath(string.Format("{0}{1}.png", args[1], n + 1)), ImageFormat.Png);
			Console.WriteLine("{0} pages written to {1}1.png ... {1}{0}.png", pages.Length, args[1]);
		}
	}
}
