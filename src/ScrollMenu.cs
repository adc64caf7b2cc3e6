/*
 * Lays out a horizontal row of items with the current one (CurShow) at x 0 and its neighbours
 * spaced by distance, and slides the row when the left or right ButtonSprite reports a press.
 * Update consumes each press, MoveList changes CurShow and moves the PagePoint marker, and while
 * movingon the current item glides toward x 0 with the rest re-laid around it. OneType 0 pairs
 * item i with Points[i-1] and browses only items 1 to Count-2. OneType 1 pairs item i with
 * Points[i] and browses every item.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollMenu : MonoBehaviour {

	public int OneType;
	public GameObject PagePoint;
	public GameObject ScrollButtLeft; 
	public GameObject ScrollButtRight; 
	public List<GameObject> ScrollItems = new List<GameObject>();
	public List<GameObject> Points = new List<GameObject>();
	public Texture Test;
	public Rect ScrollItemRect;
	public float distance;
	bool GoLeft;
	bool GoRight;
	public int CurShow;
	bool movingon = false;
	float ZeroPos;
	GameObject ScrollItem;
	
	void Awake () {
		MainStart();
	}
	
	public void MainStart () {
		
		// Every item takes the first item's y, with z fixed at -20.
		ZeroPos = ScrollItems[0].transform.position.y;
		for (int i = 0; i <= ScrollItems.Count-1; i++) {
		}
		ScrollItems[CurShow].transform.position = new Vector3(0, ZeroPos, -20);
		// Items before CurShow are placed by their offset from it. Items after are chained from
		// their left neighbour, which the loop has already placed. For example, with distance 500
		// and CurShow 2, items 0 to 3 land at x -1000, -500, 0 and 500.
		for (int i = 0; i <= ScrollItems.Count-1; i++) {
			if (i < CurShow) {
				ScrollItems[i].transform.position = new Vector3((i - CurShow) * distance, ZeroPos, -20);
			} else if (i > CurShow) {
				ScrollItems[i].transform.position = new Vector3(ScrollItems[i-1].transform.position.x + distance, ZeroPos, -20);
			}
		}
		ScrollItems[0].transform.position = new Vector3(ScrollItems[1].transform.position.x - distance, ZeroPos, -20);
		if (OneType == 0 && PagePoint != null) {
			PagePoint.transform.position = Points[CurShow-1].transform.position;
		} else if (OneType == 1) {
			PagePoint.transform.position = Points[CurShow].transform.position;
		}
		CheckButtons();
	}
	
	void Update () {
		// The flag is cleared after moving, so each press shifts the row by exactly one item.
		if (ScrollButtLeft.GetComponent<ButtonSprite> ().isPressed) {
			MoveList(true);
			ScrollButtLeft.GetComponent<ButtonSprite> ().isPressed = false;
		}
		if (ScrollButtRight.GetComponent<ButtonSprite> ().isPressed) {
			MoveList(false);
			ScrollButtRight.GetComponent<ButtonSprite> ().isPressed = false;
		}
		if (movingon) {
			// Moves at 3500 units per second, so a 500-unit shift takes about 0.14 s. Every other
			// item is then re-placed relative to the current one.
			ScrollItems[CurShow].transform.position = Vector3.MoveTowards(ScrollItems[CurShow].transform.position, new Vector3(0, ScrollItems[CurShow].transform.position.y, -20), Time.deltaTime*3500);
			for (int i = 0; i <= ScrollItems.Count-1; i++) {
				if (i < CurShow) {
					ScrollItems[i].transform.position = new Vector3(ScrollItems[CurShow].transform.position.x + (i - CurShow) * distance, ScrollItems[CurShow].transform.position.y, -20);
				} else if (i > CurShow) {
					ScrollItems[i].transform.position = new Vector3(ScrollItems[i-1].transform.position.x + distance, ScrollItems[CurShow].transform.position.y, -20);
				}
			}
			ScrollItems[0].transform.position = new Vector3(ScrollItems[1].transform.position.x - distance, ScrollItems[CurShow].transform.position.y, -20);
			// MoveTowards returns the target exactly once it is within one step, so this exact
			// comparison ends the slide.
			if (ScrollItems[CurShow].transform.position == new Vector3(0, ScrollItems[CurShow].transform.position.y, -20)) {
				movingon = false;
				print ("MoveFinish");
			}
		}
	}
	
	/// <summary>
	/// side true steps to the previous item and false to the next. No bounds are checked here;
	/// CheckButtons afterwards blocks the arrows at the ends of the range.
	/// </summary>
	void MoveList(bool side) {
		if (OneType == 0) {
			if (side) {
				CurShow = CurShow-1;
			} else {
				CurShow = CurShow+1;
			}
			if (PagePoint != null) {
				PagePoint.transform.position = Points[CurShow-1].transform.position;
			}
			movingon = true;
		} else if (OneType == 1) {
			if (side) {
				CurShow = CurShow-1;
			} else {
				CurShow = CurShow+1;
			}
			movingon = true;
			PagePoint.transform.position = Points[CurShow].transform.position;
		}
		CheckButtons();
	}
	
	/// <summary>
	/// Unblocked arrows also get their ButtTextOnExit texture back. Blocked arrows keep whatever
	/// texture they currently show.
	/// </summary>
	void CheckButtons() {
		if (OneType == 0) {
			if (CurShow == 1 || CurShow == 0) {
				ScrollButtLeft.GetComponent<ButtonSprite>().isBlocked = true;
			} else {
				ScrollButtLeft.GetComponent<ButtonSprite>().isBlocked = false;
				ScrollButtLeft.GetComponent<Renderer>().material.mainTexture = ScrollButtLeft.GetComponent<ButtonSprite>().ButtTextOnExit;
			}
			if (CurShow == ScrollItems.Count - 2) {
				ScrollButtRight.GetComponent<ButtonSprite>().isBlocked = true;
			} else {
				ScrollButtRight.GetComponent<ButtonSprite>().isBlocked = false;
				ScrollButtRight.GetComponent<Renderer>().material.mainTexture = ScrollButtRight.GetComponent<ButtonSprite>().ButtTextOnExit;
			}
		} else {
			if (CurShow == 0) {
				ScrollButtLeft.GetComponent<ButtonSprite>().isBlocked = true;
			} else {
				ScrollButtLeft.GetComponent<ButtonSprite>().isBlocked = false;
				ScrollButtLeft.GetComponent<Renderer>().material.mainTexture = ScrollButtLeft.GetComponent<ButtonSprite>().ButtTextOnExit;
			}
			if (CurShow == ScrollItems.Count - 1) {
				ScrollButtRight.GetComponent<ButtonSprite>().isBlocked = true;
			} else {
				ScrollButtRight.GetComponent<ButtonSprite>().isBlocked = false;
				ScrollButtRight.GetComponent<Renderer>().material.mainTexture = ScrollButtRight.GetComponent<ButtonSprite>().ButtTextOnExit;
			}
		}
	}
}
