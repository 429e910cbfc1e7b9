/*
 * Builds fresh configurations through the ModelTests helpers, changes a few items, and checks what
 * comes back out of them. The checks cover encode and decode (directly and through a dump file),
 * CCL text, changed-item detection with its IoMap address ranges, conversion to another file
 * system, event log text, response export and IoMap file parsing. Where a test reads decoded
 * values, Encode runs on the source configuration first. Several tests call
 * Response.EncodeResponses before the responses are compared, written as CCL or exported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Comfort;
using Xunit;

namespace Comfort.Tests
{
	public class ConfigurationJobsTests
	{
		[Fact]
		public void ResponseAndTimeProgramSurviveDumpAndDecode()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			string[] source = { "Output " + configuration.Outputs[2].Name + " On" };
			ModelTests.AddResponse(configuration, "Lights", source);
			// The second program is used, so the check on TimePrograms[0] can show that decoding
			// enables only the program that was set.
			TimeProgram program = configuration.TimePrograms[1];
			program.ResponseName = "Lights";
			program.Time = "07:45";
			program.TimeProgramDaysDisplay = ConfigItem.Days.Monday | ConfigItem.Days.Holiday;
			program.Enabled = true;
			configuration.Encode();
			string dump = Path.GetTempFileName();
			configuration.WriteDump(dump);

			// The dump gives a new configuration whose items hold values only after Initialize and
			// then Decode have run. That is why both come before any assertion.
			Configuration decoded = Configuration.ReadDump(dump, "PanelTouch");
			File.Delete(dump);
			decoded.Initialize(ModelTests.Settings(), false);
			decoded.Decode(null);
			Assert.Equal(source, decoded.Responses[0].ActionSource);
			TimeProgram result = decoded.TimePrograms[1];
			// Compared with the decoded response's name, so the time program is shown to point at
			// the response that came back, not only at a string that was kept.
			Assert.Equal(decoded.Responses[0].Name, result.ResponseName);
			Assert.Equal("07:45", result.Time);
			// TimeProgramDaysDisplay was the setter; the stored TimeProgramDays of the original
			// program is the value that must survive.
			Assert.Equal(program.TimeProgramDays, result.TimeProgramDays);
			Assert.True(result.Enabled);
			Assert.False(decoded.TimePrograms[0].Enabled);
		}

		/// <summary>
		/// Both a four-digit and a five-digit code must come back unchanged from the encoded image.
		/// </summary>
		[Theory]
		[InlineData("1234")]
		[InlineData("12345")]
		public void SignInCodeSurvivesEncodeAndDecode(string code)
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			configuration.Authorisations[2].PlainSignInCode = code;
			configuration.Encode();

			Configuration decoded = ModelTests.Decode(configuration);
			Assert.Equal(code, decoded.Authorisations[2].PlainSignInCode);
		}

		[Fact]
		public void CclNamesZonesAndResponses()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			ModelTests.AddResponse(configuration, "Lights", "Bypass Zone05");
			configuration.TimePrograms[0].TimeProgramDaysDisplay = ConfigItem.Days.Tuesday | ConfigItem.Days.Holiday;
			configuration.TimePrograms[0].Time = "07:45";
			Response.EncodeResponses(configuration);
			// Set after EncodeResponses; the CCL must still show it as Yes.
			configuration.Modules.UseBranchActions = true;
			// A culture whose time separator is not a colon.
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator = ".";
			string ccl;
			try { ccl = configuration.ToCCL(); }
			finally { CultureInfo.CurrentCulture = culture; }
			// Despite the "." separator, "07:45" must still come out as Hours=07, Minutes=45, so
			// the CCL time does not follow the current culture.
			Assert.Contains("TimeProgram=" + configuration.TimePrograms[0].Name + ", Tue=Yes, Hol=Yes, Hours=07, Minutes=45", ccl);
			Assert.Contains("UseBranchActions=Yes", ccl);
			Assert.StartsWith("Version=18", ccl);
			// Zones[4] carries the default name Zone05 and number 5, one more than its index.
			Assert.Contains("Zone=Zone05, Number=5,", ccl);
			// Newlines are normalised to \r\n, so the expected block matches whatever
			// Environment.NewLine is.
			Assert.Contains("Response=Lights, Number=1, Description=\"\"\r\nBypass Zone05\r\n! ActionCodes=75,5, 255\r\nEnd Response", ccl.Replace(Environment.NewLine, "\r\n"));
		}

		[Fact]
		public void ChangedItemsGiveTheirAddressRanges()
		{
			Configuration last = ModelTests.NewConfiguration(18);
			Configuration configuration = ModelTests.NewConfiguration(18);
			configuration.Zones[4].Name = "Hall";
			ModelTests.AddResponse(configuration, "Lights", "Bypass Hall");
			Response.EncodeResponses(configuration);
			// Only the zone rename and the added response differ from last, and the types come
			// back in the order Zone, then Response.
			List<Type> types = configuration.GetChangedItems(last);
			Assert.Equal(new[] { typeof(Zone), typeof(Response) }, types);

			List<IoMapRange> ranges = configuration.GetIoMapRange(types);
			int total = IoMapRange.GetTotalLength(ranges);
			IoMapRange.Consolidate(ranges);
			Assert.Contains(ranges, r => r.Start == configuration.IoMap.GetValue("RespAddr"));
			// After Consolidate the ranges are sorted and leave a gap of at least one address. For
			// example, 10..19 followed by 20..29 would fail, because 20 is not greater than 19 +
			// 1; such ranges must have been merged.
			for (int i = 1; i < ranges.Count; i++)
				Assert.True(ranges[i].Start > ranges[i - 1].End() + 1);
			Assert.True(IoMapRange.GetTotalLength(ranges) <= total);
		}

		[Fact]
		public void IdenticalConfigurationsHaveNoChangedItems()
		{
			Configuration last = ModelTests.NewConfiguration(18);
			Configuration configuration = ModelTests.NewConfiguration(18);
			ModelTests.AddResponse(last, "Lights", "Bypass Zone05");
			ModelTests.AddResponse(configuration, "Lights", "Bypass Zone05");
			// Both configurations get the same response, so no types differ, even without
			// EncodeResponses.
			Assert.Empty(configuration.GetChangedItems(last));
		}

		[Fact]
		public void DecodedZoneKeepsPartitionAndAnnounce()
		{
			// File system 34, where Partition and Announce of a zone must survive encode and
			// decode.
			Configuration configuration = ModelTests.NewConfiguration(34);
			configuration.Zones[2].Partition = 2;
			configuration.Zones[2].Announce = true;
			configuration.Encode();
			Zone zone = ModelTests.Decode(configuration).Zones[2];
			Assert.Equal(2, zone.Partition);
			Assert.True(zone.Announce);
		}

		[Fact]
		public void DecodedResponsesNameTheDecodedZones()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			configuration.Zones[11].Name = "Garage";
			ModelTests.AddResponse(configuration, "Shut", "Bypass Garage");
			configuration.Encode();
			// The decoded source names the zone Garage, so decoding turns zone references into the
			// names of the decoded zones.
			Assert.Equal(new[] { "Bypass Garage" }, ModelTests.Decode(configuration).Responses[0].ActionSource);
		}

		[Fact]
		public void ConvertResizesToTheOtherFileSystem()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			ModelTests.AddResponse(configuration, "Lights", "Bypass Zone05");
			Configuration converted = configuration.ToFileSystem(34);
			Assert.Equal(34, converted.FileSystem);
			Assert.Equal(1, converted.DspType);
			// The zone array is resized to the ZoneCount of the new file system's IoMap, while
			// names and response sources carry over.
			Assert.Equal(converted.IoMap.GetValue("ZoneCount"), converted.Zones.Length);
			Assert.NotEqual(configuration.Zones.Length, converted.Zones.Length);
			Assert.Equal("Zone05", converted.Zones[4].Name);
			Assert.Equal(new[] { "Bypass Zone05" }, converted.Responses[0].ActionSource);
			Configuration fresh = ModelTests.NewConfiguration(34);
			Assert.Equal(fresh.AlarmTypes.Length, converted.AlarmTypes.Length);
			Assert.Equal(fresh.ZoneTypes.Length, converted.ZoneTypes.Length);
			Assert.Equal(18, configuration.FileSystem);
			converted.Encode();
			// After Encode, byte 2 of the image holds the file system number.
			Assert.Equal(34, converted.Image[2]);
		}

		[Fact]
		public void EventEntryNamesItsParameter()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			configuration.Zones[4].Name = "Hall";
			// LoadConfig runs before FormatEntry; the first entry shows the zone by its configured
			// name Hall and its number 5.
			EventLog.LoadConfig();
			Assert.Equal("03/15 14:23 Zone trouble Hall (5)", EventLog.FormatEntry(configuration, "EV01031514230305"));
			Assert.Equal("03/15 14:23 Armed Night", EventLog.FormatEntry(configuration, "EV01031514230502"));
		}

		[Fact]
		public void ExportTakesWhatTheResponsesReference()
		{
			Configuration configuration = ModelTests.NewConfiguration(18);
			ModelTests.AddResponse(configuration, "Lights", "Output " + configuration.Outputs[2].Name + " On");
			ModelTests.AddResponse(configuration, "Night", "Do Lights", "Bypass Zone05");
			Response.EncodeResponses(configuration);
			string file = Path.GetTempFileName();
			// Only Night is asked for. Lights comes with it through "Do Lights", after Night,
			// together with the one zone and the one output the two responses use.
			ResponseCollection.Export(configuration, new[] { "Night" }, file);

			ResponseCollection collection = Util.XmlDeserialize<ResponseCollection>(file);
			File.Delete(file);
			Assert.Equal(new[] { "Night", "Lights" }, collection.Responses.ConvertAll(r => r.Name));
			Assert.Equal("Zone05", Assert.Single(collection.Zones).Name);
			Assert.Equal(configuration.Outputs[2].Name, Assert.Single(collection.Outputs).Name);
		}

		[Fact]
		public void IoMapRejectsMissingBlockAndBadLine()
		{
			string file = Path.GetTempFileName();
			// A line ">N" starts the block for file system N, and entries below it are key=value.
			// Block 20 holds a line without "=", and there is no block 19.
			File.WriteAllText(file, ">18\nmodel=Std18\nZoneCount=32\n>20\nZoneCount 32\n");
			// With true as the second argument, the lowercase key still finds ZoneCount.
			Assert.Equal(32, new IoMap(file, 18).GetValue("zonecount", true));
			// Both failures throw a plain Exception, since Assert.Throws matches the exact type.
			Exception missing = Assert.Throws<Exception>(() => new IoMap(file, 19));
			Exception bad = Assert.Throws<Exception>(() => new IoMap(file, 20));
			File.Delete(file);
			Assert.Contains("No definitions found", missing.Message);
			Assert.Contains("Invalid entry", bad.Message);
		}
	}
}
