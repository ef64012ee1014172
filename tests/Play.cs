using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static instances, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs and a fresh scene, and plays through the example's
// typed commands as a player would.
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Program.Start();
	}

	// Stored values a test starts from, read as the game starts again.
	protected static void Restart(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		Program.Start();
	}

	protected static string Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
		return Program.Screen();
	}

	// What the commands print, the screens left out.
	protected static string Printed(params string[] commands)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				Program.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// Drops boxes that land, each followed by the 0.4 s wait for the next.
	protected static string Stack(int boxes)
	{
		for (int i = 0; i < boxes; i++)
			Do("BoxLauncher.dropBox", "land", "wait 0.5");
		return Program.Screen();
	}

	protected static string Line(string screen, string start)
	{
		foreach (string line in screen.Split('\n'))
			if (line.StartsWith(start))
				return line;
		return "";
	}

	protected static string[] Shown(string screen)
	{
		return Line(screen, "shown: ").Substring(7).Split(", ");
	}

	protected static BoxLauncher Game => BoxLauncher.instance;
}
