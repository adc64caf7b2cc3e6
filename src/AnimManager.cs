using UnityEngine;

public class AnimManager : MonoBehaviour {

	/// <summary>
	/// Public so the Unity Inspector can assign them; unassigned fields stay null.
	/// </summary>
	public GameObject HPBar, RedDot, TopRecord;
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
	
	}
}
