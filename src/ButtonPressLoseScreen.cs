/*
 * Drives the game-over panel. Scene objects set on the instance fields are copied into static
 * fields in Awake so that static calls from other scripts can reach them. ShowLoseMessage logs an
 * analytics event and shows the light and share buttons. ShowLoseScreen then picks one offer (buy
 * a continue, video reward, free bonus, rate prompt or wait timer), and each Show method dresses
 * the same panel with its own texture, text and button event. The wait offer sets isTime, which
 * makes Update refresh the countdown until a life is available and then swap to the free bonus;
 * HideLoseScreen turns everything off and clears that flag.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
public class ButtonPressLoseScreen : MonoBehaviour {
    
    public GameObject MoneyButtPub;
    public static GameObject MoneyButt = null;
    public TextMesh MoneyCountPub;
    public static TextMesh MoneyCount;

    public static GameObject RateButt;
    public GameObject RateButtPub;
    public static GameObject VKButt;
    public GameObject VKButtPub;
    public static GameObject FBButt;
    public GameObject FBButtPub;
    public static TextMesh ProcessButtonText;
    public TextMesh ProcessButtonTextPub;

    public static TextMesh LoseScreenText;
    public TextMesh LoseScreenTextPub;
    public static GameObject LoseScreen;
    public GameObject LoseScreenPub;
    public static GameObject RestartButt;
    public GameObject RestartButtPub;
    
    public static GameObject LoseLight;
    public GameObject LoseLightPub;

    /// <summary>
    /// Shared by all instances; true only while the wait panel is up, so Update keeps its countdown
    /// text current.
    /// </summary>
    static bool isTime = false;

    public Texture menuBG1Pub, menuBG2Pub, menuBG3Pub, menuBG4Pub, menuBG5Pub;
    public static Texture menuBG1, menuBG2, menuBG3, menuBG4, menuBG5;



    /// <summary>
    /// Must run before any static Show or Hide call, or the static references are still null.
    /// </summary>
    void Awake()
    {
        MoneyButt = MoneyButtPub;
        MoneyCount = MoneyCountPub;
        ProcessButtonText = ProcessButtonTextPub;
        LoseScreenText = LoseScreenTextPub;
        LoseScreen = LoseScreenPub;
        RestartButt = RestartButtPub;
        VKButt = VKButtPub;
        FBButt = FBButtPub;
        RateButt = RateButtPub;
        LoseLight = LoseLightPub;

        menuBG1 = menuBG1Pub;
        menuBG2 = menuBG2Pub;
        menuBG3 = menuBG3Pub;
        menuBG4 = menuBG4Pub;
        menuBG5 = menuBG5Pub;
    }
	
    /// <summary>
    /// Sends the run's stats to Unity Analytics as "gameOver" before revealing the light and social
    /// buttons.
    /// </summary>
    public static void ShowLoseMessage()
    {
        var parameters = new Dictionary<string, object>();
        parameters.Add("MaxRecord", gameGlobal.PlayerStat.MaxRecord);
        parameters.Add("Result", gameGlobal.PlayerStat.Player_Score);
        parameters.Add("Tryes", gameGlobal.PlayerStat.LoseTrying);
        parameters.Add("EVIL", gameGlobal.PlayerStat.EvilLive);
        parameters.Add("Money", gameGlobal.PlayerStat.Player_Coins);
        Analytics.CustomEvent("gameOver", parameters);
        ButtonPressLoseScreen.LoseLight.SetActive(true);
        ButtonPressLoseScreen.VKButt.SetActive(true);
        ButtonPressLoseScreen.FBButt.SetActive(true);
    }

    /// <summary>
    /// Offers are tried in priority order: buy, then video or free bonus, then the rate prompt,
    /// with the wait timer as the fallback, so exactly one Show method runs per call.
    /// </summary>
    public static void ShowLoseScreen(int PressCount)
    {
        VKButt.SetActive(false);
        FBButt.SetActive(false);
        RateButt.SetActive(false);
        bool isShow = false;
        bool isVideoActive = false;
        // Video counts as available if either ad provider has one ready.
        if (ChartboostExample.hasRewardedVideo || Advertisement.IsReady())
        {
            isVideoActive = true;
            
        }


        // The buy offer needs at least 50 coins, its shown price. Its chance rises with PressCount
        // relative to score: a ratio up to 0.35 gives 3 in 10 (Range(0,10) returns 0..9 and 0..2
        // pass), up to 0.7 gives 7 in 10, and 1 or more always shows it; a ratio between 0.7 and 1
        // gets no buy offer. For example 20 presses at score 40 gives 0.5, a 70% chance. With
        // score 0 the float division gives infinity, or NaN when PressCount is also 0, which fails
        // every test.
        if (gameGlobal.PlayerStat.Player_Coins >= 50)
        {
            float inTest = ((float)PressCount / (float)gameGlobal.PlayerStat.Player_Score);
            Debug.Log("inTest= "+ inTest);
            if (inTest <= 0.35f)
            {
                int VarRand = UnityEngine.Random.Range(0, 10);
                if (VarRand <= 2)
                {
                    ShowBuyBonus();
                    isShow = true;
                }
            }
            else if (inTest <= 0.7f)
            {
                int VarRand = UnityEngine.Random.Range(0, 10);
                if (VarRand <= 6)
                {
                    ShowBuyBonus();
                    isShow = true;
                }
            }
            else if(inTest >= 1)
            {
                ShowBuyBonus();
                isShow = true;
                Debug.Log("SHOW BUY");
            }
        }
        if (!isShow)
        {
            
            // With a life left and a video ready, Range(0,5) gives 0..4, so 2..4 (3 in 5) shows
            // the video and 0..1 the free bonus; with no life and no video nothing is chosen here.
            if (isVideoActive && energyTime.livesLeft > 0)
            {
                int VarRand = UnityEngine.Random.Range(0, 5);
                if (VarRand >= 2)
                {
                    ShowVideoReward();
                    isShow = true;
                }
                else
                {
                    ShowTakeBonus();
                    isShow = true;
                }
            }
            else if (!isVideoActive && energyTime.livesLeft > 0)
            {
                ShowTakeBonus();
                isShow = true;
            }
            else if (isVideoActive && energyTime.livesLeft <= 0)
            {
                ShowVideoReward();
                isShow = true;
            }
        }

        if (!isShow)
        {
            // The rate prompt appears only while RateUsBool is 0, and then on a coin flip, since
            // Range(0,2) returns 0 or 1.
            if (gameGlobal.PlayerStat.RateUsBool == 0)
            {
                int VarRand = UnityEngine.Random.Range(0, 2);
                if (VarRand == 0)
                {
                    ShowRateUs();
                    isShow = true;
                }
            }
        }

        if (!isShow)
        {
            ShowWaitBonus();
            isShow = true;
        }



    }
    /// <summary>
    /// Clearing isTime stops Update from rewriting the countdown on the hidden panel.
    /// </summary>
    public static void HideLoseScreen()
    {
        MoneyButt.SetActive(false);
        RestartButt.SetActive(false);
        LoseLight.SetActive(false);
        RateButt.SetActive(false);
        LoseScreen.SetActive(false);
        isTime = false;
    }

    /// <summary>
    /// Sets gameGlobal.WasTakeMoney and gives the money button the event name "takebutt", which
    /// tells this offer apart from "buybutt" and "video" on the same button.
    /// </summary>
    static void ShowTakeBonus()
    {
        LoseScreen.SetActive(true);
        LoseScreen.GetComponent<Renderer>().material.mainTexture = menuBG5;
        LoseScreen.GetComponent<Animation>().Play("lose_bg_anim");
        if (gameGlobal.GameLanguage == 0)
        {
            LoseScreenText.text = "you have bonus!";
        }
        else
        {
            LoseScreenText.text = "Вы получили бонус";
        }
        MoneyCount.text = "+25";
        gameGlobal.WasTakeMoney = true;
        RestartButt.SetActive(true);
        MoneyButt.SetActive(true);
        MoneyButt.GetComponent<Animation>().Play("not_menu_bg");
        MoneyButt.GetComponent<ButtonSprite>().Eventname = "takebutt";
    }
    /// <summary>
    /// Shows no money button, only restart, and sets isTime so Update takes over the countdown
    /// text.
    /// </summary>
    static void ShowWaitBonus()
    {
        LoseScreen.SetActive(true);
        LoseScreen.GetComponent<Renderer>().material.mainTexture = menuBG3;
        LoseScreen.GetComponent<Animation>().Play("lose_bg_anim");
        if (gameGlobal.GameLanguage == 0)
        {
            LoseScreenText.text = "next bonus: " + energyTime.livestimer;
        }
        else
        {
            LoseScreenText.text = "бонус через: " + energyTime.livestimer;
        }
        RestartButt.SetActive(true);
        isTime = true;
    }
    /// <summary>
    /// Public, unlike the other offers, so it can be shown outside ShowLoseScreen.
    /// </summary>
    public static void ShowBuyBonus()
    {
        LoseScreen.SetActive(true);
        LoseScreen.GetComponent<Renderer>().material.mainTexture = menuBG4;
        LoseScreen.GetComponent<Animation>().Play("lose_bg_anim");
        if (gameGlobal.GameLanguage == 0)
        {
            LoseScreenText.text = "start from \n this result?";
        }
        else
        {
            LoseScreenText.text = "продолжить \n без потери очков?";
        }
        MoneyCount.text = "-50";
        RestartButt.SetActive(true);
        MoneyButt.SetActive(true);
        MoneyButt.GetComponent<Animation>().Play("not_menu_bg");
        MoneyButt.GetComponent<ButtonSprite>().Eventname = "buybutt";
    }
    /// <summary>
    /// Uses RateButt rather than MoneyButt, with event name "rateus".
    /// </summary>
    static void ShowRateUs()
    {
        LoseScreen.SetActive(true);
        LoseScreen.GetComponent<Renderer>().material.mainTexture = menuBG2;
        LoseScreen.GetComponent<Animation>().Play("lose_bg_anim");
        if (gameGlobal.GameLanguage == 0)
        {
            LoseScreenText.text = "Evil expect that \n you'll give 5 stars!";
        }
        else
        {
            LoseScreenText.text = "Зло ожидает, что вы \n поставите 5 звезд!";
        }
        RestartButt.SetActive(true);
        RateButt.SetActive(true);
        RateButt.GetComponent<Animation>().Play("not_menu_bg");
        RateButt.GetComponent<ButtonSprite>().Eventname = "rateus";
    }
    static void ShowVideoReward()
    {
        LoseScreen.SetActive(true);
        LoseScreen.GetComponent<Renderer>().material.mainTexture = menuBG1;
        LoseScreen.GetComponent<Animation>().Play("lose_bg_anim");
        if (gameGlobal.GameLanguage == 0)
        {
            LoseScreenText.text = "Watch the video \n to get a reward!";
        }
        else
        {
            LoseScreenText.text = "Посмотрите видео \n и получите монеты";
        }
        MoneyCount.text = "+50";
        RestartButt.SetActive(true);
        MoneyButt.SetActive(true);
        MoneyButt.GetComponent<Animation>().Play("not_menu_bg");
        MoneyButt.GetComponent<ButtonSprite>().Eventname = "video";
    }
    

    /// <summary>
    /// Once energyTime.livesLeft turns positive, the same panel switches to the free bonus and
    /// waiting stops.
    /// </summary>
    void Update()
    {
        if (isTime)
        {
            if (gameGlobal.GameLanguage == 0)
            {
                LoseScreenText.text = "next bonus: " + energyTime.livestimer;
            }
            else
            {
                LoseScreenText.text = "бонус через: " + energyTime.livestimer;
            }
            if (energyTime.livesLeft > 0)
            {
                ShowTakeBonus();
                isTime = false;
            }
            
        }
    }



}
