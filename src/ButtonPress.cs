/*
 * Runs a button-press round. Each press on green raises PressCount and fills a progress bar toward
 * the saved score. Once the score is reached, each press instead lights one of the HP points.
 * Update runs timers for the red delay, the lose-strip flash, the green dot sweep and the evil
 * panel pulse, then polls Global.h for string messages from buttons, handles each one and clears
 * the collection. A press while red ends the run, cuts or keeps the score and saves it through
 * PushElement, after which restart_btn or buybutt reset the round state. A full row of points
 * costs the evil one life, and at zero lives a fade to the preloader with comix_fin queued follows
 * EvilClose.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ButtonPress : MonoBehaviour
{
    /// <summary>
    /// Shows "presses/score" while the progress bar is visible.
    /// </summary>
    public TextMesh Counter;
    /// <summary>
    /// Presses on green in the current run. buybutt keeps it, restart_btn zeroes it, and a value of
    /// 0 marks the next press as the first of a run.
    /// </summary>
    private int PressCount;
    /// <summary>
    /// Index of the next HP point to light. CheckBar wraps it from 12 back to 0, so HPPoints needs
    /// at least 13 entries.
    /// </summary>
    private int PointsCount;
    public TextMesh CoinsCount;
    /// <summary>
    /// Set by any lose. It halts the red timer and makes presses be discarded until restart_btn or
    /// buybutt clears it.
    /// </summary>
    private bool isLose;
    public TextMesh record;
    public GameObject greenButt;
    public GameObject redButt;
    public GameObject startButt;
    public GameObject restartButt;
    public GameObject ButtBG;
    public GameObject logo;
    public GameObject resultGO;

    /// <summary>
    /// Set only by a press on red, not by the zero-lives end. It drives the background fade back to
    /// gray and makes Update wait for EvilClose before opening the lose screen.
    /// </summary>
    private bool WasLose;

    public GameObject HPObj;
    public GameObject[] HPPoints;
    public Texture2D PointFull;
    public Texture2D PointEmpty;

    public GameObject ProgressBar;
    public GameObject ProgressBarPlatform;
    public GameObject ProgressBarLose;
    public GameObject ProgressBarLoseColor;
    /// <summary>
    /// isLoseColorGo runs the flash on ProgressBarLoseColor, isLoseColorT is its clock, and
    /// isLoseColorB switches it from fade-in to fade-out.
    /// </summary>
    private bool isLoseColorGo;
    private float isLoseColorT;
    private bool isLoseColorB;

    public GameObject minusObj;
    public GameObject minusStartPoint;

    /// <summary>
    /// True from the press that reaches the saved score until Update has shrunk the bar platform to
    /// zero width. While true, presses also light HP points.
    /// </summary>
    private bool isProgressFull;

    public GameObject EvilHPPanel;
    public TextMesh EvilLiveText;
    /// <summary>
    /// Clock and phase of the evil panel pulse: with EvilB false the panel grows, with it true the
    /// panel shrinks.
    /// </summary>
    private float EvilT;
    private bool EvilB;

    public GameObject GreenDot;
    /// <summary>
    /// Position of the green dot sweep, counted in points and advanced in Update.
    /// </summary>
    private float greenT;
    private bool isGreenDotEffect;

    /// <summary>
    /// Starts the evil panel pulse; the end of the green dot sweep sets it.
    /// </summary>
    private bool isPanelEffect;

    /// <summary>
    /// t is the green-phase timer compared with timeRandom; t2 clocks the background fade after a
    /// red-press lose.
    /// </summary>
    private float t;
    private float t2;
    /// <summary>
    /// Threshold for t. Since t grows 1.3 per second, the starting value of 2 means about 1.5 s of
    /// unheld green. returnColor redraws it from [0.5, 4).
    /// </summary>
    private float timeRandom = 2;
    /// <summary>
    /// True while presses count, false while the red button shows.
    /// </summary>
    private bool isGreen = true;

    /// <summary>
    /// Reds is the panel tint at rest and at the start of a pulse; Green is the tint at the pulse's
    /// peak.
    /// </summary>
    private Color Reds = new Color(0.619f, 0.215f, 0.047f);
    private Color Green = new Color(0.349f, 0.694f, 0.062f);

    /// <summary>
    /// oldDate and oldDate2 receive the TryParse results in CheckUnityAd, which copies them into
    /// the two stamps.
    /// </summary>
    private DateTime oldDate;
    private DateTime joinTimeStamp;

    private DateTime oldDate2;
    private DateTime unityAdTimeStamp;

    /// <summary>
    /// Resets the screen to the start button and shows the stored lives, score and coins. It then
    /// counts this scene entry toward ads: every fifth entry shows a ChartBoost ad and resets the
    /// counter, and the others try a Unity ad with a 4-minute gap.
    /// </summary>
    void Start()
    {
        Splash.FadeOff();
        Splash.BlackBlock.SetActive(false);

        greenButt.SetActive(false);
        redButt.SetActive(false);
        startButt.SetActive(true);

        EvilHPPanel.GetComponent<Renderer>().material.SetColor("_TintColor", Reds);

        restartButt.SetActive(false);
        isLose = false;
        
        greenT = 0;
        
        EvilLiveText.text = gameGlobal.PlayerStat.EvilLive.ToString();

        // PressCount is still 0 here, so this reads as 0/score.
        Counter.text = PressCount.ToString() + "/" + gameGlobal.PlayerStat.Player_Score;
        record.text = gameGlobal.PlayerStat.Player_Score.ToString();
        CoinsCount.text = gameGlobal.PlayerStat.Player_Coins.ToString();

        gameGlobal.ChartBoostCounter += 1;

       
        if (gameGlobal.ChartBoostCounter >= 5)
        {
           
            ManagerScript.ShowChartBoostAd();
            gameGlobal.ChartBoostCounter = 0;
        }
        else
        {
           
            CheckUnityAd(4);

        }
    }

    /// <summary>
    /// Shows the Unity ad only when the player joined at least an hour ago and at least `time`
    /// minutes have passed since the last one, then stores now as the new last time. Math.Floor
    /// makes 59 minutes count as 0 hours. An unparsable string leaves the DateTime at MinValue, so
    /// the gap is huge and that check passes.
    /// </summary>
    void CheckUnityAd(int time)
    {
        DateTime.TryParse(gameGlobal.PlayerStat.JoinTime, out oldDate);
        joinTimeStamp = oldDate;
        TimeSpan difference = DateTime.Now - joinTimeStamp;
        int hours = Convert.ToInt32(Math.Floor(difference.TotalHours));
        Debug.Log(hours);
        if (hours >= 1)
        {
          
            DateTime.TryParse(gameGlobal.PlayerStat.UnityAdTime, out oldDate2);
            unityAdTimeStamp = oldDate2;
            TimeSpan difference2 = DateTime.Now - unityAdTimeStamp;
            int mins = Convert.ToInt32(Math.Floor(difference2.TotalMinutes));
            Debug.Log(mins);
            if (mins >= time)
            {
                ManagerScript.ShowBigUnityAd();
                // Written as local-time text, the form the TryParse above reads back.
                gameGlobal.PlayerStat.UnityAdTime = System.DateTime.Now.ToString();
            }

        }


    }

    /// <summary>
    /// Lifts the input block one second after a lose sets Global.GameBlock.
    /// </summary>
    IEnumerator wasLose()
    {
        yield return new WaitForSeconds(1);
        Global.GameBlock = false;
    }

    /// <summary>
    /// Used by the score-cut lose. After one second it hides the HP row, the bar and the lose
    /// strip, stops the flash with alpha back at 0 so the next lose starts invisible, then shows
    /// the evil text and lifts the block.
    /// </summary>
    IEnumerator wasLosePoints()
    {
        yield return new WaitForSeconds(1);
        HPObj.SetActive(false);
        ProgressBarPlatform.SetActive(false);
        ProgressBarLose.SetActive(false);

        isLoseColorGo = false;
        isLoseColorT = 0;
        isLoseColorB = false;
        ProgressBarLoseColor.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));

        StatusManager.ShowEvilText(PressCount);
        Global.GameBlock = false;
        yield break;
    }

    /// <summary>
    /// Lifts the block half a second after the lose screen opens.
    /// </summary>
    IEnumerator WaitAnim()
    {
        yield return new WaitForSeconds(0.5f);
        Global.GameBlock = false;
        yield break;
    }

    /// <summary>
    /// Called after each green press, with PressCount already incremented, so it is at least 1. It
    /// first lights a point when the HP row is in use, then compares PressCount with the saved
    /// score, then redraws the bar.
    /// </summary>
    void CheckBar()
    {

        // Points light once the bar is gone, or on the press that fills it.
        if (!ProgressBarPlatform.activeSelf || isProgressFull)
        {

            // Index 12 is the last point. Lighting it starts the green dot sweep from point 0 and
            // wraps the index, so the 13th lit point begins a sweep.
            if (PointsCount != 12)
            {

                HPPoints[PointsCount].GetComponent<Renderer>().material.mainTexture = PointFull;
                HPPoints[PointsCount].GetComponent<Animator>().enabled = true;
                HPPoints[PointsCount].GetComponent<Animator>().Play(0);

                PointsCount++;
            }
            else
            {
                HPPoints[PointsCount].GetComponent<Renderer>().material.mainTexture = PointFull;
                HPPoints[PointsCount].GetComponent<Animator>().enabled = true;
                HPPoints[PointsCount].GetComponent<Animator>().Play(0);
                // Update moves the dot along the row. At the end it empties the points not lit
                // during the sweep and starts the evil panel pulse.
                isGreenDotEffect = true;

                GreenDot.SetActive(true);
                GreenDot.transform.position = HPPoints[0].transform.position;

                PointsCount = 0;
            }

        }

        // Below the score, presses fill the bar. From the press that reaches it on, the score
        // follows PressCount, so it becomes the best count of the run.
        if (gameGlobal.PlayerStat.Player_Score > PressCount)
        {
            if (HPObj.activeSelf)
            {
                ProgressBarPlatform.SetActive(true);
                HPObj.SetActive(false);
            }

        }
        else
        {
            // Runs once per fill. It starts the bar shrink in Update, clears minusCount, hides
            // resultGO and shows the HP row at its resting scale with animators off. Example: with
            // score 10, press 10 lands here, the bar draws 10/10, and later presses raise the
            // score to 11, 12 and so on.
            if (!isProgressFull && ProgressBarPlatform.activeSelf)
            {
                isProgressFull = true;
                gameGlobal.minusCount = 0;
                resultGO.SetActive(false);
                HPObj.SetActive(true);
                for (int i = 0; i <= HPPoints.Length - 1; i++)
                {
                    HPPoints[i].GetComponent<Animator>().enabled = false;
                    HPPoints[i].transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                  
                }

            }
            gameGlobal.PlayerStat.Player_Score = PressCount;
            record.text = gameGlobal.PlayerStat.Player_Score.ToString();
            // MaxRecord only ever rises to the current score.
            if (gameGlobal.PlayerStat.Player_Score > gameGlobal.PlayerStat.MaxRecord)
            {
                gameGlobal.PlayerStat.MaxRecord = gameGlobal.PlayerStat.Player_Score;
            }

        }

        if (ProgressBarPlatform.activeSelf)
        {
            Counter.text = PressCount.ToString() + "/" + gameGlobal.PlayerStat.Player_Score;
            // Width fraction. The divisor is at least PressCount here, so it is never zero, and it
            // reaches 1 once the score is met.
            ProgressBar.transform.localScale = new Vector3((float)PressCount / (float)gameGlobal.PlayerStat.Player_Score, ProgressBar.transform.localScale.y, ProgressBar.transform.localScale.z);
        }
    }

    /// <summary>
    /// Runs the effect timers first, then reacts to messages in Global.h. Each handled message
    /// clears the whole collection, so any other value queued in the same frame is dropped.
    /// </summary>
    void Update()
    {

        if (!Global.isVK)
        {

            // Color.Lerp clamps its factor, so the alpha reaches 0.5 when T hits 1 (0.2 s) and
            // holds until T hits 3 (0.6 s). It then fades out over 0.2 s and stays at 0 until
            // wasLosePoints stops the flash.
            if (isLoseColorGo == true)
            {
                if (isLoseColorB == false)
                {
                    isLoseColorT += Time.deltaTime * 5f;
                    ProgressBarLoseColor.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(new Color(0.5f, 0.5f, 0.5f, 0), new Color(0.5f, 0.5f, 0.5f, 0.5f), isLoseColorT));
                    if (isLoseColorT >= 3)
                    {
                        isLoseColorB = true;
                        isLoseColorT = 0;
                    }
                }
                else
                {

                    isLoseColorT += Time.deltaTime * 5f;
                    ProgressBarLoseColor.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(new Color(0.5f, 0.5f, 0.5f, 0.5f), new Color(0.5f, 0.5f, 0.5f, 0), isLoseColorT));
                }


            }

            CoinsCount.text = gameGlobal.PlayerStat.Player_Coins.ToString();
            // EvilClose after a red-press lose counts toward ads, with every fifth showing
            // ChartBoost and the rest a Unity ad with a 6-minute gap. It then opens the lose
            // screen with PressCount.
            if (WasLose && Global.h.ContainsValue("EvilClose"))
            {
                gameGlobal.ChartBoostCounter += 1;
                if (gameGlobal.ChartBoostCounter >= 5)
                {
                    ManagerScript.ShowChartBoostAd();
                    gameGlobal.ChartBoostCounter = 0;
                }
                else
                {
                    CheckUnityAd(6);
                }

                greenButt.SetActive(false);
                redButt.SetActive(false);
                startButt.SetActive(false);
                ButtonPressLoseScreen.ShowLoseScreen(PressCount);

                StatusManager.EvilIcon.SetActive(false);
                
                StartCoroutine(WaitAnim());
                // Clearing WasLose makes this run once per lose.
                WasLose = false;
                Global.h.Clear();
            }

            // Zero-lives ending: the score is set to 0 and saved before the fade, with comix_fin
            // stored as the level to load.
            if (gameGlobal.TheEnd && Global.h.ContainsValue("EvilClose"))
            {
                gameGlobal.ComixScene = 1;
                gameGlobal.PlayerStat.Player_Score = 0;
                gameGlobal.PlayerStat.PushElement();
                gameGlobal.LoadLevelName = "comix_fin";
                Splash.FadeOn(2, "preloader_uni");
                Global.h.Clear();
            }

            if (isPanelEffect)
            {

                // Grow phase. EvilT rises 0.2 per second and is also added to the scale each
                // frame, so growth speeds up; passing 1.5 on x takes one life.
                if (EvilB == false)
                {
                    EvilT += Time.deltaTime * 0.2f;
                    EvilHPPanel.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(Reds, Green, EvilT));
                    EvilHPPanel.transform.localScale = new Vector3(EvilHPPanel.transform.localScale.x + EvilT, EvilHPPanel.transform.localScale.y + EvilT, EvilHPPanel.transform.localScale.z);

                    if (EvilHPPanel.transform.localScale.x > 1.5f)
                    {
                        gameGlobal.PlayerStat.EvilLive -= 1;
                        EvilLiveText.text = gameGlobal.PlayerStat.EvilLive.ToString();
                        EvilT = 0;
                        EvilB = true;

                    }
                }
                else
                {
                    // Shrink phase. EvilT goes negative and is added to the scale, shrinking
                    // faster each frame, while -EvilT drives the tint back toward red.
                    EvilT -= Time.deltaTime * 0.2f;
                    EvilHPPanel.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(Green, Reds, -EvilT));
                    EvilHPPanel.transform.localScale = new Vector3(EvilHPPanel.transform.localScale.x + EvilT, EvilHPPanel.transform.localScale.y + EvilT, EvilHPPanel.transform.localScale.z);

                    // Back at rest, scale and tint reset and the pulse ends. Zero lives are
                    // checked only here, so the ending waits for the pulse to finish.
                    if (EvilHPPanel.transform.localScale.x < 1)
                    {
                        EvilHPPanel.transform.localScale = new Vector3(1f, 1f, 1f);

                        EvilHPPanel.GetComponent<Renderer>().material.SetColor("_TintColor", Reds);
                        isPanelEffect = false;
                        EvilB = false;
                        EvilT = 0;
                       

                        // Same score rules as a red press, but WasLose stays false, so EvilClose
                        // leads to the ending branch above instead of the lose screen.
                        if (gameGlobal.PlayerStat.EvilLive <= 0)
                        {
                            gameGlobal.TheEnd = true;
                            StatusManager.ShowEvilText(PressCount);
                            CameraBreaker.isBreak = true;
                            HPObj.SetActive(false);
                            ProgressBarPlatform.SetActive(false);
                            if (gameGlobal.PlayerStat.Player_Score > gameGlobal.PlayerStat.MaxRecord)
                            {
                                gameGlobal.PlayerStat.MaxRecord = gameGlobal.PlayerStat.Player_Score;
                            }
                            if (PressCount >= gameGlobal.PlayerStat.Player_Score)
                            {

                                gameGlobal.PlayerStat.Player_Score = PressCount;
                                gameGlobal.PlayerStat.LoseCount = 1;

                            }
                            else
                            {
                                // PressCount / 2 is integer division before rounding, so 7 gives
                                // 3.
                                if (Mathf.RoundToInt(PressCount / 2) <= gameGlobal.PlayerStat.Player_Score)
                                {
                                    gameGlobal.minusCount = -Mathf.RoundToInt(PressCount / 2);
                                    gameGlobal.PlayerStat.LoseCount += 1;
                                }
                                else
                                {

                                    gameGlobal.minusCount = -gameGlobal.PlayerStat.Player_Score;
                                    gameGlobal.PlayerStat.LoseCount = 1;

                                }

                                // minusCount is negative, so this lowers the score; minusObj is
                                // spawned to show the loss.
                                gameGlobal.PlayerStat.Player_Score += gameGlobal.minusCount;

                                Instantiate(minusObj.gameObject, minusStartPoint.transform.position, Quaternion.identity);


                            }

                            ButtonPressLoseScreen.ShowLoseMessage();


                            gameGlobal.PlayerStat.PushElement();

                            record.text = gameGlobal.PlayerStat.Player_Score.ToString();

                            isLose = true;

                            // Input stays blocked until wasLose lifts it a second later.
                            Global.GameBlock = true;
                            StartCoroutine(wasLose());
                        }
                    }

                }

            }


            if (isGreenDotEffect)
            {

                greenT += Time.deltaTime * 15;

                // The sweep advances about 15 points per second. It ends once the rounded index
                // reaches HPPoints.Length, even when a long frame steps past it.
                int a = Mathf.RoundToInt(greenT);
                if (a >= HPPoints.Length)
                {
                    isGreenDotEffect = false;
                    GreenDot.SetActive(false);
                    // Starts at PointsCount rather than 0, so points lit by presses during the
                    // sweep stay lit.
                    for (int i = PointsCount; i <= HPPoints.Length - 1; i++)
                    {
                        HPPoints[i].GetComponent<Animator>().enabled = false;
                        HPPoints[i].transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                        HPPoints[i].GetComponent<Renderer>().material.mainTexture = PointEmpty;
                    }
                    isPanelEffect = true;
                    greenT = 0;
                }
                else
                {

                    // The dot sits one unit lower on z than the current point and is moved only
                    // when that target changes.
                    if (GreenDot.transform.position != new Vector3(HPPoints[a].transform.position.x, HPPoints[a].transform.position.y, HPPoints[a].transform.position.z - 1))
                    {
                        GreenDot.transform.position = new Vector3(HPPoints[a].transform.position.x, HPPoints[a].transform.position.y, HPPoints[a].transform.position.z - 1);

                    }
                }

            }

            if (isProgressFull)
            {
                // Width drops by 1 per second, so a full bar vanishes in about a second. Presses
                // keep lighting points afterwards because the platform is inactive.
                ProgressBarPlatform.transform.localScale = new Vector3(ProgressBarPlatform.transform.localScale.x - Time.deltaTime, 1, 1);

                if (ProgressBarPlatform.transform.localScale.x <= 0)
                {
                    ProgressBarPlatform.SetActive(false);
                    isProgressFull = false;

                }

            }


            // Red timer, running from the first press until a lose. t grows only while green shows
            // and the button is not held, so holding pauses it. The background goes from gray to
            // red by t/timeRandom.
            if (PressCount != 0 && !isLose)
            {
                if (!greenButt.GetComponent<ButtonSprite>().isPressed && isGreen)
                {

                    t += Time.deltaTime * 1.3f;
                }

                ButtBG.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(Color.gray, Color.red, t / timeRandom));
                if (t >= timeRandom && isGreen)
                {
                    StatusManager.ShowStop();
                    greenButt.SetActive(false);
                    redButt.SetActive(true);
                    startButt.SetActive(false);

                    // pressTime only picks the red length: a value above 2.5 (3 in 7 odds over the
                    // 0.5–4 range) gives 1.5 s of red, otherwise 0.5 s.
                    float pressTime = UnityEngine.Random.Range(0.5f, 4f);
                    float time2;
                    if (pressTime > 2.5)
                    {
                        time2 = 1.5f;

                    }
                    else
                    {
                        time2 = 0.5F;

                    }

                    StartCoroutine(returnColor(time2));
                    // With isGreen false, t stops at or above timeRandom, so the background stays
                    // red until returnColor sets t to 0.
                    isGreen = false;
                }
            }

            if (WasLose)
            {
                // t2 grows 1.3 per second, so the red-to-gray fade takes about 0.77 s.
                t2 += Time.deltaTime * 1.3f;
                ButtBG.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(Color.red, Color.gray, t2));

            }

            // A press message. Presses after a lose reach only the Clear below and are dropped.
            if (Global.h.ContainsValue("button"))
            {
                if (!isLose)
                {
                    if (isGreen)
                    {
                        // The first press of a run sets up the screen: the bar at full width if
                        // there is a score to beat, else an empty HP row.
                        if (PressCount == 0)
                        {
                            StatusManager.ShowPush();
                            greenButt.SetActive(true);
                            redButt.SetActive(false);
                            startButt.SetActive(false);
                            logo.SetActive(false);
                            resultGO.SetActive(true);
                            if (gameGlobal.PlayerStat.Player_Score > PressCount)
                            {
                                ProgressBarPlatform.SetActive(true);
                                ProgressBarPlatform.transform.localScale = Vector3.one;
                                HPObj.SetActive(false);


                            }
                            else
                            {
                                ProgressBarPlatform.SetActive(false);
                                HPObj.SetActive(true);
                                for (int i = 0; i <= HPPoints.Length - 1; i++)
                                {
                                    HPPoints[i].GetComponent<Renderer>().material.mainTexture = PointEmpty;
                                    HPPoints[i].GetComponent<Animator>().enabled = false;
                                }
                            }
                        }
                        PressCount++;
                        CheckBar();
                    }
                    else
                    {

                        // A press on red is a lose. If PressCount met the score, the score keeps
                        // PressCount and LoseCount restarts at 1. Otherwise half of PressCount,
                        // rounded down, is taken off the score and LoseCount rises.
                        CameraBreaker.isBreak = true;
                        if (gameGlobal.PlayerStat.Player_Score > gameGlobal.PlayerStat.MaxRecord)
                        {
                            gameGlobal.PlayerStat.MaxRecord = gameGlobal.PlayerStat.Player_Score;
                        }
                        if (PressCount >= gameGlobal.PlayerStat.Player_Score)
                        {

                            gameGlobal.PlayerStat.Player_Score = PressCount;
                            gameGlobal.PlayerStat.LoseCount = 1;
                            HPObj.SetActive(false);
                            ProgressBarPlatform.SetActive(false);

                            StatusManager.ShowEvilText(PressCount);

                        }
                        else
                        {
                            // Example: with score 10 and PressCount 7, half is 3, so minusCount is
                            // -3 and the score becomes 7.
                            if (Mathf.RoundToInt(PressCount / 2) <= gameGlobal.PlayerStat.Player_Score)
                            {
                                gameGlobal.minusCount = -Mathf.RoundToInt(PressCount / 2);
                                gameGlobal.PlayerStat.LoseCount = gameGlobal.PlayerStat.LoseCount + 1;
                            }
                            else
                            {

                                gameGlobal.minusCount = -gameGlobal.PlayerStat.Player_Score;
                                gameGlobal.PlayerStat.LoseCount = 1;

                            }

                            ProgressBarLose.SetActive(true);
                            // Red strip shows the share of the score being removed. Example:
                            // PressCount 7 and score 10 give 3/10 = 0.3. This is computed before
                            // the score changes below, so the divisor is the old score, which
                            // is above PressCount and so is not zero.
                            ProgressBarLose.transform.localScale = new Vector3((float)Mathf.RoundToInt(PressCount / 2) / (float)gameGlobal.PlayerStat.Player_Score, 1, 1);
                            isLoseColorGo = true;

                            // wasLosePoints starts before the score is lowered and hides the strip
                            // a second later.
                            StartCoroutine(wasLosePoints());
                            gameGlobal.PlayerStat.Player_Score += gameGlobal.minusCount;

                            Instantiate(minusObj.gameObject, minusStartPoint.transform.position, Quaternion.identity);


                        }
                        // LoseTrying counts every red-press lose, whichever branch ran.
                        gameGlobal.PlayerStat.LoseTrying+=1;
                        ButtonPressLoseScreen.ShowLoseMessage();

                        // Saves the changed score and counters before the screen updates.
                        gameGlobal.PlayerStat.PushElement();

                        record.text = gameGlobal.PlayerStat.Player_Score.ToString();

                        isLose = true;
                        WasLose = true;
                        t2 = 0;

                        Global.GameBlock = true;
                        StartCoroutine(wasLose());

                    }


                }
                Global.h.Clear();
            }

            // Acts only when WasTakeMoney is set. It calls lostLife on this GameObject's
            // energyTime, adds 25 coins, saves and reloads the scene, then clears the flag so a
            // repeat message does nothing.
            if (Global.h.ContainsValue("takebutt"))
            {
                if (gameGlobal.WasTakeMoney)
                {

                    this.gameObject.GetComponent<energyTime>().lostLife();

                    gameGlobal.PlayerStat.Player_Coins += 25;
                    gameGlobal.PlayerStat.PushElement();
                    CoinsCount.text = gameGlobal.PlayerStat.Player_Coins.ToString();
                    Splash.FadeOn(2, Application.loadedLevelName);
                    gameGlobal.WasTakeMoney = false;

                }

                Global.h.Clear();
            }


            if (Global.h.ContainsValue("dev"))
            {
                Splash.FadeOn(2, "mainScene");
                Global.h.Clear();
            }
            // Sets RateUsBool and saves before opening the store link, then reloads the scene.
            if (Global.h.ContainsValue("rateus"))
            {
                gameGlobal.PlayerStat.RateUsBool = 1;
                gameGlobal.PlayerStat.PushElement();
                Application.OpenURL(ManagerScript._GooglePlayLink);
                Splash.FadeOn(2, Application.loadedLevelName);
                Global.h.Clear();

            }

            // Calls ManagerScript.ShowVideo, not the private ShowVideo below.
            if (Global.h.ContainsValue("video"))
            {

                ManagerScript.ShowVideo();

                Global.h.Clear();
            }

            // Full reset: the run restarts at 0 presses with all effects stopped. The bar shows
            // 0/score if a score exists, else the empty HP row. timeRandom keeps its last value,
            // and the next press goes through the first-press setup again.
            if (Global.h.ContainsValue("restart_btn"))
            {
                ButtonPressLoseScreen.HideLoseScreen();
                isLose = false;
                isProgressFull = false;
                StatusManager.ShowPush();

                PressCount = 0;
                PointsCount = 0;
                isGreen = true;
                greenT = 0;
                EvilT = 0;
                isPanelEffect = false;
                isGreenDotEffect = false;
                EvilB = false;
                if (gameGlobal.PlayerStat.Player_Score > 0)
                {
                    ProgressBarPlatform.SetActive(true);
                    ProgressBarPlatform.transform.localScale = Vector3.one;
                    resultGO.SetActive(true);
                    HPObj.SetActive(false);
                    Counter.text = PressCount.ToString() + "/" + gameGlobal.PlayerStat.Player_Score;
                    ProgressBar.transform.localScale = new Vector3((float)PressCount / (float)gameGlobal.PlayerStat.Player_Score, ProgressBar.transform.localScale.y, ProgressBar.transform.localScale.z);


                }
                else
                {
                    ProgressBarPlatform.SetActive(false);
                    HPObj.SetActive(true);
                }

                for (int i = 0; i <= HPPoints.Length - 1; i++)
                {
                    HPPoints[i].GetComponent<Renderer>().material.mainTexture = PointEmpty;
                }

                greenButt.SetActive(true);
                redButt.SetActive(false);
                startButt.SetActive(false);
                t = 0;
                Debug.Log("restart");
                Global.h.Clear();
            }


            // Continue after a lose for 50 coins. Unlike restart_btn, PressCount and PointsCount
            // are kept, so the run resumes against the possibly lowered score. Example: score 20
            // lost at 7 becomes 17, so the bar shows 7/17.
            if (Global.h.ContainsValue("buybutt"))
            {
                gameGlobal.PlayerStat.Player_Coins -= 50;
                gameGlobal.PlayerStat.PushElement();
                CoinsCount.text = gameGlobal.PlayerStat.Player_Coins.ToString();

                ButtonPressLoseScreen.HideLoseScreen();
                if (gameGlobal.PlayerStat.Player_Score > PressCount)
                {
                    ProgressBarPlatform.SetActive(true);
                    // Resets the width that the fill shrink may have reduced.
                    ProgressBarPlatform.transform.localScale = Vector3.one;
                    resultGO.SetActive(true);
                    HPObj.SetActive(false);
                    Counter.text = PressCount.ToString() + "/" + gameGlobal.PlayerStat.Player_Score;
                    ProgressBar.transform.localScale = new Vector3((float)PressCount / (float)gameGlobal.PlayerStat.Player_Score, ProgressBar.transform.localScale.y, ProgressBar.transform.localScale.z);


                }
                else
                {
                    ProgressBarPlatform.SetActive(false);
                    HPObj.SetActive(true);

                }

                isPanelEffect = false;
                isGreenDotEffect = false;
                isLose = false;
                greenButt.SetActive(true);
                redButt.SetActive(false);
                startButt.SetActive(false);
                isProgressFull = false;
                greenT = 0;
                EvilT = 0;
                EvilB = false;
                t = 0;
                isGreen = true;
                Counter.text = PressCount.ToString() + "/" + gameGlobal.PlayerStat.Player_Score;
                StatusManager.ShowPush();
                Global.h.Clear();
            }

            if (Global.h.ContainsValue("sharefb_butt"))
            {
                ManagerScript.ShareFB();

                Global.h.Clear();
            }

            if (Global.h.ContainsValue("sharevk_butt"))
            {
                ManagerScript.ShareVK();
                Global.h.Clear();
            }
        }
         else
        {
                // In VK mode only the VK post dialog buttons are handled; timers and all other
                // messages are skipped.
                if (Global.h.ContainsValue("postVK_butt"))
                {
                    ManagerScript.SetPostVK();
                    Global.h.Clear();
                }

                if (Global.h.ContainsValue("closeVK_butt"))
                {
                    ManagerScript.ClosePostVK();
                    Global.h.Clear();
                }
            
        }

    }

    /// <summary>
    /// Ends a red phase after `time` seconds unless the run was lost meanwhile. It returns to green
    /// with t at 0 and a new threshold drawn from [0.5, 4).
    /// </summary>
    IEnumerator returnColor(float time)
    {
        yield return new WaitForSeconds(time);
        if (!isLose)
        {
            StatusManager.ShowPush();
            greenButt.SetActive(true);
            redButt.SetActive(false);
            startButt.SetActive(false);
            t = 0;
            timeRandom = UnityEngine.Random.Range(0.5f, 4);
            isGreen = true;
        }

    }

    /// <summary>
    /// Integer Random.Range excludes its max, so tempAd is 0 or 1 with equal odds. 0 pays 50 coins,
    /// saves and swaps the lose screen for the buy bonus; 1 reloads the current scene.
    /// </summary>
    void ShowVideo()
    {
        int tempAd = UnityEngine.Random.Range(0, 2);

        switch (tempAd)
        {
            case 0:
                gameGlobal.PlayerStat.Player_Coins += 50;
                gameGlobal.PlayerStat.PushElement();
                CoinsCount.text = gameGlobal.PlayerStat.Player_Coins.ToString();

                ButtonPressLoseScreen.HideLoseScreen();
                ButtonPressLoseScreen.ShowBuyBonus();
                break;
            case 1:
                Splash.FadeOn(2, Application.loadedLevelName);
                Debug.Log("VideosCrashed");

                break;
        }
    }

    void FixedUpdate()
    {
    }

}
