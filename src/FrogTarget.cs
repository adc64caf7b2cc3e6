/*
 * Tracks which coloured object sits inside this trigger. On enter it copies that object's dot
 * type, tint and reference into statics read by FrogButton. On exit it resets ColorType to 10 and
 * blackens itself, leaving TargetBee as it was.
 */
using UnityEngine;

public class FrogTarget : MonoBehaviour {
	
	public static int ColorType = 10;
	
	Color BlackColor = new Color(0, 0, 0);
	
	public static GameObject TargetBee;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		ColorType = other.GetComponent<dot>().type;
		GetComponent<Renderer>().material.SetColor ("_TintColor", other.GetComponent<Renderer>().material.GetColor("_TintColor"));
		TargetBee = other.gameObject;
	}
	
	void OnTriggerExit (Collider other) {
		ColorType = 10;
		GetComponent<Renderer>().material.SetColor ("_TintColor", BlackColor);
	}
}
