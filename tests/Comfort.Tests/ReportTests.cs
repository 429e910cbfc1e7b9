/*
 * Builds the printed report of a configuration and inspects it through its sections. MakeReport
 * runs BuildReport into a ReportDocument, Flatten lists the nested sections in document order,
 * Table finds a table by the heading text placed before it, and Column reads one column as
 * strings. The tests check the table count, table contents, hidden columns and values shown as
 * text.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Comfort;
using ReportPrinting;
using Xunit;

namespace Comfort.Tests
{
	public class ReportTests
	{
		/// <summary>
		/// ModelTests.Settings supplies the settings, and "test.cclx" is passed as the file name.
		/// </summary>
		static List<ReportSection> MakeReport(Configuration configuration)
		{
			BuildReport report = new BuildReport(configuration, ModelTests.Settings(), "test.cclx");
			report.MakeDocument(new ReportDocument());
			List<ReportSection> sections = new List<ReportSection>();
			Flatten(report.Builder.Sections, sections);
			return sections;
		}

		/// <summary>
		/// Each layout is listed before the sections it holds, which keeps document order. Table
		/// relies on that order when it takes the first table after a heading.
		/// </summary>
		static void Flatten(List<ReportSection> from, List<ReportSection> to)
		{
			foreach (ReportSection section in from)
			{
				to.Add(section);
				if (section is SectionLayout)
					Flatten(((SectionLayout)section).Sections, to);
			}
		}

		static DataView Table(List<ReportSection> sections, string heading)
		{
			// The heading is the assertion message, so a missing heading names itself. The table
			// taken is the first SectionTable at or after the heading.
			int index = sections.FindIndex(section => section is SectionText && ((SectionText)section).Text.Trim() == heading);
			Assert.True(index >= 0, heading);
			return ((SectionTable)sections.Skip(index).First(section => section is SectionTable)).DataView;
		}

		static List<string> Column(DataView view, string column)
		{
			return view.Cast<DataRowView>().Select(row => row[column].ToString()).ToList();
		}

		[Fact]
		public void ReportHoldsEachSectionWithItsItems()
		{
			Configuration configuration = ModelTests.NewConfiguration(34);
			configuration.Zones[0].Name = "FrontDoor";
			string output = configuration.Outputs[1].Name;
			ModelTests.AddResponse(configuration, "Chime", "Output " + output + " On");
			List<ReportSection> sections = MakeReport(configuration);

			// 38 tables for the 34-zone configuration built here.
			Assert.Equal(38, sections.OfType<SectionTable>().Count());
			Assert.Contains("FrontDoor", Column(Table(sections, Zone.GetHeading()), "Name"));
			Assert.Contains("Output " + output + " On", Column(Table(sections, "Responses"), "Source"));
		}

		[Fact]
		public void HiddenPropertiesAreLeftOutOfTheirTable()
		{
			Configuration configuration = ModelTests.NewConfiguration(34);
			DataColumnCollection columns = Table(MakeReport(configuration), Zone.GetHeading()).Table.Columns;
			Assert.True(columns.Contains("Partition"));
			// ZoneWord1 is never a column. Partition is one until the first zone's ShowFull is
			// cleared.
			Assert.False(columns.Contains("ZoneWord1"));

			configuration.Zones[0].ShowFull = false;
			Assert.False(Table(MakeReport(configuration), Zone.GetHeading()).Table.Columns.Contains("Partition"));
		}

		[Fact]
		public void DisplayedAsValueShowsItsText()
		{
			Configuration configuration = ModelTests.NewConfiguration(34);
			configuration.Zones[0].EntryPath = true;
			configuration.Zones[1].EntryPath = false;
			List<string> entries = Column(Table(MakeReport(configuration), Zone.GetHeading()), "Entry");
			// The EntryPath bool shows in the Entry column as Yes and No.
			Assert.Equal(new[] { "Yes", "No" }, entries.Take(2));
		}
	}
}
