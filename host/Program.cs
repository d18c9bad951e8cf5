// The host program: loads scene "UI" (or the scene named as its argument) as the game's first scene and turns typed lines into input.
// Commands: click NAME, press NAME, release NAME, center NAME (a swipe that stops on NAME), type NAME TEXT, drag DX DY, drag NAME DX DY, walk X Y SECONDS, wait SECONDS, show, quit.
// A run of identical log lines prints once, with a count, as Unity's console collapses them.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const float settle = 0.3f;
	static string last;
	static int repeats;

	static void Log(string line)
	{
		// Reflection's own frames differ from call to call; without them repeats collapse.
		line = string.Join("\n", Array.FindAll(line.Split('\n'), l => !l.StartsWith("   at System.Reflection.") && !l.StartsWith("   at InvokeStub_")));
		if (line == last) { repeats++; return; }
		Flush();
		last = line;
		Console.WriteLine(line);
	}

	static void Flush()
	{
		if (repeats > 0) Console.WriteLine("  (repeated " + repeats + " more times)");
		repeats = 0;
	}

	static void Say(string line) { Flush(); last = null; Console.WriteLine(line); }

	public static int Main(string[] args)
	{
		Debug.output = Log;
		// The game's requests go to the server stand-in (README) unless HTTP_PROXY says otherwise.
		if (Environment.GetEnvironmentVariable("HTTP_PROXY") == null) Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:8080");
		Driver driver = new Driver();
		driver.Setup();
		Engine.LoadScene(args.Length > 0 ? args[0] : "UI");
		driver.Wait(settle);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (Console.IsInputRedirected) Say("> " + line.Trim());
			else { Flush(); last = null; }
			string arg = string.Join(" ", w, 1, w.Length - 1), missing = "no object named " + arg + " on screen";
			try
			{
				switch (w[0])
				{
					case "quit": Flush(); return 0;
					case "click": if (!driver.Click(arg)) Say(missing); break;
					case "press": if (!driver.Press(arg)) Say(missing); break;
					case "release": if (!driver.Release(arg)) Say(missing); break;
					case "center": if (!driver.Center(arg)) Say(missing); break;
					case "type":
						if (w.Length < 3 || !driver.Type(w[1], string.Join(" ", w, 2, w.Length - 2))) Say("usage: type LABEL TEXT, of a label on screen");
						break;
					case "drag":
						if (w.Length < 4) driver.Drag(Number(w, 1), Number(w, 2));
						else if (!driver.Drag(w[1], Number(w, 2), Number(w, 3))) Say("no object named " + w[1] + " on screen");
						break;
					case "walk": driver.Walk(Number(w, 1), Number(w, 2), Number(w, 3)); break;
					case "wait": driver.Wait(Number(w, 1)); continue;
					case "show": foreach (string s in driver.Show()) Say(s); continue;
					default: Say("unknown command: " + w[0] + " (click, press, release, center, type, drag, walk, wait, show, quit)"); continue;
				}
				driver.Wait(settle);
			}
			catch (Exception e) { Say(e.GetType().Name + ": " + e.Message); }
		}
		Flush();
		return 0;
	}

	static float Number(string[] w, int i)
	{
		if (w.Length <= i) throw new ArgumentException(w[0] + " needs a number");
		return float.Parse(w[i], CultureInfo.InvariantCulture);
	}
}
