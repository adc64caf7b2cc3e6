/*
 * Shows a grid cell: type 1 cells show the Blocked texture, and other non-ruby cells switch to
 * Lighted under the pointer, but only while gameGlobal.RunaSelect is set.
 */
using UnityEngine;

public class CellBeh : MonoBehaviour {
	
    public bool isClosed;
    public int thistype;
    public bool isRuby;

    public Texture Blocked;
    public Texture Normal;
    public Texture Lighted;

    void Awake()
    {
        // Changes the shared material, so every renderer using it gets this shader and the
        // Global.MainSubGameColor tint.
        if (!isRuby)
        {
            GetComponent<Renderer>().sharedMaterial.shader = Shader.Find("Particles/Alpha Blended");
            GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", Global.MainSubGameColor);
        }
    }

    void Start()
    {
        if (thistype == 1)
        {
            GetComponent<Renderer>().material.mainTexture = Blocked;
        }
    }
    /// <summary>
    /// Repeats the Start check so a reactivated type 1 cell shows Blocked again.
    /// </summary>
    void OnEnable()
    {
        if (thistype == 1)
        {
            GetComponent<Renderer>().material.mainTexture = Blocked;
        }
    }
    private void OnMouseEnter()
    {
        if (thistype != 1 && (!isRuby))
        {
            if (gameGlobal.RunaSelect != null)
            {
                GetComponent<Renderer>().material.mainTexture = Lighted;
            }
        }
    }
    private void OnMouseExit()
    {
        if (thistype != 1 && (!isRuby))
        {
            if (gameGlobal.RunaSelect != null)
            {
                GetComponent<Renderer>().material.mainTexture = Normal;
            }
        }
    }
    private void OnMouseUp()
    {
    }
}
