using System;
using UnityEngine;

/// <summary>
/// Starts the game on the console: loads the menu, then runs one command a line from standard input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("Menu");
		Engine.RunFrame(Host.Frame);
		Console.WriteLine("loaded Menu (commands: click NAME, key KEY, hold KEY, release KEY, wait SECONDS, show)");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string output = Host.Run(line);
			if (output != null) Console.WriteLine(output);
		}
	}
}
