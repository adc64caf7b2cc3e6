/*
 * Plays a zoom pulse on an orthographic camera: while the static isBreak is set, the size shrinks
 * by 7 per frame until it is 950 or less, then grows by 3 per frame until it reaches the size
 * saved in Start, where it is set exactly.
 */
using UnityEngine;

public class CameraBreaker : MonoBehaviour {
    public static bool isBreak = false;
    public GameObject Button;
    
    Camera thisCam;
    Vector3 thisPosition;
    float thisOrtSize;
    bool isMove = false;
    float t = 0;
    void Start () {
        thisCam = GetComponent<Camera>();
        thisPosition = transform.position;
        thisOrtSize = thisCam.orthographicSize;
	}
    void Update()
    {
        if (isBreak)
        {
            thisCam.orthographicSize -= 7;
            if (t < 0.5)
            {
                t += 0.05f;
            }
            if (thisCam.orthographicSize <= 950)
            {
                isBreak = false;
                isMove = true;
            }
        }
        if ((!isBreak) && (isMove))
        {
            thisCam.orthographicSize += 3;
            if (thisCam.orthographicSize >= thisOrtSize)
            {
                Debug.Log("trace");
                thisCam.orthographicSize = thisOrtSize;
                t = 0;
                isMove = false;
            }
        }
    }
}
