/*
 * Keeps one persistent fader object across scene loads and drives full-screen fades and flashes
 * from static calls. Awake copies the inspector references into static fields on the first
 * instance and destroys later copies, so the static methods work from anywhere once that instance
 * has woken. FadeOn fades Fade in and then, by Action, hides it (0), fades it back out through
 * FadeOff (1) or loads the scene named AName (2). WhiteSplash and RedSplash fade their block in
 * and then switch it off. Update advances each animation; fade-in and fade-out share the timer t.
 */
using UnityEngine;
using System;

public class Splash : MonoBehaviour {

	static bool created = false;
	
	public GameObject BlackBlockPub;
	public static GameObject BlackBlock;
	public GameObject WhiteBlockPub;
	public static GameObject WhiteBlock;
	public GameObject RedBlockPub;
	public static GameObject RedBlock;
	public GameObject FadePub; 
	public static GameObject Fade;
	private static bool isShowing = false;
	private static bool isHiding = false;
	private static Color VisColor = new Color(1,1,1,1);
	private static Color InvisColor = new Color(1,1,1,0);
	private static Color FinishColor;
	private float t; 
	/// <summary>
	/// Set by FadeOn and read when the fade-in completes, to choose what happens next.
	/// </summary>
	private static int thisAction; 
	private static string thisAName;
	private static bool isWhiteSplash = false;
	private static bool isRedSplash = false;
	private float t2; 
	private float t3; 
	
	void Awake () {
		if(!created)
		{
			// this is the first instance - make it persist
			DontDestroyOnLoad(this.gameObject) ;
			BlackBlock = BlackBlockPub;
			Fade = FadePub;
			WhiteBlock = WhiteBlockPub;
			RedBlock = RedBlockPub;
			created = true ;
		}
		else
		{
			// Destroy duplicate copy
			Destroy(this.gameObject);
		}
		
	}
	
	public static void FadeOn(int Action, string AName) {
		Fade.SetActive (true);
		Fade.GetComponent<Renderer>().material.color = InvisColor;
		thisAction = Action;
		thisAName = AName;
		if (thisAName == "shop_deactivate") {
			Debug.Log ("camDeactive");
		}
		isShowing = true;
	}
	
	public static void FadeOff() {
		Fade.SetActive (true);
		Fade.GetComponent<Renderer>().material.color = VisColor;
		isHiding = true;
	}
	
	public static void WhiteSplash() {
		WhiteBlock.SetActive (true);
		WhiteBlock.GetComponent<Renderer>().material.color = VisColor;
		isWhiteSplash = true;
	}
	
	public static void RedSplash() {
		RedBlock.SetActive (true);
		RedBlock.GetComponent<Renderer>().material.color = VisColor;
		isRedSplash = true;
	}
	
	void Update () {
		if (isShowing) {
			// Lerp clamps t at 1, so at 3 per second the overlay is fully opaque after about 0.33
			// s. It holds until t reaches 2, about 0.67 s.
			t += Time.deltaTime * 3;
			Fade.GetComponent<Renderer>().material.color = Color.Lerp(InvisColor, VisColor, t);
			if (t >= 2) {
				Fade.GetComponent<Renderer>().material.color = VisColor;
				t=0;
				isShowing = false;
				if (thisAction == 0) {
					Fade.SetActive (false);
				} else if (thisAction == 1) {
					if (thisAName == "shop") {
					} else if (thisAName == "shop_deactivate") {
					}
					// FadeOff sets isHiding, so the fade-out block below starts in this same frame
					// from the t just reset to 0.
					FadeOff();
				} else if (thisAction == 2) {
					Application.LoadLevel(thisAName);
				}
			}
		}
		if (isHiding) {
			t+= Time.deltaTime * 3;
			Fade.GetComponent<Renderer>().material.color = Color.Lerp(VisColor, InvisColor, t);
			if (t >= 2) {
				Fade.GetComponent<Renderer>().material.color = InvisColor;
				t=0;
				isHiding = false;
				Fade.SetActive (false);
			}
		}
		if (isWhiteSplash) {
			// At 1.5 per second the block is fully visible after about 0.67 s. It vanishes at once
			// when t2 reaches 4, about 2.67 s.
			t2+= Time.deltaTime * 1.5f;
			WhiteBlock.GetComponent<Renderer>().material.color = Color.Lerp(InvisColor, VisColor, t2);
			if (t2 >= 4) {
				WhiteBlock.GetComponent<Renderer>().material.color = InvisColor;
				t2=0;
				isWhiteSplash = false;
				WhiteBlock.SetActive (false);
			}
		}
		if (isRedSplash) {
			t3+= Time.deltaTime * 1.5f;
			RedBlock.GetComponent<Renderer>().material.color = Color.Lerp(InvisColor, VisColor, t3);
			if (t3 >= 4) {
				RedBlock.GetComponent<Renderer>().material.color = InvisColor;
				t3=0;
				isRedSplash = false;
				RedBlock.SetActive (false);
			}
		}
	}
}
