/*
 * Drives the button-screen status icons and the villain's taunts. Awake copies the inspector
 * references into static fields so the static Show methods can toggle them from anywhere, then
 * splits the two message assets into lines and lists the lines not yet marked as used.
 * ShowEvilText picks the regular or the final pool by comparing the press count with the score,
 * and FindString or FindStringLst hands out one semicolon-separated part per call, marking each
 * drawn line used in PlayerStat, saving the marks, and reopening the pool once its used count
 * reaches the line count.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatusManager : MonoBehaviour {
	/// <summary>
	/// Each static field is set from its Pub inspector slot in Awake, so the static Show methods
	/// need this component to have woken first.
	/// </summary>
	public static GameObject PushIcon;
	public GameObject PushIconPub;

	public static GameObject StopIcon;
	public GameObject StopIconPub;

	public static GameObject EvilSayIcon;
	public GameObject EvilSayIconPub;

	public static GameObject EvilIcon;
	public GameObject EvilIconPub;

	public static TextMesh EvilSayText;
	public TextMesh EvilSayTextPub;

	public static GameObject StartButt;
	public GameObject StartButtPub;

	public static string[] Messages = new string[10];
	public static bool[] OldMessages = new bool[10];

	/// <summary>
	/// OpenMessages and idMessages run in parallel: entry k of each is the text and the line number
	/// of the same unused line.
	/// </summary>
	public static List<string> OpenMessages = new List<string>();
	public static List<int> idMessages = new List<int>();
	/// <summary>
	/// TempMessages holds the parts of the line being shown; TempMessagesI is the next part to hand
	/// out, and when it equals TempMessagesCount a new line is drawn.
	/// </summary>
	public static string[] TempMessages = new string[0];
	public static int TempMessagesCount = 0;
	public static int TempMessagesI = 0;
	public static int TempMessagesID = 0;

	public static string[] MessLast = new string[10];
	public static bool[] OldMessLast = new bool[10];
	
	public static List<string> OpenMessLast = new List<string>();
	public static List<int> idMessLast = new List<int>();
	public static string[] TempMessLast = new string[0];
	public static int TempMessLastCount = 0;
	public static int TempMessLastI = 0;
	public static int TempMessLastID = 0;

	void Awake () {
		PushIcon = PushIconPub;
		StopIcon = StopIconPub;
		EvilIcon = EvilIconPub;
		EvilSayIcon = EvilSayIconPub;
		EvilSayText = EvilSayTextPub;
		StartButt = StartButtPub;

		// Both loads read PlayerStat's asset fields and its used-marks, so the Messages and
		// MessLast assets must be assigned before this component wakes.
		LoadMessages ();
		LoadMessLast ();
	}

	void LoadMessages ()
	{
		Messages = gameGlobal.PlayerStat.Messages.text.Split ("\n" [0]);
		
		GetTypes (Messages [0]);
		FindOpenMessages ();
	}

	void LoadMessLast ()
	{
		MessLast = gameGlobal.PlayerStat.MessLast.text.Split ("\n" [0]);
		
		GetTypes (MessLast [0]);
		FindOpenMessLast ();
	}

	string[] GetTypes (string TypesList)
	{
		string[] type = TypesList.Split (";" [0]);
		string[] newStringMessageType = new string[type.Length];
		for (int i = 0; i < type.Length; i++) {
			newStringMessageType [i] = type [i];
		}
		return newStringMessageType;
	}

	/// <summary>
	/// Shows only the push icon and hides the other four status objects.
	/// </summary>
	public static void ShowPush ()
	{
		EvilIcon.SetActive (false);
		StartButt.SetActive (false);
		StopIcon.SetActive (false);
		EvilSayIcon.SetActive (false);
		PushIcon.SetActive (true);
	}
	
	public static void ShowStop ()
	{
		EvilIcon.SetActive (false);
		StartButt.SetActive (false);
		StopIcon.SetActive (true);
		EvilSayIcon.SetActive (false);
		PushIcon.SetActive (false);
	}

	public static void ShowEvilText (int PressCount)
	{
		StartButt.SetActive (false);
		StopIcon.SetActive (false);
		EvilIcon.SetActive (true);

		if (!gameGlobal.TheEnd) {
			// Below the score less minusCount the regular pool is used, otherwise the final pool;
			// with score 10 and minusCount 2, presses 0 to 7 use FindString and 8 or more use
			// FindStringLst.
			if (PressCount < gameGlobal.PlayerStat.Player_Score - gameGlobal.minusCount) {
				string someText = FindString ();
				EvilSayText.text = someText;
				string[] StringCount = someText.Split ("\n" [0]);

				string facebookMessage = string.Empty;
				// Joins the displayed lines with no separator, so a part shown as "Red button,"
				// and " red blood" is shared as "Red button, red blood".
				for (int i = 0; i <= StringCount.Length - 1; i++) {
					facebookMessage += StringCount [i];
				}
				Debug.Log (facebookMessage);
				gameGlobal.ShareMessage = facebookMessage;
			} else {
				string someText = FindStringLst ();
				EvilSayText.text = someText;
				string[] StringCount = someText.Split ("\n" [0]);
				
				string facebookMessage = string.Empty;
				for (int i = 0; i <= StringCount.Length - 1; i++) {
					facebookMessage += StringCount [i];
				}
				Debug.Log (facebookMessage);
				gameGlobal.ShareMessage = facebookMessage;
			}
		} else {
			EvilSayText.text = "It’s Impossible! \n I'm Evil!";
			gameGlobal.ShareMessage = "It’s Impossible! I'm Evil!";
		}

		EvilSayIcon.SetActive (true);
		PushIcon.SetActive (false);
	}

	static void FindOpenMessages ()
	{		
		// MessagesTests is indexed by line number, so it needs at least Messages.Length entries.
		// The lists are built again from the marks, so a second load adds no copies.
		OpenMessages.Clear ();
		idMessages.Clear ();
		for (int i = 0; i <= Messages.Length - 1; i++) {
			if (gameGlobal.PlayerStat.MessagesTests [i] == 0) {
				OpenMessages.Add (Messages [i]);
				idMessages.Add (i);
			}
		}
	}

	static void FindOpenMessLast ()
	{		
		OpenMessLast.Clear ();
		idMessLast.Clear ();
		for (int i = 0; i <= MessLast.Length - 1; i++) {
			if (gameGlobal.PlayerStat.MessLastTests [i] == 0) {
				OpenMessLast.Add (MessLast [i]);
				idMessLast.Add (i);
			}
		}
	}

	static string FindString ()
	{
		string someString = "SomeTEst";
		int stringIndex = 0;
		// Count and index both start at 0, so the first call always draws a new line.
		if (TempMessagesCount == TempMessagesI) {
			// Integer Random.Range excludes the upper bound: with 5 open taunts the index is 0..4,
			// and with 1 it is 0.
			stringIndex = Random.Range (0, OpenMessages.Count);
			// A line such as A;B;C yields three parts: this call returns A, and the next two calls
			// return B and C without drawing again.
			TempMessages = OpenMessages [stringIndex].Split (";" [0]);
			TempMessagesCount = TempMessages.Length;
			TempMessagesID = stringIndex;
			TempMessagesI = 0;
			
			someString = TempMessages [TempMessagesI];
			TempMessagesI++;
			// Turns the two-character sequence backslash-n written in the text asset into a real
			// line break.
			someString = someString.Replace ("\\n", "\n");
			//Local save
			gameGlobal.PlayerStat.MessagesTestsCount++;
			// idMessages maps the list position back to the line number that MessagesTests is
			// indexed by; removing the same position from both lists keeps them in step.
			gameGlobal.PlayerStat.MessagesTests [idMessages [stringIndex]] = 1;
			OpenMessages.RemoveAt (stringIndex);
			idMessages.RemoveAt (stringIndex);
			PlayerPrefsX.SetIntArray ("Messages", gameGlobal.PlayerStat.MessagesTests);
			PlayerPrefs.SetInt ("MessagesCount", gameGlobal.PlayerStat.MessagesTestsCount);
			PlayerPrefs.Save ();
			//Find New messages
			if (gameGlobal.PlayerStat.MessagesTestsCount >= gameGlobal.MessagesCount) {
				for (int i = 0; i <= gameGlobal.PlayerStat.MessagesTests.Length - 1; i++) {
					gameGlobal.PlayerStat.MessagesTests [i] = 0;
				}
				gameGlobal.PlayerStat.MessagesTestsCount = 0;
				PlayerPrefsX.SetIntArray ("Messages", gameGlobal.PlayerStat.MessagesTests);
				PlayerPrefs.SetInt ("MessagesCount", gameGlobal.PlayerStat.MessagesTestsCount);
				PlayerPrefs.Save ();
				FindOpenMessages ();
			}

			Debug.Log (someString);
		} else {
			// Continues the current line: returns its next part without touching the marks or
			// saving.
			someString = TempMessages [TempMessagesI];
			TempMessagesI++;
			someString = someString.Replace ("\\n", "\n");
			Debug.Log (someString);
		}

		return someString;
	}

	static string FindStringLst ()
	{
		string someString = "SomeTEst";
		int stringIndex = 0;
		if (TempMessLastCount == TempMessLastI) {
			// Same draw, mark, save and reset cycle as FindString, applied to the final pool, its
			// MessLastTests marks and the MessLast keys.
			stringIndex = Random.Range (0, OpenMessLast.Count);
			TempMessLast = OpenMessLast [stringIndex].Split (";" [0]);
			TempMessLastCount = TempMessLast.Length;
			TempMessLastID = stringIndex;
			TempMessLastI = 0;
			
			someString = TempMessLast [TempMessLastI];
			TempMessLastI++;
			someString = someString.Replace ("\\n", "\n");
			//Local save
			gameGlobal.PlayerStat.MessLastTestsCount++;
			gameGlobal.PlayerStat.MessLastTests [idMessLast [stringIndex]] = 1;
			OpenMessLast.RemoveAt (stringIndex);
			idMessLast.RemoveAt (stringIndex);
			PlayerPrefsX.SetIntArray ("MessLast", gameGlobal.PlayerStat.MessLastTests);
			PlayerPrefs.SetInt ("MessLastCount", gameGlobal.PlayerStat.MessLastTestsCount);
			PlayerPrefs.Save ();
			//Find New messages
			if (gameGlobal.PlayerStat.MessLastTestsCount >= gameGlobal.MessLastCount) {
				for (int i = 0; i <= gameGlobal.PlayerStat.MessLastTests.Length - 1; i++) {
					gameGlobal.PlayerStat.MessLastTests [i] = 0;
				}
				gameGlobal.PlayerStat.MessLastTestsCount = 0;
				PlayerPrefsX.SetIntArray ("MessLast", gameGlobal.PlayerStat.MessLastTests);
				PlayerPrefs.SetInt ("MessLastCount", gameGlobal.PlayerStat.MessLastTestsCount);
				PlayerPrefs.Save ();
				FindOpenMessLast ();
			}
			
			Debug.Log (someString);
		} else {
			someString = TempMessLast [TempMessLastI];
			TempMessLastI++;
			someString = someString.Replace ("\\n", "\n");
			Debug.Log (someString);
		}
		
		return someString;
	}

	/// <summary>
	/// Returns one of the built-in taunts chosen by a random index from 0 to 9.
	/// </summary>
	static string SomeString ()
	{
		string messages = string.Empty;
		int hint = 0;
		hint = Random.Range (0, 10);

		switch (hint) {
		case 0:
			messages = "The Cake Is a Lie!";
			break;
		case 1:
			messages = "booom-boom-boom \n little atomic kabooom";
			break;
		case 2:
			messages = "My Granny play better \n than you";
			break;
		case 3:
			messages = "Red button, \n red blood";
			break;
		case 4:
			messages = "Oh my death!";
			break;
		case 5:
			messages = "You pushed.... \n and I came";
			break;
		case 6:
			messages = "Caught you, \n my baby";
			break;
		case 7:
			messages = "I like you, \n my pink pony";
			break;
		case 8:
			messages = "What are you doing \n with your live?";
			break;
		case 9:
			messages = "Are you still think \n that you smarter \n than button?";
			break;
		case 10:
			messages = "My Granny play better \n than you";
			break;
		}

		return messages;
	}
}
