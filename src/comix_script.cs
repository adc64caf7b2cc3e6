/*
 * Plays one of two timed comic sequences by switching panel objects on and off. Start shows the
 * first panel of the intro or of the last sequence according to gameGlobal.ComixScene, and
 * BeginThis starts the clock two seconds later, choosing the sequence by whether the loaded scene
 * is named comix. Update advances a step counter whenever the time since that start passes the
 * next threshold, runs the camera zoom and two tint fades, and at the end, or when the skip button
 * is seen, sets the next scene and fades to the preloader.
 */
using UnityEngine;
using System.Collections;

public class comix_script : MonoBehaviour {
	float t;
	System.DateTime startTimeStamp;

	bool ComixProcess = false;
	bool LastComixProcess = false;
	int step = 0;

	public GameObject[] ScreenList;
	public GameObject[] LastScreenList;
	bool isCameraMove = false;
	public Camera thisCam;
	public GameObject MusicObj;
	int LastStep = 7;

	public TextMesh EvilText;
	public GameObject EvilTextObj;
	public GameObject EvilLastText;
	public GameObject KnockKnock;
	public GameObject RedLight;
	public GameObject ButtAlfa;
	bool isAlfaGo = false;
	float alfat = 0;

	bool isRedLightAlfaGo = false;
	float Redalfat = 0;

	/// <summary>
	/// Both sequences measure their thresholds from the timestamp taken here, so the first two
	/// seconds of the scene do not count.
	/// </summary>
	IEnumerator BeginThis()
	{
		yield return new WaitForSeconds(2);

		if (Application.loadedLevelName == "comix") {
			startTimeStamp = System.DateTime.Now;
			ComixProcess = true;
			SetNextStep (0);
			MusicObj.GetComponent<AudioSource> ().Play ();
		} else {
			startTimeStamp = System.DateTime.Now;
			LastComixProcess = true;
			SetNextLastStep (0);
		}
	}



	// Use this for initialization
	void Awake () 
	{
		Splash.FadeOff ();
	}

	void Start () 
	{
		if (gameGlobal.ComixScene == 0) {
			SetNextStep(0);
		} else {
			SetNextLastStep(0);
		}

		StartCoroutine (BeginThis ());
	}

	void Update () {
	
		// Zooms by a fixed 2 units per frame, so the amount depends on frame rate: at 60 frames
		// per second the 2 seconds of step 6 shrink 768 to about 528.
		if (isCameraMove && LastStep != step) {
		
			thisCam.orthographicSize -= 2;
		}

		if (isAlfaGo) {
			// At 0.5 per second the Lerp factor reaches 1 after 2 seconds; Color.Lerp clamps it,
			// so the tint then stays at alpha 0.
			alfat += Time.deltaTime * 0.5f;
			ButtAlfa.GetComponent<Renderer> ().material.SetColor ("_TintColor", Color.Lerp (new Color (0.5f, 0.5f, 0.5f, 0.5f), new Color (0.5f, 0.5f, 0.5f, 0f), alfat));
		}

		if (isRedLightAlfaGo) {
			Redalfat += Time.deltaTime * 0.5f;
			RedLight.GetComponent<Renderer> ().material.SetColor ("_TintColor", Color.Lerp (new Color (0.5f, 0.5f, 0.5f, 0f), new Color (0.5f, 0.5f, 0.5f, 0.5f), Redalfat));
		}

		if (LastComixProcess) {
			System.TimeSpan diff = System.DateTime.Now - startTimeStamp;

			// Thresholds are seconds since BeginThis, not since the previous step, and the checks
			// run in order, so one long frame can pass several steps.
			if (step == 0 && diff.TotalSeconds > 5) {
				step = 1;
				SetNextLastStep (step);
			}

			if (step == 1 && diff.TotalSeconds > 8) {
				step = 2;
				isAlfaGo = true;
				SetNextLastStep (step);
			}

			if (step == 2 && diff.TotalSeconds > 10) {
				step = 3;
				EvilLastText.SetActive (false);
			}

			if (step == 3 && diff.TotalSeconds > 12) {
				step = 4;
				// Passes step-1, so the panel index lags one behind from here: step 4 shows
				// LastScreenList[3] and hides [2].
				SetNextLastStep (step-1);
			}

			if (step == 4 && diff.TotalSeconds > 15) {
				step = 5;
				RedLight.SetActive(true);
				isRedLightAlfaGo = true;
			}

			if (step == 5 && diff.TotalSeconds > 17) {
				step = 6;
				KnockKnock.SetActive(true);
			}
			if (step == 6 && diff.TotalSeconds > 22) {
				// Ends the last sequence by clearing ComixScene and TheEnd and restoring EvilLive,
				// GameBlock and PushElement before the game scene is queued; the skip branch below
				// repeats this reset when TheEnd is set.
				step = 7;
				//COMIX VALUE PofaShot
				gameGlobal.ComixScene = 0;								
				gameGlobal.TheEnd = false;
				gameGlobal.PlayerStat.EvilLive = 666;
				Global.GameBlock = false;
				gameGlobal.PlayerStat.PushElement();
				gameGlobal.LoadLevelName = "game";
				Splash.FadeOn(2, "preloader_uni");
			}
		}

		if (ComixProcess) {
			System.TimeSpan diff = System.DateTime.Now - startTimeStamp;

			if (step == 0 && diff.TotalSeconds > 3) {			
				step = 1;
				SetNextStep(step);
			}
			if (step == 1 && diff.TotalSeconds > 6) {
				step = 2;
				SetNextStep(step);
			}
			if (step == 2 && diff.TotalSeconds > 9) {			
				step = 3;
				SetNextStep(step);
			}
			if (step == 3 && diff.TotalSeconds > 12) {
				step = 4;
				SetNextStep(step);
			}
			if (step == 4 && diff.TotalSeconds > 15) {
				step = 5;
				EvilTextObj.SetActive(true);
				EvilText.text = " Let's Play!";
				SetNextStep(step);
			}
			if (step == 5 && diff.TotalSeconds > 17) {
				step = 6;
				EvilTextObj.SetActive(false);
				SetNextStep(step);
			}
			if (step == 6 && diff.TotalSeconds > 19) {
				step = 7;
				SetNextStep(step);

			}
			if (step == 7 && diff.TotalSeconds > 21) {
				step = 8;
				SetNextStep(step);
			}
			if (step == 8 && diff.TotalSeconds > 25) {
				// Jumps straight from 8 to 10, so panel 9 is never shown by this sequence.
				step = 10;
				SetNextStep(step);
			}
			if (step == 10 && diff.TotalSeconds > 27) {
				step = 11;
				SetNextStep(step);
			}
			if (step == 11 && diff.TotalSeconds > 29) {
				step = 12;
				EvilTextObj.SetActive(true);
				EvilText.text = "When red \n you dead!";
				SetNextStep(step);
			}
			if (step == 12 && diff.TotalSeconds > 31) {
				step = 13;
				SetNextStep(step);
			}
			if (step == 13 && diff.TotalSeconds > 36) {
				step = 14;
				gameGlobal.LoadLevelName = "game";
				Splash.FadeOn(2, "preloader_uni");
			}
		}

		// Global.h is cleared after handling, so one skip press triggers the reset and the scene
		// change once.
		if (Global.h.ContainsValue("skip_butt"))
		{
			
			if(gameGlobal.TheEnd)
			{
				//COMIX VALUE PofaShot
				gameGlobal.ComixScene = 0;								
				gameGlobal.PlayerStat.EvilLive = 666;
				Global.GameBlock = false;
				gameGlobal.PlayerStat.PushElement();
				gameGlobal.TheEnd = false;
			}

			gameGlobal.PlayerStat.ComixSkiper++;
			gameGlobal.LoadLevelName = "game";
			Splash.FadeOn(2, "preloader_uni");
			Global.h.Clear();
		}
	}

	/// <summary>
	/// Shows panel step and hides the one before it; step 0 only shows, as there is no earlier
	/// panel.
	/// </summary>
	void SetNextLastStep(int step)
	{
		if (step == 0) {
			LastScreenList[step].SetActive(true);
		} else {
			LastScreenList[step].SetActive(true);
			LastScreenList[step-1].SetActive(false);
		}
	}

	void SetNextStep(int step)
	{
		Debug.Log (step);
		if (step == 0) {
			ScreenList [step].SetActive (true);
		} else {
			if(step == 10)
			{
				// Panel 8 is hidden here because the sequence arrives from step 8, and the generic
				// step-1 line below only hides panel 9.
				ScreenList[8].SetActive(false);
			}
	
			ScreenList [step].SetActive (true);
			ScreenList [step - 1].SetActive (false);
		}

		if (step == 5) {
		}

		// Resets the camera to 768 and zooms in until step reaches LastStep.
		if (step == 6) {
			thisCam.orthographicSize = 768;
			LastStep = 7;
			isCameraMove = true;
		}

		if (step == 7) {
			thisCam.orthographicSize = 768;
			LastStep = 8;
			isCameraMove = true;
		}

		// Leaves isCameraMove set, but LastStep is 8 as well, so the check in Update keeps the
		// size at 768.
		if (step == 8) {
			thisCam.orthographicSize = 768;
		}

		if (step == 9) {
			thisCam.orthographicSize = 768;
			LastStep = 10;
			isCameraMove = true;
		}

		if (step == 10) {
			thisCam.orthographicSize = 768;
			LastStep = 11;
			isCameraMove = false;
		}
	}
}
