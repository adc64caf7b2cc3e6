// Stand-in of the Android share intent: the share is written to the log.
using UnityEngine;

public class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
	{
		Debug.Log("Share intent: " + caption + " | " + message + " | " + (texture == null ? "no image" : texture.name) + " | " + packageNamePattern);
	}
}
