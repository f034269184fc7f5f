// The example program: plays the engine's part. It opens build index 0 (Main), or only the
// Minigame scene when started with "Minigame", then reads commands from standard input, one a line.
using System;
using UnityEngine;

if (args.Length > 1 || (args.Length == 1 && args[0] != "Minigame"))
{
	Console.Error.WriteLine("usage: dotnet run --project example [-- Minigame]   (commands on standard input)");
	return 1;
}

Scenes.RegisterAll();
Application.LoadLevel(args.Length == 1 ? UnityConstants.Scenes.Minigame : UnityConstants.Scenes.Main);
Host.Run(0.1f);

// Piped input is echoed, so the output reads as a transcript.
bool echo = Console.IsInputRedirected;
string line;
while ((line = Console.ReadLine()) != null)
{
	if (echo && line.Trim() != "")
		Console.WriteLine("> " + line);
	Commands.Execute(line, Console.Out);
}
return 0;
