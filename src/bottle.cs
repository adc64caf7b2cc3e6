/*
 * A pressable bottle that catches dots of its own type. Holding the mouse on it darkens it, and
 * while it is held a dot of matching type entering its trigger scores a point and is destroyed,
 * while any other dot restarts the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bottle : MonoBehaviour {
    public int type;
    Color SubjColor;
    /// <summary>
    /// Marks the pressed bottle.
    /// </summary>
    Color BlackColor = new Color(0f, 0f, 0f);

    bool isPress = false;
    /// <summary>
    /// Saves the starting tint so releasing the mouse can restore it.
    /// </summary>
    void Awake()
    {
        SubjColor = GetComponent<Renderer>().material.GetColor("_TintColor");
        
    }

    Ray ray;
    RaycastHit hit;

    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider == gameObject.GetComponent<Collider>())
                {
                    GetComponent<Renderer>().material.SetColor("_TintColor",BlackColor);
                    isPress = true;
                    Debug.Log(name);
                }
            }
        }
        // Any release clears the press, even when the pointer is off this bottle.
        if (Input.GetMouseButtonUp(0))
        {
            GetComponent<Renderer>().material.SetColor("_TintColor",SubjColor);
            isPress = false;
        }
            
    }
    void OnTriggerEnter(Collider other)
	{
        if (isPress)
        {
            // Every collider entering while pressed is expected to carry a dot component.
            if (other.GetComponent<dot>().type == type)
            {
                ColorGameScript.Score++;
                Destroy(other.gameObject);
            }
            else if (other.GetComponent<dot>().type != type)
            {
                Debug.Log(other.name);
                Debug.Log(name);
                // Loading does not end this method, so the next line still runs and resets the
                // static Score, which would otherwise carry over.
                Application.LoadLevel(Application.loadedLevel);
                ColorGameScript.Score = 0;
            }
        }
	}
}
