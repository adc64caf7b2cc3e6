// Stand-in of the game's bridge to the VK wall post: opening the post dialog sets Global.isVK, as the service does.
using UnityEngine;

public class Controller : MonoBehaviour
{
	public static void CreateWallPost(int n)
	{
		Global.isVK = true;
		Debug.Log("VK post dialog opened");
	}

	public static void WallPost(int n)
	{
		Debug.Log("VK wall post: " + gameGlobal.ShareMessage);
	}

	public static void ClosePostVK()
	{
		Debug.Log("VK post dialog closed");
	}
}
