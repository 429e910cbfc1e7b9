/*
 * Provides console commands that work on the configuration model without a panel. Each is
 * registered by its Command attribute with a name and a usage line, and takes its arguments by the
 * positions shown there. Most commands load a .cclx with Load. They then change it and write it
 * back with Save, or print something derived from it. Commands that change responses encode them
 * again before saving, so the stored encoding follows the edited source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Comfort;

namespace ComfortExample
{
	/// <summary>
	/// The configuration model's jobs: create, edit responses, encode, decode, CCL, compare, convert, event log, export.
	/// </summary>
	partial class Program
	{
		[Command("new", "<fs> <file.cclx>")]
		static void New(string[] args)
		{
			// Example: "new 26 x.cclx" passes 0 as the second constructor argument, and 27 or more
			// passes 1.
			int fileSystem = int.Parse(args[0]);
			Configuration configuration = new Configuration(fileSystem, fileSystem < 27 ? 0 : 1, true, "PanelTouch");
			configuration.Initialize(Settings(), false);
			Save(configuration, args[1]);
			PrintSummary(configuration);
		}

		[Command("add-response", "<file.cclx> <name> <source line>...")]
		static void AddResponse(string[] args)
		{
			Configuration configuration = Load(args[0]);
			// The new number is one past the current count, so 12 responses give response 13.
			Response response = new Response(configuration, configuration.Responses.Count + 1, args[1]);
			// Every argument after the name is one source line of the response.
			Compile(configuration, response, args.Skip(2).ToArray());
			configuration.Responses.Add(response);
			// Encoding runs after the response joins the list, so it is included.
			Response.EncodeResponses(configuration);
			Save(configuration, args[0]);
			Console.WriteLine("Response {0} {1}: {2}", response.Number, response.Name, string.Join(" / ", response.ActionSource));
		}

		[Command("encode", "<file.cclx> <dump.bin>")]
		static void Encode(string[] args)
		{
			Configuration configuration = Load(args[0]);
			configuration.Encode();
			configuration.WriteDump(FullPath(args[1]));
			// The byte count is read back from the file just written.
			Console.WriteLine("{0} responses encoded; {1} bytes written to {2}", configuration.Responses.Count, new FileInfo(FullPath(args[1])).Length, args[1]);
		}

		[Command("decode", "<dump.bin> <file.cclx>")]
		static void Decode(string[] args)
		{
			Configuration configuration = Configuration.ReadDump(FullPath(args[0]), "PanelTouch");
			configuration.Initialize(Settings(), false);
			// Decoding follows Initialize, the same order New uses before saving.
			configuration.Decode(null);
			Save(configuration, args[1]);
			Console.WriteLine("File system {0}: {1} response slots", configuration.FileSystem, configuration.Responses.Count);
			foreach (Response response in configuration.Responses)
			{
				// Slots with no source lines are counted in the total but not printed.
				if (response.ActionSource.Length == 0)
					continue;
				Console.WriteLine("{0} {1}", response.Number, response.Name);
				foreach (string line in response.ActionSource)
					Console.WriteLine("\t" + line);
			}
		}

		[Command("ccl", "<file.cclx>")]
		static void Ccl(string[] args)
		{
			Console.Write(Load(args[0]).ToCCL());
		}

		[Command("diff", "<old.cclx> <new.cclx>")]
		static void Diff(string[] args)
		{
			Configuration last = Load(args[0]);
			Configuration configuration = Load(args[1]);
			// The old file is the baseline: types changed in the new file give the ranges to
			// report.
			List<Type> types = configuration.GetChangedItems(last);
			List<IoMapRange> ranges = configuration.GetIoMapRange(types);
			IoMapRange.Consolidate(ranges);
			foreach (Type type in types)
				Console.WriteLine("changed: " + type.Name);
			foreach (IoMapRange range in ranges)
				Console.WriteLine("range: 0x{0:X4}-0x{1:X4} ({2} bytes)", range.Start, range.End(), range.Length);
			Console.WriteLine("total: {0} bytes", IoMapRange.GetTotalLength(ranges));
		}

		[Command("convert", "<file.cclx> <fs> <out.cclx>")]
		static void Convert(string[] args)
		{
			// The converted configuration is saved to the third argument; the input file is not
			// written.
			Configuration configuration = Load(args[0]).ToFileSystem(int.Parse(args[1]));
			Save(configuration, args[2]);
			PrintSummary(configuration);
		}

		[Command("event", "<file.cclx> <entry>")]
		static void Event(string[] args)
		{
			// The event log configuration is loaded before formatting, as the panel's event log
			// read does.
			EventLog.LoadConfig();
			Console.WriteLine(EventLog.FormatEntry(Load(args[0]), args[1]));
		}

		[Command("export", "<file.cclx> <out.xml> <response>...")]
		static void Export(string[] args)
		{
			// Every argument from the third on names a response to export.
			ResponseCollection.Export(Load(args[0]), args.Skip(2).ToArray(), FullPath(args[1]));
			Console.WriteLine("Exported to {0}", args[1]);
		}

		static void PrintSummary(Configuration configuration)
		{
			Console.WriteLine("File system {0} ({1}): {2} zones, {3} outputs, {4} counters, {5} responses",
				configuration.FileSystem, configuration.IoMap.Model, configuration.Zones.Length, configuration.Outputs.Length,
				configuration.Counters.Length, configuration.Responses.Count);
		}
	}
}
