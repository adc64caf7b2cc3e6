/*
 * A dot that destroys itself on reaching the trigger named "Exit", but only after it has passed
 * through the one named "Target".
 */
using UnityEngine;

public class dot : MonoBehaviour {
	
	float counter;
	float increase = Mathf.PI / 50;
	public int type;

	float increasecount;
	float iterations;
	float iterationsteps;
	float steps;
	float ysteps;
	/// <summary>
	/// Needs an object named "MainScript" with a ColorGameScript; the values are copied once, so
	/// later changes there do not reach existing dots.
	/// </summary>
	void Awake () {
		increasecount = GameObject.Find ("MainScript").GetComponent<ColorGameScript> ().increasecount;
		iterations = GameObject.Find ("MainScript").GetComponent <ColorGameScript> ().iterations;
		iterationsteps = GameObject.Find ("MainScript").GetComponent <ColorGameScript> ().iterationsteps;
		steps = GameObject.Find ("MainScript").GetComponent <ColorGameScript> ().steps;
		ysteps = GameObject.Find ("MainScript").GetComponent <ColorGameScript> ().ysteps;
        
	}
	
	void Update () {
        
	}
    bool isWas = false;
	void OnTriggerEnter(Collider other){
        if (other.name == "Target")
        {
            isWas = true;
        }
        if((other.name == "Exit")&&(isWas)){
            Destroy(gameObject);
        }
		
    }
}
