/*
 * Holds the color game's static Score and the tuning values each dot copies in its Awake, and
 * spawns a random dot at the Doser's position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ColorGameScript : MonoBehaviour {

    private float t = 0;
    /// <summary>
    /// Static so bottles can add to it; it survives a scene reload, which is why bottle resets it
    /// itself.
    /// </summary>
    public static int Score = 0;
    public GameObject Doser;

    public float increasecount;
    public float iterations;
    public float iterationsteps;
    public float steps;
    public float ysteps;

    public GameObject RedDot;
    public GameObject BlueDot;
    public GameObject GreenDot;
    public GameObject PurpleDot;
    public GameObject YellowDot;
    
    public TextMesh ScoreText;
       
    void Start () {
    }
	
	void Update () {
	}
    void FixedUpdate()
    {
    }
    void Spawn()
    {
        // The int Range excludes 5, so the five cases 0..4 are equally likely, one prefab each.
        int Rand = Random.Range(0, 5);
        switch(Rand)
        {
            case 0:
                Instantiate(RedDot, Doser.transform.position, Quaternion.identity);
                break;
            case 1:
                Instantiate(BlueDot, Doser.transform.position, Quaternion.identity);
                break;
            case 2:
                Instantiate(GreenDot, Doser.transform.position, Quaternion.identity);
                break;
            case 3:
                Instantiate(PurpleDot, Doser.transform.position, Quaternion.identity);
                break;
            case 4:
                Instantiate(YellowDot, Doser.transform.position, Quaternion.identity);
                break;
        }
    }
}
