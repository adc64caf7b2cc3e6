// Stand-in of the game's bridge to the Chartboost ad network: caching makes an ad ready at once, showing uses it up.
using UnityEngine;

public class ChartboostExample : MonoBehaviour
{
	public static bool hasInterstitial = false;
	public static bool hasRewardedVideo = false;

	public static void CacheBigAd()
	{
		hasInterstitial = true;
		Debug.Log("Chartboost interstitial cached");
	}

	public static void ShowBigAd()
	{
		Debug.Log("Chartboost interstitial shown");
		hasInterstitial = false;
	}

	public static void CacheRewardVideo()
	{
		hasRewardedVideo = true;
		Debug.Log("Chartboost rewarded video cached");
	}

	public static void ShowRewardVideo()
	{
		Debug.Log("Chartboost rewarded video shown");
		hasRewardedVideo = false;
	}
}
