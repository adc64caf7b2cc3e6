// Small working replacement of the PlayerPrefsX helper: arrays and bools kept through PlayerPrefs.
using System;
using UnityEngine;

public class PlayerPrefsX
{
	/// <summary>Stores the array as its numbers joined by commas.</summary>
	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	public static int[] GetIntArray(string key)
	{
		string text = PlayerPrefs.GetString(key);
		if (text.Length == 0) return new int[0];
		return Array.ConvertAll(text.Split(','), int.Parse);
	}

	/// <summary>defaultSize copies of defaultValue when the key is missing.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key)) return GetIntArray(key);
		int[] array = new int[defaultSize];
		for (int i = 0; i < defaultSize; i++) array[i] = defaultValue;
		return array;
	}

	public static void SetBool(string name, bool value)
	{
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}
}
