using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Comfort;

namespace ComfortExample
{
	/// <summary>
	/// Marks a static method of Program taking the command's arguments as a command of the example.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	class CommandAttribute : Attribute
	{
		public string Name;
		public string Usage;

		public CommandAttribute(string name, string usage)
		{
			Name = name;
			Usage = usage;
		}
	}

	/// <summary>
	/// Runs the Comfort library's jobs from the command line; each group of commands lives in its own file.
	/// </summary>
	partial class Program
	{
		static string callerFolder = Environment.CurrentDirectory;
		static StringBuilder usage = new StringBuilder();

		static int Main(string[] args)
		{
			// The library reads its Config files relative to the current folder, as WizComfort sets it.
			Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
			foreach (MethodInfo method in typeof(Program).GetMethods(BindingFlags.Static | BindingFlags.NonPublic))
			{
				CommandAttribute command = (CommandAttribute)Attribute.GetCustomAttribute(method, typeof(CommandAttribute));
				if (command == null)
					continue;
				if (args.Length == 0 || command.Name != args[0])
				{
					usage.AppendLine(string.Format("  {0} {1}", command.Name, command.Usage));
					continue;
				}
				string[] commandArgs = new string[args.Length - 1];
				Array.Copy(args, 1, commandArgs, 0, commandArgs.Length);
				if (commandArgs.Length < command.Usage.Split('<').Length - 1)
				{
					Console.Error.WriteLine("usage: ComfortExample {0} {1}", command.Name, command.Usage);
					return 1;
				}
				try
				{
					method.Invoke(null, new object[] { commandArgs });
					return 0;
				}
				catch (TargetInvocationException ex)
				{
					Console.Error.WriteLine(ex.InnerException.Message);
					return 1;
				}
			}
			Console.Error.Write("usage: ComfortExample <command> <args>, where the commands are:" + Environment.NewLine + usage);
			return 1;
		}

		static SystemSettings Settings()
		{
			SystemSettings settings = new SystemSettings();
			settings.Company = "OpenHome";
			settings.SoftwareProductName = "PanelTouch";
			return settings;
		}

		/// <summary>
		/// Loads a .cclx and compiles each response's actions from its source, the only form the file keeps.
		/// </summary>
		static Configuration Load(string filename)
		{
			Configuration configuration = Util.XmlDeserialize<Configuration>(FullPath(filename));
			configuration.Initialize(Settings(), false);
			foreach (Response response in configuration.Responses)
				Compile(configuration, response, response.ActionSource);
			// Normalising gives the responses their numbers, action codes and references.
			Response.EncodeResponses(configuration);
			return configuration;
		}

		static void Save(Configuration configuration, string filename)
		{
			Util.XmlSerialize(configuration, FullPath(filename));
		}

		/// <summary>
		/// A file named on the command line, relative to the folder the example was started from.
		/// </summary>
		static string FullPath(string filename)
		{
			return Path.Combine(callerFolder, filename);
		}

		static void Compile(Configuration configuration, Response response, string[] source)
		{
			List<string> errors = new List<string>();
			response.Actions = Response.Compile(source, configuration, errors);
			if (errors.Count > 0)
				throw new Exception(string.Format("{0}: {1}", response.Name, string.Join("; ", errors)));
			response.ActionSource = source;
		}
	}
}
