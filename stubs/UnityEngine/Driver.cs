// Stand-in of the Unity engine: the driver that a host program or a test uses to register scenes, feed the player's
// input and run frames. It is not part of the engine's API.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace StandIn
{
	public static class Driver
	{
		public const float FrameTime = 1f / 60;

		/// <summary>Frames paced to the real clock (a player's run) rather than as fast as they go.</summary>
		public static bool RealTime;

		static bool press;
		static bool release;
		static Touch[] touches;
		static Stopwatch clock;
		static double nextFrameAt;

		/// <summary>Adds a scene in build order; the builder creates its objects and sets their fields.</summary>
		public static void AddScene(string name, Action build)
		{
			if (!Engine.sceneNames.Contains(name)) Engine.sceneNames.Add(name);
			Engine.builders[name] = build;
		}

		public static void Seed(int seed) { UnityEngine.Random.InitState(seed); }

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>Keeps the object out of the scene, for Instantiate to copy, as a prefab is.</summary>
		public static void Prefab(GameObject go) { Engine.MakeAsset(go); }

		public static void MoveMouse(Vector3 screenPoint) { Input.mousePosition = screenPoint; }
		public static void Press() { press = true; }
		public static void Release() { release = true; }
		public static void Swipe(float dx, float dy) { touches = new[] { new Touch { deltaPosition = new Vector2(dx, dy) } }; }
		public static void ClickGui(string label) { GUILayout.clicked = label; }

		public static List<GameObject> ActiveObjects()
		{
			return Engine.objects.FindAll(go => go.activeInHierarchy);
		}

		/// <summary>The scene object of that name, active or not, the active one first.</summary>
		public static GameObject Named(string name)
		{
			GameObject found = GameObject.Find(name);
			return found ?? Engine.objects.Find(go => go.name == name);
		}

		public static List<string> GuiDrawn() { return new List<string>(GUI.drawn); }

		/// <summary>One frame of 1/60 s with the input given since the last one.</summary>
		public static void Frame()
		{
			if (RealTime)
			{
				if (clock == null) clock = Stopwatch.StartNew();
				double wait = nextFrameAt - clock.Elapsed.TotalSeconds;
				if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
				nextFrameAt = Math.Max(nextFrameAt, clock.Elapsed.TotalSeconds - FrameTime) + FrameTime;
			}
			Input.down = press;
			Input.up = release;
			Input.touches = touches ?? new Touch[0];
			press = release = false;
			touches = null;
			try
			{
				Engine.Frame(FrameTime);
			}
			finally
			{
				Input.down = Input.up = false;
				Input.touches = new Touch[0];
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		/// <summary>Sends OnApplicationQuit to every script and writes the saved settings, as the engine does on quit.</summary>
		public static void Quit() { Engine.Quit(); }
	}
}
