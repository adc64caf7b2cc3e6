/*
 * Keeps one object alive across scenes to own the game's ads and social sharing, and exposes them
 * through static methods. Awake copies Inspector references into static fields, removes duplicate
 * instances, and creates the AdMob banner. The static methods then combine those fields with
 * Chartboost, Unity Ads, Unity Analytics and a VK controller. Unity rewarded video results return
 * through HandleShowResult, which either grants coins or reloads the scene. In the scene named
 * mainScene, OnGUI draws a panel of buttons that calls each of these methods by hand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GoogleMobileAds.Api;

// ReSharper disable once InconsistentNaming
public class ManagerScript : MonoBehaviour
{
    private Rect scrollRect;
    private Rect scrollArea;
    private Vector3 guiScale;
    private float scale;
    private bool isVK = false;

    /// <summary>
    /// Each public Pub field is set in the Inspector and copied in Awake into the static field
    /// beside it, so static methods can reach it without an instance.
    /// </summary>
    public GameObject ChartBoostObjPub;
    public static GameObject ChartBoostObj;
    private bool isChartBoost = false;
    private bool isSomeActive = false;

    public GameObject VKObjPub;
    public static GameObject VKObj;

    public GameObject AdRotatorManagerPub;
    public static GameObject AdRotatorManager;

    public GameObject iAdManagerPub;
    public static GameObject iAdManager;

    public Texture2D TextureForPostPub;
    public static Texture2D TextureForPost;

    /// <summary>
    /// Counter drawn at the bottom of the OnGUI panel. Each finished Unity rewarded video raises it
    /// by 5, separately from the player's stored coins.
    /// </summary>
    public static int PlayerCoins;
    public static BannerView AdMobBanner;
    private static int BannerKind;
    private int BANNER_HEIGHT = 110;
    private int REQUIRED_HEIGHT = 650;
    /// <summary>
    /// Width in pixels of every OnGUI panel button.
    /// </summary>
    private int ELEMENT_WIDTH = 190;
    private float t = 0;
    /// <summary>
    /// Tracks whether the banner should be visible. It starts true, so the first press of the
    /// ShowMiniAd button hides the banner.
    /// </summary>
    private bool isShowMiniAd = true;
    public static bool AdMobCreated = false;

    /// <summary>
    /// Store links set in the Inspector. Awake copies them into the static underscore fields, and
    /// ShareFB uses the Google Play one.
    /// </summary>
    public string iTunesLink;
    public string GooglePlayLink;
    public string WPLink;
    public static string _iTunesLink;
    public static string _GooglePlayLink;
    public static string _WPLink;

    /// <summary>
    /// Builds the bottom smart banner and starts its load right away; ShowMiniAd, HideMiniAd and
    /// OnApplicationQuit all use AdMobBanner, so they need this to have run first.
    /// </summary>
    private void CreateAdMob()
    {
        AdMobBanner = new BannerView("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        AdMobBanner.LoadAd(request);
        AdMobCreated = true;
    }

    /// <summary>
    /// Being static, this survives scene loads. Only the first ManagerScript to wake runs the
    /// setup, and any later copy destroys itself.
    /// </summary>
    public static bool created = false;

    // Use this for initialization
    void Awake()
    {
        if (!created)
        {
            // Keeping this object across scenes preserves the banner and the static references set
            // by the first instance.
            DontDestroyOnLoad(this.gameObject);
            iAdManager = iAdManagerPub;
            AdRotatorManager = AdRotatorManagerPub;
            TextureForPost = TextureForPostPub;
            VKObj = VKObjPub;
            ChartBoostObj = ChartBoostObjPub;
            _iTunesLink = iTunesLink;
            _GooglePlayLink = GooglePlayLink;
            _WPLink = WPLink;

            // The ad rotator and iAd objects are destroyed at startup, which leaves Chartboost and
            // VK as the only ones switched on.
            Destroy(AdRotatorManager);
            Destroy(iAdManager);

            ChartBoostObj.SetActive(true);

            VKObj.SetActive(true);

            CreateAdMob();
            created = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Shows a Unity Ads interstitial only when one is ready, and logs the Chartboost counter only
    /// in that case. Otherwise it does nothing.
    /// </summary>
    public static void ShowBigUnityAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            Analytics.CustomEvent("AdvUnName", new Dictionary<string, object>
            {
                 { "AdvUn", gameGlobal.ChartBoostCounter }
            });
        }
    }

    /// <summary>
    /// Shows a Chartboost interstitial when one is flagged as cached. If none is flagged at the
    /// second check, it requests one. When nothing was ready, a call only starts caching, so a
    /// later call can show the ad.
    /// </summary>
    public static void ShowChartBoostAd()
    {
        if (ChartboostExample.hasInterstitial)
        {
            Analytics.CustomEvent("CBInterName", new Dictionary<string, object>
            {
                 { "CBInter", gameGlobal.ChartBoostCounter }
            });
            ChartboostExample.ShowBigAd();
        }
        Debug.Log("SHOW CHARTBOOST");
        if (!ChartboostExample.hasInterstitial)
        {
            ChartboostExample.CacheBigAd();
        }
    }

    /// <summary>
    /// Picks one rewarded video provider. With both ready, a coin flip decides; with only one
    /// ready, that one plays; with neither, nothing plays.
    /// </summary>
    public static void ShowVideo()
    {
        if (ChartboostExample.hasRewardedVideo && Advertisement.IsReady("rewardedVideo"))
        {
            // Range with int arguments excludes its upper bound, so i is 0 or 1, each about half
            // the time.
            int i = UnityEngine.Random.Range(0, 2);
            if (i == 0)
            {
                var options = new ShowOptions
                {
                    resultCallback = HandleShowResult
                };
                // Only the Unity path passes HandleShowResult, so only Unity videos report a
                // result back to this class.
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                ChartboostExample.ShowRewardVideo();
            }

        }
        else
        {
            if (!ChartboostExample.hasRewardedVideo && Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions
                {
                    resultCallback = HandleShowResult
                };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                if (ChartboostExample.hasRewardedVideo && !Advertisement.IsReady("rewardedVideo"))
                {
                    ChartboostExample.ShowRewardVideo();
                }
            }
        }
        // Logged on every call, whether or not a video was shown.
        Analytics.CustomEvent("RewardVideo", new Dictionary<string, object>
            {
                 { "Reward", gameGlobal.PlayerStat.Player_Coins }
            });
        if (!ChartboostExample.hasRewardedVideo)
        {
            ChartboostExample.CacheRewardVideo();
        }
    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// A finished video adds 50 stored coins and 5 to the on-screen counter, then swaps the lose
    /// screen for the buy bonus screen. A skipped or failed video fades back into the current
    /// scene.
    /// </summary>
    private static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                PlayerCoins += 5;
                gameGlobal.PlayerStat.Player_Coins = gameGlobal.PlayerStat.Player_Coins + 50;
                gameGlobal.PlayerStat.PushElement();
                ButtonPressLoseScreen.HideLoseScreen();
                ButtonPressLoseScreen.ShowBuyBonus();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Splash.FadeOn(2, Application.loadedLevelName);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                Splash.FadeOn(2, Application.loadedLevelName);
                break;
        }
    }

    public static void ShowMiniAd()
    {
        AdMobBanner.Show();
    }

    public static void HideMiniAd()
    {
        Debug.Log("sum");
        AdMobBanner.Hide();
    }

    public static void ShareVK()
    {
        Controller.CreateWallPost(0);
    }

    /// <summary>
    /// Publishes the VK wall post, then hides the black overlay and clears Global.isVK. ClosePostVK
    /// does the same cleanup without posting.
    /// </summary>
    public static void SetPostVK()
    {
        Analytics.CustomEvent("VKPost", new Dictionary<string, object>
            {
                 { "VKPost", gameGlobal.ShareMessage }
            });
        Controller.WallPost(0);
        Splash.BlackBlock.SetActive(false);
        Global.isVK = false;
    }

    public static void ClosePostVK()
    {
        Controller.ClosePostVK();
        Splash.BlackBlock.SetActive(false);
        Global.isVK = false;
    }

    public static void ShareFB()
    {
        // The share message is read only for the analytics event. The text actually shared is
        // the Google Play link.
        Analytics.CustomEvent("FBPost", new Dictionary<string, object>
            {
                 { "FBPost", gameGlobal.ShareMessage }
            });
        AndroidSocialGate.StartShareIntent("Red is Death", _GooglePlayLink, TextureForPost, "facebook.katana");
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// On quit, releases the banner through its own Destroy and removes the Chartboost and VK
    /// objects.
    /// </summary>
    void OnApplicationQuit()
    {
        Destroy(ChartBoostObj);
        AdMobBanner.Destroy();
        Destroy(VKObj);
    }

    void OnGUI()
    {
        // The debug panel exists only in the scene named mainScene; other scenes draw nothing
        // here.
        if (Application.loadedLevelName == "mainScene")
        {
            // Centers a 50-pixel box. On a 1080-pixel-wide screen, x is 540 - 25 = 515. A y of
            // height - 25 with a height of 20 leaves a 5-pixel bottom margin.
            GUI.TextArea(new Rect(Screen.width / 2 - 25, Screen.height - 25, 50, 20), PlayerCoins.ToString());
            GUI.TextField(new Rect(Screen.width / 2 - 25, 5, 50, 20), t.ToString());

            GUILayout.Space(5);
            if (GUILayout.Button("ShareVK", GUILayout.Width(ELEMENT_WIDTH)))
            {
                ShareVK();
            }

            GUILayout.Space(5);
            if (GUILayout.Button("ShowMiniAd", GUILayout.Width(ELEMENT_WIDTH)))
            {
                if (isShowMiniAd)
                {
                    HideMiniAd();
                    isShowMiniAd = false;
                }
                else
                {
                    ShowMiniAd();
                    isShowMiniAd = true;
                }

            }

            GUILayout.Space(5);
            if (GUILayout.Button("ShareFB", GUILayout.Width(ELEMENT_WIDTH)))
            {
                ShareFB();
            }

            GUILayout.Space(5);
            // These labels read the readiness flags every frame, so they show whether the Big
            // buttons below would display anything.
            GUILayout.Label("Has CBInterstitial: " + ChartboostExample.hasInterstitial);
            GUILayout.Label("Has UInterstitial: " + Advertisement.IsReady());
            if (GUILayout.Button("CacheCBAD", GUILayout.Width(ELEMENT_WIDTH)))
            {
                ChartboostExample.CacheBigAd();
            }

            GUILayout.Space(5);
            if (GUILayout.Button("BigUnityAd", GUILayout.Width(ELEMENT_WIDTH)))
            {
                ShowBigUnityAd();
            }

            GUILayout.Space(5);
            if (GUILayout.Button("BigCBAd", GUILayout.Width(ELEMENT_WIDTH)))
            {
                ShowChartBoostAd();
            }

            GUILayout.Space(5);
            GUILayout.Label("Has CBRewarded Video: " + ChartboostExample.hasRewardedVideo);
            GUILayout.Label("Has URewarded Video: " + Advertisement.IsReady("rewardedVideo"));
            if (GUILayout.Button("CacheCBVideos", GUILayout.Width(ELEMENT_WIDTH)))
            {
                ChartboostExample.CacheRewardVideo();
            }

            GUILayout.Space(5);
            if (GUILayout.Button("VideoAd", GUILayout.Width(ELEMENT_WIDTH)))
            {
                ShowVideo();
            }

            GUILayout.Space(5);
            if (GUILayout.Button("Wall", GUILayout.Width(ELEMENT_WIDTH)))
            {
                SetPostVK();
            }

            GUILayout.Space(5);
            if (GUILayout.Button("CloseWall", GUILayout.Width(ELEMENT_WIDTH)))
            {
                ClosePostVK();
            }
        }
    }
}
