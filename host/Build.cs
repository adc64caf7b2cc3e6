/*
 * Static helpers that assemble scene objects for the scene builders. Obj is the base: it creates a
 * GameObject at (x, y, 0), can parent it and can deactivate it, and Sprite, Button, Text and Sound
 * each call it before adding their components. The other helpers make a camera, blank textures,
 * text assets read from disk and animation clips. Set writes a field by reflection, and Prefab
 * passes an object to Driver.Prefab and returns it.
 */
using System.IO;
using System.Reflection;
using StandIn;
using UnityEngine;

/// <summary>
/// What a scene file holds: objects with their components and the fields the scripts read.
/// </summary>
public static class Build
{
	public static GameObject Obj(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject();
		go.name = name;
		go.transform.position = new Vector3(x, y, 0);
		if (parent != null) go.transform.parent = parent.transform;
		if (!active) go.SetActive(false);
		return go;
	}

	/// <summary>A quad drawn with its own material.</summary>
	public static GameObject Sprite(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, x, y, parent, active);
		// Size 100 with pivot 0.5 puts the corners at -50 and 50 on both axes, centred on the
		// object, and the UVs cover the whole texture.
		go.AddComponent<MeshFilter>().sharedMesh = QuadMesh.CreateMesh(new Vector2(100, 100), Vector2.one / 2, Rect.MinMaxRect(0, 0, 1, 1));
		// Each sprite gets a new Material of its own, so changing one sprite's material leaves the
		// others as they are.
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Particles/Alpha Blended"));
		return go;
	}

	/// <summary>A button whose texture is Assets/Resources/name.png and whose collider fits it.</summary>
	public static ButtonSprite Button(string name, string eventName, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, x, y, parent, active);
		ButtonSprite button = go.AddComponent<ButtonSprite>();
		go.AddComponent<BoxCollider>();
		button.Eventname = eventName;
		return button;
	}

	public static TextMesh Text(string name, string text, float x, float y, GameObject parent = null, bool active = true)
	{
		TextMesh mesh = Obj(name, x, y, parent, active).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	public static GameObject Sound(string name, GameObject parent, float seconds = 0)
	{
		GameObject go = Obj(name, 0, 0, parent);
		AudioSource source = go.AddComponent<AudioSource>();
		// With the default of 0 seconds, or any negative value, the source gets no clip at all.
		if (seconds > 0) source.clip = new AudioClip { name = name, seconds = seconds };
		return go;
	}

	public static Camera MainCamera(string tag = "MainCamera")
	{
		GameObject go = Obj("Main Camera", 0, 0);
		// At z -10 the camera faces the z 0 plane. An orthographicSize of 768 is half the view
		// height, so the camera shows y from -768 to 768.
		go.transform.position = new Vector3(0, 0, -10);
		go.tag = tag;
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 768;
		return cam;
	}

	/// <summary>Placeholder art: a blank texture.</summary>
	public static Texture2D Texture(string name)
	{
		Texture2D texture = new Texture2D(64, 64);
		texture.name = name;
		return texture;
	}

	public static TextAsset TextFile(string name, string extension = ".txt")
	{
		// Reads Assets/Texts/name with the extension added; a missing file throws while the scene
		// is being built.
		TextAsset asset = new TextAsset(File.ReadAllText(Path.Combine(Application.dataPath, "Texts", name + extension)));
		asset.name = name;
		return asset;
	}

	public static Animation Clips(GameObject go, params string[] names)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string name in names)
		{
			AnimationClip clip = new AnimationClip { name = name, seconds = 1 };
			animation.AddClip(clip, name);
			// The first name given becomes the default clip, and each clip lasts one second.
			if (animation.clip == null) animation.clip = clip;
		}
		return animation;
	}

	/// <summary>Sets a serialized field that the script keeps private.</summary>
	public static void Set(object target, string field, object value)
	{
		// GetField gives null for a field name the type lacks, so a misspelt name throws
		// NullReferenceException here.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	public static GameObject Prefab(GameObject go)
	{
		Driver.Prefab(go);
		return go;
	}
}
