using UnityEngine;
using UnityEngine.UI;

public class FriendManager : MonoBehaviour {

	public TextMesh t;
	public SpriteRenderer i;

	public TextMesh HeaderText;
	public TextMesh CloseText;

	public TextMesh AppDialogText;
	public TextMesh AppDescrText;
	public TextMesh AppLink;

	public void setUpImage(byte[] photo){
		Texture2D texture = new Texture2D(100, 100);
		// LoadImage resizes the texture to the photo, and the sprite takes its lower-left 100x100
		// area, or the whole of a smaller photo, centred.
		texture.LoadImage(photo);
		i.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, Mathf.Min(100, texture.width), Mathf.Min(100, texture.height)), new Vector2(0.5f,0.5f));
	}

}
