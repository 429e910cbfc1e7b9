// Stand-in for the Comfort panel and its UCM, a device: the command line that starts it on a loopback port.
using System;
using System.Collections.Generic;
using System.Threading;

namespace ComfortPanelStandIn
{
	static class Program
	{
		const string usage = "usage: ComfortPanelStandIn --port N --code CODE[:USER] ... [--filesystem N] [--zones N] [--outputs N] [--flags N] [--rio N] [--module XX=TTMMNN] ...";

		static int Main(string[] args)
		{
			Dictionary<string, int> options = new Dictionary<string, int>() { { "--port", 1001 }, { "--zones", 16 }, { "--outputs", 16 }, { "--flags", 32 }, { "--rio", 16 }, { "--filesystem", 0 } };
			List<string> codes = new List<string>(), modules = new List<string>();
			Panel panel;
			int port;
			try
			{
				for(int i = 0; i + 1 < args.Length; i += 2)
				{
					if(args[i] == "--code") codes.Add(args[i + 1]);
					else if(args[i] == "--module") modules.Add(args[i + 1]);
					else if(options.ContainsKey(args[i])) options[args[i]] = int.Parse(args[i + 1]);
					else throw new ArgumentException("unknown option " + args[i]);
				}
				panel = new Panel(options["--zones"], options["--outputs"], options["--flags"], options["--rio"]) { FileSystem = options["--filesystem"], Echo = true };
				foreach(string code in codes)
				{
					string[] parts = code.Split(':');
					panel.Codes[parts[0]] = parts.Length > 1 ? int.Parse(parts[1]) : panel.Codes.Count + 1;
				}
				foreach(string module in modules) panel.Modules[Convert.ToInt32(module.Substring(0, 2), 16)] = module.Substring(3);
				port = panel.Start(options["--port"]);
			}
			catch(Exception ex)
			{
				Console.Error.WriteLine("{0}\n{1}", ex.Message, usage);
				return 1;
			}
			Console.WriteLine("Comfort panel stand-in on 127.0.0.1:{0}, codes: {1}", port, string.Join(" ", codes));
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
