/*
 * Acts as one level-select button. Awake and Start register its number, name and map with
 * gameGlobal.LevelsController. A press and a release on this same collider, raycast through the
 * camera tagged gameCam, copy the level's settings into gameGlobal and fade to the game scene.
 * Hover and press swap textures unless isBlocked is set.
 */
using UnityEngine;

public class LevelType : MonoBehaviour {
	
	public Texture StandText;
	public Texture CompleteText;
	public Texture BlockText;
	public Texture TimerText;
	public Texture EndTimerText;
	
	public Texture EnterText;
	public Texture OutText;
	public Texture thisText;

	public TextMesh Number;
	public Camera GameCam;
	
	Ray ray;
	RaycastHit hit;
	

	[SerializeField]
	public int thisnumber = 0;
	[SerializeField]
	public string thisgamemap = string.Empty;
	[SerializeField]
	public string thisname = string.Empty;
	public int thistype = 0;
	public int thistime = 0;
	
	public GameObject SelectedObj;
	public bool isBlocked = false;
	string eventname = "levelbutt";
	
	// Use this for initialization
	void Awake () {	
		// Press and hover show CompleteText. thisText is the texture restored on exit or on a
		// cancelled release, which is StandText here.
		EnterText = CompleteText;
		OutText = StandText;
		thisText = StandText;
		gameGlobal.LevelsController = new LevelsContainer();
		GameCam = GameObject.FindGameObjectWithTag("gameCam").GetComponent<Camera>();
		
		// This pushes the element before Start renames it; Start pushes it again under the new name,
		// which updates the same entry.
		InitLevel();
	}
	
	public void InitLevel() {
		gameGlobal.LevelsController.PushElement(thisname,thisnumber,thisgamemap);
	}
	
	void Start () {
	Number.text = thisnumber.ToString();
		thisname = "LEVEL "+thisnumber.ToString();
		InitLevel();
	}
	
	void Update () {
		// A press only marks this button as SelectedObj when the ray's first hit is its own
		// collider and it is not blocked.
		if (Input.GetMouseButtonDown(0)) {			
			ray = GameCam.ScreenPointToRay (Input.mousePosition);
			if (  Physics.Raycast(ray, out hit) && !isBlocked) {
				
				if(hit.collider == gameObject.GetComponent<Collider>())
				{
					GetComponent<Renderer>().material.mainTexture = EnterText;
					SelectedObj = gameObject;
				}
			}
		}
	    if(Input.GetMouseButtonUp(0)) {	
			ray = GameCam.ScreenPointToRay (Input.mousePosition);
			if (  Physics.Raycast(ray, out hit) && !isBlocked) {
		
				if(hit.collider == gameObject.GetComponent<Collider>()) {
					// SelectedObj is per instance and cleared on every release, so a press that
					// began on another object never starts this level.
					if (SelectedObj == hit.collider.gameObject) {
					
						Global.SpriteController.Sprites.Clear();
						Global.ButtonController.Buttons.Clear();
						
						gameGlobal.PlayerStat.isSaved = 0;

						// Stores a zero-based index: button number 3 gives ArcadaCurrentLevel 2.
						gameGlobal.ArcadaCurrentLevel = thisnumber - 1;
						gameGlobal.ArcadaCurrentLevelType = thistype;
						gameGlobal.ArcadaCurrentLevelTime = thistime;
						gameGlobal.ArcadaGameMap = thisgamemap;
						
					    Splash.FadeOn(2,"game");
					} else {
						GetComponent<Renderer>().material.mainTexture = thisText;
					}
				} else { 
						GetComponent<Renderer>().material.mainTexture = thisText;
					}
				}
				
			// Runs on every release, whether or not anything was hit, so the next press must
			// select again.
			SelectedObj = null;
		}
	}
	
	void OnMouseEnter() {
		if (!isBlocked) {
			GetComponent<Renderer>().material.mainTexture = EnterText;
		}
	}
	
	void OnMouseExit() {
		if (!isBlocked) {
			GetComponent<Renderer>().material.mainTexture = thisText;
		}
	}
}
