using System;
using System.IO;
using UnityEngine;

/// <summary>
/// dotnet run --project host [--lang English|Japanese] [--prefs FILE] [COMMAND-FILE]
/// Starts the game and runs one command a line, from the file or from standard input.
/// </summary>
static class Program
{
	static int Main(string[] args)
	{
		string prefs = "prefs.json";
		string file = null;
		SystemLanguage language = SystemLanguage.English;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length) { prefs = args[++i]; }
			else if (args[i] == "--lang" && i + 1 < args.Length) { language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true); }
			else { file = args[i]; }
		}

		PlayerPrefs.Open(prefs);
		GameHost host = new GameHost(Console.Out);
		host.Start(language);
		TextReader input = file == null ? Console.In : new StreamReader(file);
		string line;
		while (!host.Quit && (line = input.ReadLine()) != null)
		{
			if (file != null) { Console.WriteLine("> " + line); }
			host.Run(line);
		}
		return 0;
	}
}
