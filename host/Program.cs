using System;
using System.Globalization;
using StandIn;
using UnityEngine;

/// <summary>
/// The start of the game: loads "start", then runs frames on the player's commands from standard input.
/// Options: --fast runs frames as fast as they go instead of paced to the clock; --seed N seeds Random;
/// --no-ads makes a run where no Unity ad is ever ready.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Driver.RealTime = true;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--fast") Driver.RealTime = false;
			else if (args[i] == "--seed" && i + 1 < args.Length) Driver.Seed(int.Parse(args[++i]));
			else if (args[i] == "--no-ads") UnityEngine.Advertisements.Advertisement.ready = false;
		}
		Scenes.Register();
		Application.LoadLevel("start");
		Driver.Frame();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (line == "quit") break;
			Command(line);
		}
		Driver.Quit();
	}

	static void Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		GameObject target;
		switch (words[0])
		{
			case "wait":
				Driver.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "click":
			case "press":
				if (!MouseOver(rest)) break;
				Driver.Press();
				Driver.Frame();
				if (words[0] == "click")
				{
					Driver.Release();
					Driver.Frame();
				}
				break;
			case "release":
				Driver.Release();
				Driver.Frame();
				break;
			case "swipe":
				string[] d = rest.Split(' ');
				Driver.Swipe(float.Parse(d[0], CultureInfo.InvariantCulture), float.Parse(d[1], CultureInfo.InvariantCulture));
				Driver.Frame();
				break;
			case "gui":
				Driver.ClickGui(rest);
				Driver.Frame();
				break;
			case "load":
				Application.LoadLevel(rest);
				Driver.Frame();
				break;
			case "show":
				target = Driver.Named(rest);
				if (target == null)
				{
					Console.WriteLine(rest + " not found");
					break;
				}
				TextMesh text = target.GetComponent<TextMesh>();
				Console.WriteLine(target.name + " active=" + (Driver.ActiveObjects().Contains(target) ? "yes" : "no")
					+ (text != null ? " text=\"" + text.text.Replace("\n", "\\n") + "\"" : string.Empty) + " pos=" + target.transform.position);
				break;
			case "list":
				Console.WriteLine("active: " + string.Join(", ", Driver.ActiveObjects().ConvertAll(go => go.name)));
				break;
			default:
				Console.Error.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>Puts the mouse over the active object's screen point through the main camera.</summary>
	static bool MouseOver(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null || Camera.main == null)
		{
			Console.Error.WriteLine("no active object " + name);
			return false;
		}
		Driver.MoveMouse(Camera.main.WorldToScreenPoint(target.transform.position));
		return true;
	}
}
