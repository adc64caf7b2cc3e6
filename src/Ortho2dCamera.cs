/*
 * Forces its camera to orthographic and, when uniform is set, sets orthographicSize from the
 * screen's orientation in Start, and again in every LateUpdate if autoSetUniform is on.
 */
using UnityEngine;



[RequireComponent(typeof(Camera))]
class Ortho2dCamera : MonoBehaviour
{
	[SerializeField]
	private bool autoSetUniform;
	[SerializeField]
	private bool uniform = true;
	[SerializeField]
	private bool difSize;
	private float newrectx;
	private float newrectw;

	void  Awake (){
		GetComponent<Camera>().orthographic = true;
	}
	void  Start (){
		if (uniform) {
			SetUniform ();
		}
	}
	void  LateUpdate (){
				if (autoSetUniform) {
						if (uniform) {
								SetUniform ();	
						}
				}
	}
	void  SetUniform (){
		float height = 0.0f;
		if( Screen.height >  Screen.width)
		{
		 height=Screen.height/ Screen.width*1024;
		}
		else
		{
			height=Screen.width/Screen.height*768;	
		}
		// The size, Global.CamSize and the map camera speed change only when the computed height
		// differs, so repeated LateUpdate calls do nothing while the screen stays the same.
		if (height != GetComponent<Camera>().orthographicSize) {
			GetComponent<Camera>().orthographicSize = height;
			Global.CamSize=height;
		try
		{
		if(Screen.width!=0)
		{
			float a=32*(Screen.width/1024);
			if(a!=0)
			{
		gameGlobal.MapCameraSpeed=(Screen.width /(32*(Screen.width/1024)));
			}
		}
		}catch{}
		}
   }
}
