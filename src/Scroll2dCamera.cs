/*
 * Forces its camera to orthographic and, depending on serialized flags, sizes it to the screen or
 * narrows its viewport. With difSize, Awake measures the screen-space span between posLeft and
 * posRight through the main camera. Start applies that span as the camera's pixelRect and then
 * deactivates the object. DeactivateThis and DeactivatePanel start coroutines that wait, hide the
 * camera and a given panel, and clear Global.GameSpecMenu and Global.GameBlock.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
class Scroll2dCamera : MonoBehaviour {
	[SerializeField]
	bool uniform = true; 
	[SerializeField]
	bool autoSetUniform = false; 
	[SerializeField]
	bool difSize = false;
	public GameObject posLeft;
	public GameObject posRight;
	/// <summary>
	/// Left edge and width of the difSize viewport, used as pixel values in Start. Awake replaces
	/// both with measured screen positions.
	/// </summary>
	float newrectx = 0.175f;
	float newrectw = 0.65f;
	
	void Awake () {
		GetComponent<Camera>().orthographic = true;
		if (difSize) {
			// Only the markers' x positions matter. For example, markers at screen x 140 and 660
			// give a viewport starting at 140 and 520 pixels wide.
			Vector3 pos = Camera.main.WorldToScreenPoint(new Vector3(posLeft.transform.position.x, 0, GetComponent<Camera>().nearClipPlane));
			Vector3 pos2 = Camera.main.WorldToScreenPoint(new Vector3(posRight.transform.position.x, 0, GetComponent<Camera>().nearClipPlane));
			float dist2 = pos2.x - pos.x;
			newrectx = pos.x;
			newrectw = dist2;
		}
	}
	
	void Start () {
		if (uniform) {
			SetUniform();
		}
		if (difSize) {
			GetComponent<Camera>().pixelRect = new Rect(newrectx, 0, newrectw, GetComponent<Camera>().pixelRect.height);
			gameObject.SetActive(false);
		}
	}
	
	void LateUpdate() {
		if (Screen.orientation == ScreenOrientation.LandscapeLeft) {
		}
		if (Screen.orientation == ScreenOrientation.Portrait) {
		}
		// Recomputes the size every frame so it follows resolution changes while autoSetUniform is
		// on.
		if (autoSetUniform && uniform) SetUniform();
	}

	public IEnumerator TurnOffCamera (GameObject panel) {
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive (false);
		panel.SetActive(false);
		Global.GameSpecMenu = false;
		Global.GameBlock = false;
	}

	public void DeactivateThis(GameObject panel) {
		StartCoroutine(TurnOffCamera(panel));
	}

	/// <summary>
	/// Waits a full second, clears the flags and then opens the named pop-up menu through
	/// GameInterface.
	/// </summary>
	public IEnumerator TurnOffCameraPanel (GameObject panel, string MenuName, GameObject Menu) {
		yield return new WaitForSeconds(1);
		gameObject.SetActive (false);
		panel.SetActive(false);
		Global.GameSpecMenu = false;
		Global.GameBlock = false;
		GameInterface.ShowPopMenu(MenuName, Menu);
	}
	
	public void DeactivatePanel(GameObject panel, string MenuName, GameObject Menu) {
		StartCoroutine(TurnOffCameraPanel(panel, MenuName, Menu));
	}
	
	/// <summary>
	/// CamType 1 scales 1024 by height over width; every other type scales 768 by width over
	/// height. For example, a 768x1024 screen with CamType 1 gives 1024*1024/768, which is 1365 in
	/// integer arithmetic. The camera is written only when the value changes.
	/// </summary>
	void SetUniform() {
		float newOrthographicSize = 0;
		if (Global.CamType == 1) {
			newOrthographicSize = 1024 * Screen.height / Screen.width;	
		} else if (Global.CamType == 2) {
			newOrthographicSize = ((Screen.width/Screen.height) * 768);	
		} else {
			newOrthographicSize = ((Screen.width/Screen.height) * 768);	
		}
		if (newOrthographicSize != GetComponent<Camera>().orthographicSize) GetComponent<Camera>().orthographicSize = newOrthographicSize;
	}
}
