using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Xunit;

/// <summary>
/// Runs the start program as a player does: a fresh process with its own saved-data folder, commands on
/// standard input, the printed lines and the saved PlayerPrefs file read back.
/// </summary>
class Player
{
	public string Data = Path.Combine(Path.GetTempPath(), "game-player-" + Guid.NewGuid().ToString("N"));
	public string Lang = "en_US.UTF-8";
	public string Errors;

	public Player(params string[] saved)
	{
		Directory.CreateDirectory(Data);
		File.WriteAllLines(PrefsFile, saved);
	}

	string PrefsFile { get { return Path.Combine(Data, "PlayerPrefs.txt"); } }

	public CultureInfo Culture { get { return new CultureInfo(Lang.StartsWith("ru") ? "ru-RU" : "en-US"); } }

	/// <summary>The printed lines; fast runs frames as fast as they go, else paced to the clock.</summary>
	public string Play(string commands, bool fast = true, int seed = 1)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet");
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		if (fast) start.ArgumentList.Add("--fast");
		start.ArgumentList.Add("--seed");
		start.ArgumentList.Add(seed.ToString());
		start.RedirectStandardInput = start.RedirectStandardOutput = start.RedirectStandardError = true;
		start.Environment["GAME_DATA_PATH"] = Data;
		start.Environment["LANG"] = Lang;
		start.Environment.Remove("LC_ALL");
		using (Process p = Process.Start(start))
		{
			var errors = p.StandardError.ReadToEndAsync();
			var output = p.StandardOutput.ReadToEndAsync();
			p.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
			p.StandardInput.Close();
			Assert.True(p.WaitForExit(180000), "the game did not quit");
			Errors = errors.Result;
			return output.Result;
		}
	}

	public Dictionary<string, string> Prefs()
	{
		Dictionary<string, string> prefs = new Dictionary<string, string>();
		foreach (string line in File.ReadAllLines(PrefsFile))
		{
			string[] parts = line.Split(new[] { ' ' }, 3);
			prefs[parts[1]] = parts.Length > 2 ? parts[2] : string.Empty;
		}
		return prefs;
	}

	public void Save(string key, string value)
	{
		List<string> lines = new List<string>(File.ReadAllLines(PrefsFile));
		int at = lines.FindIndex(l => l.Split(' ')[1] == key);
		string line = (int.TryParse(value, out _) ? "int " : "string ") + key + " " + value;
		if (at < 0) lines.Add(line);
		else lines[at] = line;
		File.WriteAllLines(PrefsFile, lines);
	}

	public string Date(DateTime time) { return time.ToString(Culture); }

	/// <summary>The line that `show name` printed last.</summary>
	public static string Shown(string output, string name)
	{
		string found = null;
		foreach (string line in output.Split('\n'))
			if (line.StartsWith(name + " active=")) found = line.TrimEnd();
		Assert.True(found != null, name + " was not shown");
		return found;
	}

	/// <summary>Asserts that the lines come in this order.</summary>
	public static void InOrder(string output, params string[] lines)
	{
		int at = 0;
		foreach (string line in lines)
		{
			int next = output.IndexOf(line, at, StringComparison.Ordinal);
			Assert.True(next >= 0, "missing in order: " + line);
			at = next + line.Length;
		}
	}
}
