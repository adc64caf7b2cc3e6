using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays a sprite sheet by shifting the texture offset, then destroys the object on the last frame,
/// so it is one-shot.
/// </summary>
public class AnimatedTextureExtendedUV : MonoBehaviour {
	public int colCount = 4; 
	public int rowCount = 4;
    public int thisInt;
    public int rowNumber;
    public int colNumber;
	public int totalCells = 4;
	public int fps = 10;
	private Vector2 offset;
	private float startTime;

	void Start() {
		startTime = Time.time;
	}

	void Update() {
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}

	void SetSpriteAnimation(int colCount , int rowCount, int rowNumber, int colNumber, int totalCells, int fps) {
            // Frame number from the time since Start; for example 2.35 s at 10 fps gives 23, which
            // is 3 when totalCells is 4.
            int index = (int)((Time.time - startTime) * fps);
            //  repeat when exhausting all cells
            index = index% totalCells;

            //  Size of every cell
            float sizeX = 1.0f / colCount;
            // With a 4x4 sheet each cell is 0.25 of the texture on each axis.
            float sizeY = 1.0f / rowCount;
            Vector2 splitSize = new Vector2(sizeX, sizeY);

            //  split into horizontal and vertical index
            int posX = index % colCount;
            // Frame 5 in 4 columns is column 1, row 1.
            int posY = index / colCount;

            //  Offset
            //  x - left to right
            float offsetX = (posX + colNumber) * splitSize.x;

            //  y - top to bottom
            float offsetY = (1.0f - splitSize.y) - (posY + rowNumber) * splitSize.y;

            // This local shadows the unused offset field.
            Vector2 offset = new Vector2(offsetX, offsetY);

            GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
            GetComponent<Renderer>().material.SetTextureScale("_MainTex", splitSize);
        
            // totalCells above 1 is required; with 1 the first frame destroys the object.
            if (index == (totalCells - 1))
            {
                Destroy(gameObject);
            }
    }
}
