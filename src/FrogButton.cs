/*
 * Turns this object into a colour-matching button. A left click that raycasts onto its own
 * collider darkens its tint and compares its type with FrogTarget.ColorType. A match adds a point
 * to FrogDoser.Score, blackens the target and destroys the captured object. A mismatch reloads the
 * scene and zeroes the score. Releasing the button restores the tint read in Awake.
 */
using UnityEngine;

public class FrogButton : MonoBehaviour {

	Ray ray;

	RaycastHit hit;

	Color SubjColor;
	Color BlackColor = new Color(0, 0, 0);
	bool isPress;
	
	public int type;
	GameObject Target;
	
	
	void Awake() {
		SubjColor = GetComponent<Renderer>().material.GetColor("_TintColor");
		Target = GameObject.Find ("Target");
	}
	
	// Update is called once per frame
	void Update () {	
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			 
		if (  Physics.Raycast(ray, out hit) ) {			
			if (Input.GetMouseButtonDown(0) && hit.collider == gameObject.GetComponent<Collider>() ) {
				GetComponent<Renderer>().material.SetColor ("_TintColor",BlackColor);
				isPress = true;
				
				// 10 is the value FrogTarget sets when nothing is inside it, so a click with an
				// empty target only darkens the button.
				if (FrogTarget.ColorType != 10) {
					if (FrogTarget.ColorType == type) {
						FrogDoser.Score++;
						FrogTarget.ColorType = 10;
						Target.GetComponent<Renderer>().material.SetColor ("_TintColor",BlackColor);
						Destroy (FrogTarget.TargetBee);
					}
					else {
						Application.LoadLevel(Application.loadedLevel);
						FrogDoser.Score = 0;
						FrogTarget.ColorType = 10;
					}
				}
			} 
	    } 
			
		if (Input.GetMouseButtonUp(0)) {
			GetComponent<Renderer>().material.SetColor ("_TintColor",SubjColor);
			isPress = false;
		}
	}
	
}
