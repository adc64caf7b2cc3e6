/*
 * Spawns a randomly chosen coloured prefab at the Doser position, parents it to the rotating
 * DoserRulet, and shows the static Score, which FrogButton changes, in a TextMesh every frame.
 */
using UnityEngine;

public class FrogDoser : MonoBehaviour {
	
	float t;
	
	public GameObject Doser;
	public GameObject DoserRulet;
	
	public GameObject RedDot;
	public GameObject BlueDot;
	public GameObject GreenDot;
	public GameObject PurpleDot;
	public GameObject YellowDot;
	public GameObject LBlueDot;
	public GameObject OrangeDot;
	
	public static int Score = 0;
	public TextMesh ScoreText;

	public float increasecount;
	public float iterations;
	public float iterationsteps = 0;
	
	public float steps = 0;
	public float ysteps = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		// In FixedUpdate, Time.deltaTime is the fixed step, so t grows by 1.3 per second of game
		// time and passes 2 after about 1.54 seconds, giving one spawn at that interval.
		t += Time.deltaTime*1.3f;
		if ( t > 2 ) {
			Spawn ();
			t = 0;
		}
			
	
	}
	
	void Update () {
		ScoreText.text = Score.ToString();
		
		// The local t is recreated each frame and is always 1 here, so the wheel turns 1 degree
		// about Y per rendered frame and its speed depends on frame rate.
		int t = 0;
		t++;
		if ( t >= 360) { 
			t = 0;
		}
		DoserRulet.transform.Rotate(new Vector3(0,t,0));
	}
	
	void Spawn() {	
		// The integer overload of Random.Range excludes the upper bound, so Rand is 0 to 6, one
		// case per prefab, and Bee is never null after the switch.
		int Rand = Random.Range(0,7);
		GameObject Bee = null;
		switch (Rand) {
		case 0: Bee = Instantiate (RedDot, Doser.transform.position, Quaternion.identity) as GameObject; break;
		case 1: Bee = Instantiate (BlueDot, Doser.transform.position, Quaternion.identity) as GameObject; break;
		case 2: Bee = Instantiate (GreenDot, Doser.transform.position, Quaternion.identity) as GameObject; break;
		case 3: Bee = Instantiate (PurpleDot, Doser.transform.position, Quaternion.identity) as GameObject; break;
		case 4: Bee = Instantiate (YellowDot, Doser.transform.position, Quaternion.identity) as GameObject; break;
		case 5: Bee = Instantiate (LBlueDot, Doser.transform.position, Quaternion.identity) as GameObject; break;
		case 6: Bee = Instantiate (OrangeDot, Doser.transform.position, Quaternion.identity) as GameObject; break;
		}
		// Parenting makes each spawned object turn with the wheel.
		Bee.transform.parent = DoserRulet.transform;
	}
}
