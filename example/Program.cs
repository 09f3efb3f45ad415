// The console host: `dotnet run --project example [-- SCENE]` starts at SCENE (default Title)
// and reads commands from standard input, one a line (see Host.Help). Saves go to save.prefs
// beside the program, so a second run continues the game.
using System;
using System.Collections.Generic;
using System.IO;

static class Program
{
	static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Host host = new Host(Path.Combine(AppContext.BaseDirectory, "save.prefs"));
		Print(host.Start(args.Length > 0 ? args[0] : "Title"));
		string line;
		while (!host.Done && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Print(host.Run(line));
		}
	}

	static void Print(List<string> lines)
	{
		foreach (string l in lines) Console.WriteLine(l);
	}
}
