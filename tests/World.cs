using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using StandIn;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests that run its scripts in this process take turns.
[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection
{
}

/// <summary>Fresh game and engine state for a test that runs the scripts in this process.</summary>
static class World
{
	/// <summary>Every static back to its first value, and an empty saved-data folder.</summary>
	public static void Fresh()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
		Restart();
	}

	/// <summary>Every static back to its first value, keeping the saved data: the next launch.</summary>
	public static void Restart()
	{
		List<Type> types = new List<Type>(typeof(Global).Assembly.GetTypes());
		types.RemoveAll(t => t.IsDefined(typeof(CompilerGeneratedAttribute), false) || t.ContainsGenericParameters);
		foreach (Type t in types)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		// The runtime runs a type initializer only once, so it is called again as a plain method.
		foreach (Type t in types)
			if (t.TypeInitializer != null)
			{
				DynamicMethod again = new DynamicMethod("again", null, Type.EmptyTypes, t.Module, true);
				ILGenerator il = again.GetILGenerator();
				il.Emit(OpCodes.Call, t.TypeInitializer);
				il.Emit(OpCodes.Ret);
				again.Invoke(null, null);
			}
	}

	/// <summary>Loads a scene that the builder makes, and runs the frame that wakes it.</summary>
	public static void Scene(string name, Action build)
	{
		Driver.AddScene(name, build);
		Application.LoadLevel(name);
		Driver.Frame();
	}

	/// <summary>The launch scene, then the game scene, as a player reaches them; saved settings come first.</summary>
	public static void Game(params string[] saved)
	{
		Fresh();
		for (int i = 0; i < saved.Length; i += 2)
		{
			int number;
			if (int.TryParse(saved[i + 1], out number)) PlayerPrefs.SetInt(saved[i], number);
			else PlayerPrefs.SetString(saved[i], saved[i + 1]);
		}
		Scenes.Register();
		Application.LoadLevel("start");
		Driver.Frame();
		Driver.Frame();
		Application.LoadLevel("game");
		Driver.Frame();
		Driver.Frame();
	}

	public static void Click(string name)
	{
		Driver.MoveMouse(Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position));
		Driver.Press();
		Driver.Frame();
		Driver.Release();
		Driver.Frame();
	}

	/// <summary>Starts a round and presses the button once it turns red.</summary>
	public static void LoseOnRed()
	{
		Click("start_btn");
		RunUntilActive("red_btn", 2);
		Click("red_btn");
	}

	/// <summary>Runs frames until the object is active; false after the given seconds.</summary>
	public static bool RunUntilActive(string name, float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			if (GameObject.Find(name) != null) return true;
			Driver.Frame();
		}
		return GameObject.Find(name) != null;
	}

	/// <summary>What the game writes to standard output while the action runs.</summary>
	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
