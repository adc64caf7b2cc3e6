/*
 * Fills the shared message data from one of two pairs of line-based text assets, chosen by the
 * system language, then starts player loading and switches to the preloader scene once the player
 * record reports it is initialized. Start runs this path directly; SocialTestLevel first waits for
 * the SM loader to finish, and FBLogingUser first waits one second.
 */
using UnityEngine;

using System.Collections;



public class GameState : MonoBehaviour {

	public TextAsset Messages;
	public TextAsset MessLast;
	public TextAsset MessagesRus;
	public TextAsset MessLastRus;
	string score = string.Empty;

	
	int version = 3;
	
	IEnumerator SocialTestLevel()
	{
		// Application.ExternalCall invokes the named function in the hosting web page, so the
		// page's alertLog sees both the start and the end of this wait.
		Application.ExternalCall ("alertLog", "StartLoadingPlayer");

		while (!gameGlobal.PlayerStat.SM.IsLoaded)
		{
			yield return null;
		}

		Application.ExternalCall ("alertLog", "EndLoadingPlayer");

		LoadPlayerData ();
		StartCoroutine(LoadLevel());
	}

	IEnumerator FBLogingUser()
	{
		yield return new WaitForSeconds(1);
		LoadPlayerData ();
		StartCoroutine(LoadLevel());
	}

	IEnumerator LoadLevel()
	{	
		// Polls once per frame, so the scene change waits on _isInited however long loading takes.
		while (!gameGlobal.PlayerStat._isInited)
		{
			yield return null;
		}

		Application.LoadLevel ("preloader");
	}

	void Awake ()
	{

	}

	// Use this for initialization
	void Start (){
		LoadPlayerData ();
		StartCoroutine(LoadLevel());
	}

	void LoadPlayerData()
	{
		if (Application.systemLanguage == SystemLanguage.Russian) {
			// Every newline starts a new entry, so text ending in a newline counts one extra empty
			// line: a, newline, b, newline gives 3.
			string[] MessagesArr = MessagesRus.text.Split ("\n" [0]);
			gameGlobal.MessagesCount = MessagesArr.Length;
			gameGlobal.PlayerStat.Messages = MessagesRus;
			
			string[] MessLastArr = MessLastRus.text.Split ("\n" [0]);
			gameGlobal.MessLastCount = MessLastArr.Length;
			gameGlobal.PlayerStat.MessLast = MessLastRus;

			gameGlobal.GameLanguage = 1;
		} else {
			string[] MessagesArr = Messages.text.Split ("\n" [0]);
			gameGlobal.MessagesCount = MessagesArr.Length;
			gameGlobal.PlayerStat.Messages = Messages;
			
			string[] MessLastArr = MessLast.text.Split ("\n" [0]);
			gameGlobal.MessLastCount = MessLastArr.Length;
			gameGlobal.PlayerStat.MessLast = MessLast;

			gameGlobal.GameLanguage = 0;
		}

		//CLEAR YOU DATA
		PlayerPrefs.DeleteKey ("Messages");
		PlayerPrefs.DeleteKey ("MessagesCount");
		PlayerPrefs.DeleteKey ("MessLast");
		PlayerPrefs.DeleteKey ("MessLastCount");

		// Runs after the four progress keys that StatusManager writes have been deleted, so saved
		// taunt progress is dropped before LoadPlayer runs.
		gameGlobal.PlayerStat.LoadPlayer ();
	}
}
