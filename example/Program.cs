/*
 * Runs the game's scenes as a console program. Main starts a GameService, hands its address to
 * Scenes, registers the scenes and opens Title, then reads one command per line until input ends
 * or quit is typed, and finally saves PlayerPrefs. Each line goes to Do, and any exception it
 * throws is printed after a question mark instead of ending the loop. Commands that act on the GUI
 * or run frames call Report, which keeps the last printed GUI text in shown.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: a console host that plays the game's scenes from typed commands, one a line, and prints
/// the log, each scene load and the text that each GUI pass draws when it changes. An optional
/// argument names the file of the stored preferences.
/// </summary>
public static class Program
{
	static string shown = string.Empty;

	public static void Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		if (args.Length > 0)
			PlayerPrefs.path = args[0];
		using (GameService service = new GameService())
		{
			Scenes.serviceAddress = service.address;
			// Debug.Log passes each line to Host.output, so this prints the game's log.
			Host.output = Console.WriteLine;
			Scenes.Register();
			Host.Open("Title");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				if (words[0] == "quit")
					break;
				// rest is the trimmed line after the command word, so an object name with spaces
				// such as Main Camera stays whole, while args holds the single words.
				try { Do(words[0], words.Skip(1).ToArray(), line.Trim().Substring(words[0].Length).Trim()); }
				catch (Exception e) { Console.WriteLine("? " + e.Message); }
			}
			PlayerPrefs.Save();
		}
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null)
			throw new ArgumentException("no active object " + name);
		return g;
	}

	static void Do(string command, string[] args, string rest)
	{
		switch (command)
		{
		case "wait":
			// Runs one frame per FrameTime step while the total stays under the time asked. With a
			// step of 0.1, wait 0.3 runs three frames, and the 1e-4 margin stops float rounding of
			// the sum from adding a fourth; wait 0 runs none.
			for (float t = 0; t < float.Parse(args[0], CultureInfo.InvariantCulture) - 1e-4f; t += Host.FrameTime)
				Frame();
			break;
		case "tap":
			Host.Tap(Find(rest));
			Report();
			break;
		case "click":
			Click(rest);
			break;
		case "type":
			foreach (char c in rest.Where(char.IsLetter))
				Click(char.ToUpperInvariant(c).ToString());
			break;
		case "key":
			Click(rest);
			break;
		case "axis":
			Host.SetAxis(args[0], float.Parse(args[1], CultureInfo.InvariantCulture));
			break;
		case "enter":
			Host.Enter(Find(args[0]), Find(args[1]));
			break;
		case "exit":
			Host.Exit(Find(args[0]), Find(args[1]));
			break;
		case "play":
			Find(args[0]).GetComponent<Animator>().Play(args[1]);
			break;
		case "show":
			foreach (GameObject g in GameObject.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject))
				Console.WriteLine("  " + g.name + " [" + g.tag + "] " + g.transform.position);
			break;
		default:
			Console.WriteLine("? wait SECONDS | tap OBJECT | click TEXT | type TEXT | key NAME | axis NAME VALUE | enter OBJECT OTHER | exit OBJECT OTHER | play OBJECT STATE | show | quit");
			break;
		}
	}

	static void Click(string text)
	{
		if (!Host.Click(text))
			Console.WriteLine("? no button shows " + text);
		Report();
	}

	static void Frame()
	{
		Host.Frame();
		Report();
	}

	/// <summary>Prints what the GUI draws when it has changed.</summary>
	static void Report()
	{
		string now = string.Join(" | ", Host.drawn.Where(d => d.text != string.Empty && d.kind != "Button").Select(d => d.text));
		string buttons = string.Join(" ", Host.drawn.Where(d => d.kind == "Button").Select(d => "[" + d.text + "]"));
		// Plain texts and buttons are compared as one string, so a change in either reprints the
		// whole line.
		if (now + buttons != shown)
			Console.WriteLine("GUI: " + now + (buttons.Length > 0 ? " " + buttons : string.Empty));
		shown = now + buttons;
	}
}
