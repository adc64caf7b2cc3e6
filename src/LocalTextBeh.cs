/*
 * In Start, fills the attached TextMesh with the Localization.AllString entry at index thistype.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class LocalTextBeh : MonoBehaviour
{
	public int thistype;
	private TextMesh thisTextMesh;
	
	void Awake()
	{
		thisTextMesh=gameObject.GetComponent<TextMesh>();
	}
	void Start()
	{
		thisTextMesh.text=Localization.AllString[thistype];
		// Entry 5 also shows the arcade level counted from one, so index 0 displays as 1.
		if(thistype==5)
			{
				thisTextMesh.text=Localization.AllString[thistype]+" "+(gameGlobal.ArcadaCurrentLevel+1);
			}
	}
}
