/*
 * Keeps a touch-dragged camera inside a rectangle on x and z: Start clamps the initial position,
 * and Update pans by the first touch's drag delta times Speed. BorderLeft is the largest allowed x
 * and BorderTop the largest z, so "left" and "top" are the upper limits.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class CamController : MonoBehaviour {
    int StartPositionX = -220;
    int StartPositionY = 311;
    int StartPositionZ = -449;
	public float BorderTop = -35f;
	public float BorderBottom = -450f;
	public float BorderLeft = 1575f;
	public float BorderRight = -200f;
	float Speed = 4f;

	void Start(){
		if (transform.position.x < BorderRight) {
			transform.position = new Vector3(BorderRight, transform.position.y, transform.position.z);
		}
        if (transform.position.x > BorderLeft)
        {
            transform.position = new Vector3(BorderLeft, transform.position.y, transform.position.z);
        }
        if (transform.position.z > BorderTop)
        {
			transform.position = new Vector3(transform.position.x, transform.position.y, BorderTop);
        }
        if (transform.position.z < BorderBottom)
        {
			transform.position = new Vector3(transform.position.x, transform.position.y, BorderBottom);
        }
		
	}
    
	void Update(){
		// No panning while Global.GameBlock is set.
		if (!Global.GameBlock) {
			if (Input.touchCount > 0) {
				float NewPosY = Input.touches[0].deltaPosition.y * Speed;
				float NewPosX = Input.touches[0].deltaPosition.x * Speed;
				// A move is allowed while the camera is still inside the border it heads towards,
				// so one step can carry it past that border; Translate moves along the camera's
				// own axes.
				if((NewPosY < 0 && transform.position.z <= BorderTop) || (NewPosY > 0 && transform.position.z >= BorderBottom)){
					transform.Translate(0f,-NewPosY,0f);
				}
				if((NewPosX < 0 && transform.position.x <= BorderLeft) || (NewPosX > 0 && transform.position.x >= BorderRight)){
					transform.Translate(-NewPosX,0f,0f);
				}
			}
		}
	}
}
