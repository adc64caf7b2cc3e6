/*
 * Keeps one rate-us panel alive across scenes and offers static calls to show and hide it. RateIt
 * sets the global block and menu flags, tints the parts with the main colour and activates the
 * panel, and RateHide clears the same flags. Update responds to later_butt and rate_butt entries
 * in Global.h.
 */
using UnityEngine;

public class rateUs : MonoBehaviour {
    public static bool created = false;  
    public static GameObject RateObj;

    public GameObject RateButtPub;
    public GameObject LaterButtPub;
    public GameObject RatePanelPub;

    public static GameObject RateButt;
    public static GameObject LaterButt;
    public static GameObject RatePanel;

    void Awake()     {  
        // The first instance survives scene loads and copies its inspector references into the
        // statics, and later duplicates destroy themselves, so RateIt and RateHide depend on this
        // Awake having run.
        if (!created)    {  
            DontDestroyOnLoad(this.gameObject);  
            RateObj = this.gameObject;
            RateButt = RateButtPub;
            LaterButt = LaterButtPub;
            RatePanel = RatePanelPub;
            // The panel starts hidden, and while it is inactive Update does not run, so the button
            // checks happen only while it is shown.
            this.gameObject.SetActive(false);
            created = true;  
        } else {  
            Destroy(this.gameObject);  
        }  
    }

    public static void RateIt() {
        Global.GameSpecMenu = true;
        Global.GameBlock = true;
        Global.isBackMenu = true;
        Global.RateShowed = true;
        Splash.BlackBlock.SetActive(true);
        RateButt.GetComponent<Renderer> ().material.SetColor ("_TintColor", Global.MainColor);
        LaterButt.GetComponent<Renderer> ().material.SetColor ("_TintColor", Global.MainColor);
        RatePanel.GetComponent<Renderer> ().material.SetColor ("_TintColor", Global.MainColor);
        RateObj.SetActive(true);
    }

    public static void RateHide() {
        Global.GameSpecMenu = false;
        Global.GameBlock = false;
        Global.isBackMenu = false;
        Global.RateShowed = false;
        Splash.BlackBlock.SetActive(false);
        RateObj.SetActive(false);
    }

    void Update() {

        if (Global.h.ContainsValue("later_butt")) {
            RateHide();
            Debug.Log("rateHide");
            Global.h.Clear();
        }

        if (Global.h.ContainsValue("rate_butt")) {
            gameGlobal.PlayerStat.RateUsBool = 1;
            PlayerPrefs.SetInt("RateUsBool",gameGlobal.PlayerStat.RateUsBool);
            PlayerPrefs.Save();
            RateHide();
            Application.OpenURL(Global.RateLink);
            Global.h.Clear();
        }
    }


}
