/*
 * Builds a printable report of a Configuration with the ReportPrinting builder. MakeDocument sets
 * page margins and the shared static TextStyle values, adds the page header and footer, and adds a
 * title page unless only the current page is being printed. It then emits the configuration's
 * sections in a fixed order through ConfigItem.Print and ConfigListItem.Print, each handed this
 * object as the IReportMaker, with two tables built here for control menu groups and responses.
 * The document and builder fields are assigned only in MakeDocument, so AddTable and the private
 * table methods depend on it having started the layout first.
 */
namespace Comfort
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Printing;
	using ReportPrinting;

	public class BuildReport : IReportMaker
	{
		private Configuration configuration;
		private SystemSettings systemSettings;
		/// <summary>
		/// Shown in the page header on every page and again on the title page.
		/// </summary>
		private string filename;
		/// <summary>
		/// Null until MakeDocument runs; the Document and Builder properties expose these to the
		/// Print helpers.
		/// </summary>
		private ReportDocument document;
		private ReportBuilder builder;

		public ReportDocument Document
		{
			get { return document; }
		}

		public ReportBuilder Builder
		{
			get { return builder; }
		}

		public BuildReport(Configuration configuration, SystemSettings systemSettings, string filename)
		{
			this.configuration = configuration;
			this.systemSettings = systemSettings;
			this.filename = filename;
		}

		public void MakeDocument(ReportDocument reportDocument)
		{
			this.document = reportDocument;
			PrinterSettings printerSettings = document.PrinterSettings;
			// Margins in System.Drawing.Printing are in hundredths of an inch, so 30 gives 0.3
			// inch on each side.
			printerSettings.DefaultPageSettings.Margins.Left = 30;
			printerSettings.DefaultPageSettings.Margins.Right = 30;
			printerSettings.DefaultPageSettings.Margins.Top = 30;
			printerSettings.DefaultPageSettings.Margins.Bottom = 30;
            // The lines below change static styles such as PageHeader, TableRow and Normal, so
            // resetting first makes each report start from the same base.
            TextStyle.ResetStyles();
			TextStyle Small = new TextStyle(TextStyle.Normal);
			Small.SetFromFont(new Font("Verdana", 7, FontStyle.Regular));
			TextStyle Title = new TextStyle(TextStyle.Normal);
			Title.SetFromFont(new Font("Verdana", 12, FontStyle.Bold));
			TextStyle Heading = new TextStyle(TextStyle.Normal);
			Heading.SetFromFont(new Font("Verdana", 10, FontStyle.Regular));
            TextStyle.PageHeader.FontFamily = new FontFamily("Verdana");
            TextStyle.PageHeader.Size = 7.0f;
            TextStyle.PageHeader.Bold = true;
			TextStyle.TableRow.MarginNear = 0.05f;
			TextStyle.TableRow.MarginFar = 0.05f;
			TextStyle.TableRow.MarginTop = 0.02f;

			// Set up the page footer and header
			builder = new ReportBuilder(reportDocument);
			builder.DefaultTablePen = reportDocument.ThinPen;
			// Everything added up to FinishLinearLayout is stacked vertically in this one layout.
			builder.StartLinearLayout(Direction.Down);
            // The file name goes in the fifth of the six header slots; the other slots are left
            // blank.
            builder.AddPageHeader("", "", "", "", filename, "");
            builder.AddPageHeaderLine();
            // The %p and %tp tokens are left in the text for the report library to fill in with
            // page numbers at print time.
            builder.AddPageFooter("Page %p of %tp", HorizontalAlignment.Right);
			builder.AddPageFooterLine();

			// Printing only the current page skips the cover page; the runs of newlines pad the
			// title and the file name, file system and date block down the page.
			if (document.SelectedPrintRange != PrintRange.CurrentPage)
			{
                builder.AddText("\n\n\n\n\n\n\n" + string.Format("{0} {1}", systemSettings.HardwareProductName, SR.GetString("Configuration"))
                    + "\n\n\n\n\n\n\n", Title);
				builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.Right;
                builder.AddText(filename + "\n\n" + 
                    string.Format("{0} {1}", SR.GetString("FileSystem"), configuration.FileSystem)
                    + "\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n" +
                    string.Format("{0}", DateTime.Now.ToString("MMMM dd yyyy"))
                    ,
				    Heading);
				builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.Right;
			}
			// Set after the cover text so only the sections below use 8-point regular text; styles
			// already copied from Normal keep their own fonts.
			TextStyle.Normal.Size = 8.0f;
			TextStyle.Normal.Bold = false;

            // The order of these calls is the order of sections in the report, with AddControlMenu
            // and AddResponseTable slotted in at fixed points.
            ConfigItem.Print(configuration.ConfigInfo, this, 1, true, PageOrientation.Portrait);
            ConfigItem.Print(configuration.Modules, this, 1, true, PageOrientation.Portrait);
			ConfigItem.Print(configuration.Voice, this, 1, false, PageOrientation.Portrait);
            ConfigListItem.Print(configuration.IrTxs, this, 1, true, PageOrientation.Portrait);
            ConfigListItem.Print(configuration.Tunings, this, 1, true, PageOrientation.Portrait);
            ConfigListItem.Print(configuration.Zones, this, 1, true, PageOrientation.Landscape);
			ConfigListItem.Print(configuration.PhoneNumbers, this, 1, true, PageOrientation.Portrait);
            ConfigItem.Print(configuration.Cms, this, 1, true, PageOrientation.Landscape);
            ConfigListItem.Print(configuration.CMSFormats, this, 1, false, PageOrientation.Landscape);
            ConfigListItem.Print(configuration.Authorisations, this, 1, true);
			ConfigItem.Print(configuration.Arming, this, 1, false);
			ConfigItem.Print(configuration.Status, this, 1, false);
            ConfigListItem.Print(configuration.ZoneTypes, this, 1, true, PageOrientation.Landscape);
            ConfigListItem.Print(configuration.AlarmTypes, this, 1, true, PageOrientation.Landscape);
            ConfigListItem.Print(configuration.NDAlarms, this, 1, true);
			ConfigListItem.Print(configuration.SirenTypes, this, 1, true);
			ConfigListItem.Print(configuration.SoundTypes, this, 1, false);
            ConfigItem.Print(configuration.Dialling, this, 1, true);
            ConfigItem.Print(configuration.Answering, this, 1, false);
            AddControlMenu(configuration);
            ConfigListItem.Print(configuration.KPFunctions, this, 1, true);
			ConfigListItem.Print(configuration.X10Rxs, this, 1, true);
			ConfigListItem.Print(configuration.IrRxs, this, 2, true);
            ConfigListItem.Print(configuration.RoomResponses, this, 1, true, PageOrientation.Landscape);
            ConfigListItem.Print(configuration.ScsRioResponses, this, 1, true);
            ConfigListItem.Print(configuration.Counters, this, 2, true);
            ConfigItem.Print(configuration.MiscellaneousEvents, this, 1, true);
            AddResponseTable(configuration);
            ConfigListItem.Print(configuration.SensorResponses, this, 2, true);
            ConfigListItem.Print(configuration.Holidays, this, 1, true);
            ConfigListItem.Print(configuration.VacationPrograms, this, 1, false);
            ConfigListItem.Print(configuration.TimePrograms, this, 1, true);
            ConfigListItem.Print(configuration.Reminders, this, 1, true);
            ConfigListItem.Print(configuration.Flags, this, 2, true);
			ConfigListItem.Print(configuration.Outputs, this, 4, true);
			ConfigListItem.Print(configuration.Timers, this, 2, true);
			ConfigListItem.Print(configuration.UCMs, this, 1, true);
            ConfigListItem.Print(configuration.X10Txs, this, 3, true);

            builder.AddText("");
			// Closes the linear layout opened by StartLinearLayout above; nothing may be added
			// after this.
			builder.FinishLinearLayout();
		}

		/// <summary>
		/// Adds a bold heading, then a table of every column of the view's underlying table, each
		/// with its caption as header and the same width value of 2000. When columns is above 1,
		/// the table is wrapped in a column layout with a 0.02 gap, and the same test closes it, so
		/// the start and finish stay paired; for example columns 3 gives StartColumnLayout(3, 0.02)
		/// and later FinishColumnLayout, while columns 1 adds neither.
		/// </summary>
		public void AddTable(DataView dataView, string title, int columns, bool suppressHeaderRow)
		{
			TextStyle Heading = new TextStyle(TextStyle.Normal);
			Heading.SetFromFont(new Font("Verdana", 10, FontStyle.Bold));
			builder.AddText(title + "\n\n", Heading);
			if (columns > 1) builder.StartColumnLayout(columns, 0.02f);
			builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.Left;
			TextStyle.TableHeader.Size = 7.0f;
			TextStyle.TableRow.Size = 7.0f;
			SectionTable table = builder.AddTable(dataView, true);
			table.SuppressHeaderRow = suppressHeaderRow;
			builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.Left;
			// Columns come from dataView.Table, so every column of the source table is printed
			// even if the view filters or sorts rows.
			foreach (DataColumn dataColumn in dataView.Table.Columns)
			{
				builder.AddColumn(dataColumn, dataColumn.Caption, 2000, true, true);
			}
			if (columns > 1) builder.FinishColumnLayout();
		}

        /// <summary>
        /// In current-page mode this table is added only when the current page is named
        /// ControlMenuGroups; in every other print range it is always added, on a new portrait
        /// page. Rows form an indented tree: one row per group, one per item with a non-empty
        /// phrase, and one per sub-item with a non-empty phrase, each paired with its wrapped
        /// location text.
        /// </summary>
        private void AddControlMenu(Configuration configuration)
        {
            if (document.SelectedPrintRange == PrintRange.CurrentPage)
            {
                if (document.CurrentPageName != "ControlMenuGroups") return;
            }

            builder.AddPageBreak(PageOrientation.Portrait);

            // Create table
            DataTable table = new DataTable();
            table.Columns.Add(SR.GetString("Menu Item"));
            table.Columns.Add(SR.GetString("Locations"));
            List<string> row;
            string feedback;
            string sub;
            Response response;
            string responseName;
            
            foreach (ControlMenuGroup group in configuration.ControlMenuGroups)
            {
                row = new List<string>();
                row.Add(string.Format("- Control Group {0} - \n", group.Number));
                // The group passes an empty string while items and sub-items pass the group and
                // item numbers, so each row's locations are fetched for its own level.
                row.Add(BreakLocations(group.GetIoData(""), 30));
                table.Rows.Add(row.ToArray());

                foreach (ControlMenuItem item in group.ControlMenuItems)
                {
                    if (item.Phrase.Length == 0) continue;
                    // Control group and item row
                    feedback = item.FeedbackType.ToString();
                    // The feedback text is the enum name, followed by FeedbackName unless the type
                    // is None.
                    if (item.FeedbackType != ControlMenuItem.Feedback.None) feedback += " " + item.FeedbackName;
                    row = new List<string>();
                    row.Add(string.Format("    - {0} - {1}, Feedback = {2}\n", item.Number, item.Phrase, feedback));
                    row.Add(BreakLocations(item.GetIoData(group.Number), 30));
                    table.Rows.Add(row.ToArray());

                    foreach (ControlMenuSubItem subItem in item.ControlMenuSubItems)
                    {
                        if (subItem.Phrase.Length == 0) continue;
                        // Control group, item and sub item row
                        if (subItem.Number < 10) sub = subItem.Number.ToString();
                        else sub = "*";
                        // Lookup is by name; when no response matches, or its description is
                        // empty, only the name is printed.
                        response = (Response)ConfigListItem.GetListItem(configuration.Responses, subItem.ResponseName);
                        responseName = subItem.ResponseName;
                        if (response != null && response.Description.Length > 0)
                            responseName += string.Format(" [{0}]", response.Description);
                        row = new List<string>();
                        row.Add(string.Format("        - {0} - {1}, Response = {2}\n", sub, subItem.Phrase,
                            responseName));
                        row.Add(BreakLocations(subItem.GetIoData(group.Number, item.Number), 30));
                        table.Rows.Add(row.ToArray());
                    }
                }
            }

            TextStyle Heading = new TextStyle(TextStyle.Normal);
            Heading.SetFromFont(new Font("Verdana", 10, FontStyle.Bold));
            builder.AddText(SR.GetString("ControlMenu") + "\n\n", Heading);
            builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.Left;
            // Caps how tall a detail row may grow, since the location and response cells can wrap
            // over many lines.
            builder.MaxDetailRowHeight = 4.0f;
            TextStyle.TableHeader.Size = 7.0f;
            TextStyle.TableRow.Size = 7.0f;
            SectionTable reportTable = builder.AddTable(table.DefaultView, true);
            builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.Left;
            foreach (DataColumn dataColumn in table.Columns)
            {
                builder.AddColumn(dataColumn, dataColumn.Caption, 2000, true, true);
            }
        }

        private void AddResponseTable(Configuration configuration)
        {
            // Same current-page guard as AddControlMenu, keyed on the page name Responses; the
            // table goes on a new landscape page.
            if (document.SelectedPrintRange == PrintRange.CurrentPage)
            {
                if (document.CurrentPageName != "Responses") return;
            }

            builder.AddPageBreak(PageOrientation.Landscape);

            // Create table
            DataTable table = new DataTable();
            table.Columns.Add(SR.GetString("NumberShort"));
            table.Columns.Add(SR.GetString("Name"));
            table.Columns.Add(SR.GetString("Description"));
            table.Columns.Add(SR.GetString("Source"));
            table.Columns.Add(SR.GetString("Locations"));
            List<string> row;
            foreach (Response response in configuration.Responses)
            {
                row = new List<string>();
                row.Add(response.Number.ToString());
                row.Add(response.Name);
                // Wraps the description at spaces to 50 and joins the code lines with CRLF so each
                // code line sits on its own line inside the Source cell.
                row.Add(Util.BreakLine(response.Description, ' ', 50));
                row.Add(string.Join("\r\n", response.GetCodeLines(false, true)));
                row.Add(BreakLocations(response.GetIoData(""), 30));
                table.Rows.Add(row.ToArray());
            }

            TextStyle Heading = new TextStyle(TextStyle.Normal);
            Heading.SetFromFont(new Font("Verdana", 10, FontStyle.Bold));
            builder.AddText(SR.GetString("Responses") + "\n\n", Heading);
            builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.Left;
            builder.MaxDetailRowHeight = 4.0f;
            TextStyle.TableHeader.Size = 7.0f;
            TextStyle.TableRow.Size = 7.0f;
            SectionTable reportTable = builder.AddTable(table.DefaultView, true);
            builder.CurrentSection.HorizontalAlignment = HorizontalAlignment.Left;
            foreach (DataColumn dataColumn in table.Columns)
            {
                builder.AddColumn(dataColumn, dataColumn.Caption, 2000, true, true);
            }
        }

        /// <summary>
        /// Splits the location data at semicolons, trims each part, wraps it at commas to
        /// maximumLength, and puts each part on its own line. For example "A, B; C" becomes "A, B"
        /// and "C" on two lines. An empty string yields a single empty part and so an empty result;
        /// ioData must not be null, or Split throws.
        /// </summary>
        string BreakLocations(string ioData, int maximumLength)
        {
            string[] sections = ioData.Split(';');
            for (int n = 0; n < sections.Length; n++)
            {
                sections[n] = Util.BreakLine(sections[n].Trim(), ',', maximumLength);
            }
            return string.Join(Environment.NewLine, sections);
        }
	}
}
