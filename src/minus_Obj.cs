/*
 * Floats the current minusCount as text that drifts right and down while fading out, then destroys
 * its own object.
 */
using UnityEngine;

public class minus_Obj : MonoBehaviour {
	public TextMesh thisText;
	Color VisColor;
	Color InvisColor;

	float t;
	// Use this for initialization

	void Awake ()
	{
		VisColor = thisText.color;
		InvisColor = new Color (thisText.color.r,thisText.color.g,thisText.color.b,0.0f);
		thisText.text = gameGlobal.minusCount.ToString() ;
		t = 0;	
	}

	// Update is called once per frame
	void Update () {
		t += Time.deltaTime * 1.2f;
		transform.position = new Vector3 (transform.position.x +4+ t, transform.position.y - 0.7f - t, transform.position.z);
		thisText.color = Color.Lerp(VisColor,InvisColor,t);

		// Color.Lerp clamps its factor, so alpha becomes exactly 0 once t reaches 1, about 0.83
		// seconds at 1.2 per second.
		if (thisText.color.a == 0) {
			Destroy(this.gameObject);
		}
	}
}
