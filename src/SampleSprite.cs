/*
 * Builds a textured quad sprite for its GameObject and reports its settings to
 * Global.SpriteController. Awake gives the renderer a material of its own, either a new
 * Unlit/Transparent one or a copy of the assigned one for splash or colored sprites, and may
 * switch it to a tinted particle shader. It then loads a texture from Resources by the
 * GameObject's name and calls InitializeMesh. InitializeMesh sizes the quad from that texture,
 * builds the mesh through QuadMesh and pushes the sprite's data. Start then repositions the object
 * from screen-edge offsets and per-camera-size Y values.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Sprites/Sample Sprite")]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(Material))]
[RequireComponent(typeof(MeshFilter))]
[ExecuteInEditMode]
public class SampleSprite : MonoBehaviour {
	
	/// <summary>
	/// When false, InitializeMesh moves the object to layer 9, so only menu sprites keep their own
	/// layer.
	/// </summary>
	[SerializeField]
	private bool isMenu = false; 
	[SerializeField]
	private bool isSplash = false; 
	/// <summary>
	/// The three colored flags pick the tint source in Awake: MainColor, MainSubColor and
	/// MainGameColor. Only isColored also keeps a copy of the editor material instead of a fresh
	/// Unlit one.
	/// </summary>
	[SerializeField]
	private bool isColored = false; 
	[SerializeField]
	private bool isColored2 = false; 
	[SerializeField]
	private bool isColored3 = false; 
	
	/// <summary>
	/// Filled in Awake from Resources by the GameObject's name. It is null when no Texture2D of
	/// that name exists; TextureSize then reports zero and texture coordinates stay unscaled.
	/// </summary>
	public Texture2D MainText;
	private MeshRenderer meshRenderer; 
	private MeshFilter meshFilter;
	
	/// <summary>
	/// Quad size used to build the mesh. InitializeMesh overwrites it whenever pixelCorrect is set.
	/// </summary>
	[SerializeField]
	private Vector2 size = Vector2.one;
	/// <summary>
	/// Pivot as a fraction of size; the default (0.5, 0.5) centers the quad. The Zero property
	/// converts it to and from the same units as size.
	/// </summary>
	[SerializeField]
	private Vector2 zero = Vector2.one/2;
	/// <summary>
	/// UV rectangle stored normalized (0..1). The TextureCoords property reads and writes it in
	/// texture pixels.
	/// </summary>
	[SerializeField]
	private Rect textureCoords = Rect.MinMaxRect(0, 0, 1, 1);
	[SerializeField]
	private bool pixelCorrect = true;
	/// <summary>
	/// Screen-pixel offsets applied in Start when posCorrect is false: x from the left edge, y from
	/// the bottom, z from the right edge and w from the top. Zero components are skipped.
	/// </summary>
	[SerializeField]
	private Vector4 posdyn = Vector4.zero;
	[SerializeField]
	private bool posCorrect = true;
	[SerializeField]
	private Vector3 coords = Vector3.one;
	
	IEnumerator LoadTexture() {
		var path = "file://"+ Application.streamingAssetsPath + "/Resources/" + this.name + ".png";
		var request = new WWW(path);
		Texture2D tex = new Texture2D(1024, 1024, TextureFormat.DXT5, false);
		yield return request;
		tex = request.texture;
		meshRenderer.sharedMaterial.mainTexture = tex;
	}
	
	/// <summary>
	/// The material must be set up before the texture is loaded, and both before InitializeMesh.
	/// TextureSize reads the texture from this material to size the quad and the UVs.
	/// </summary>
	void Awake () {
		meshRenderer = GetComponent<MeshRenderer>();
		meshFilter = GetComponent<MeshFilter>();
		// Splash and colored sprites get a copy of the material assigned in the editor; all others
		// get a new Unlit/Transparent material per instance.
		if(!isSplash && !isColored) {
			meshRenderer.sharedMaterial = new Material( Shader.Find("Unlit/Transparent") );
		} else {
			meshRenderer.sharedMaterial = new Material( meshRenderer.sharedMaterial );
		}
		if (isColored) {
			// Each colored flag swaps the shader on the sprite's material and tints it; when several
			// flags are set, the last one applied wins.
			meshRenderer.sharedMaterial.shader = Shader.Find ("Particles/Alpha Blended");
			meshRenderer.sharedMaterial.SetColor ("_TintColor", Global.MainColor);
		}
		if (isColored2) {
			meshRenderer.sharedMaterial.shader = Shader.Find ("Particles/Alpha Blended");
			meshRenderer.sharedMaterial.SetColor ("_TintColor", Global.MainSubColor);
		}
		if (isColored3) {
			meshRenderer.sharedMaterial.shader = Shader.Find ("Particles/Alpha Blended");
			meshRenderer.sharedMaterial.SetColor ("_TintColor", Global.MainGameColor);
		}
		MainText = Resources.Load(("" + this.name), typeof(Texture2D)) as Texture2D;
		meshRenderer.sharedMaterial.mainTexture = MainText;
		InitializeMesh();
	}
	
	/// <summary>
	/// Each posdyn component moves only one axis, and a later component overrides an earlier one on
	/// the same axis (z over x, w over y). For example, posdyn.z = 100 on an 800-pixel-wide screen
	/// sets x to the world point at screen x 700.
	/// </summary>
	void Start () {
		if (!posCorrect) {
			if (posdyn.x != 0) {
				// The fixed 5 only fills the screen axis whose result is discarded. The near clip
				// plane gives the conversion a depth in front of the camera.
				Vector3 lposit = Camera.main.ScreenToWorldPoint(new Vector3(posdyn.x, 5, Camera.main.nearClipPlane));
				transform.position = new Vector3(lposit.x, transform.position.y, transform.position.z); 
			}
			if (posdyn.y != 0) {
				Vector3 lposit = Camera.main.ScreenToWorldPoint(new Vector3(5, posdyn.y, Camera.main.nearClipPlane));
				transform.position = new Vector3(transform.position.x, lposit.y, 	transform.position.z); 
			}
			if (posdyn.z != 0) {
				Vector3 lposit = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - posdyn.z, 5, Camera.main.nearClipPlane));
				transform.position = new Vector3(lposit.x, transform.position.y, transform.position.z); 
			}
			if (posdyn.w != 0) {
				Vector3 lposit = Camera.main.ScreenToWorldPoint(new Vector3(5, Screen.height - posdyn.w, Camera.main.nearClipPlane));
				transform.position = new Vector3(transform.position.x, lposit.y, transform.position.z); 
			}
		}
		// Fixed Y positions for the two camera sizes; coords.x applies at 768 and coords.y at
		// 1024, each skipped at its default of 1.
		if ((Global.CamSize == 768) && (coords.x != 1)) {
			transform.position = new Vector3(transform.position.x, coords.x, transform.position.z); 
		}
		if ((Global.CamSize == 1024) && (coords.y != 1)) {
			transform.position = new Vector3(transform.position.x, coords.y, transform.position.z); 
		}
	}
	
	/// <summary>
	/// Called from Awake and again from UpdateMesh, so it must tolerate running more than once on
	/// the same object.
	/// </summary>
	private void InitializeMesh() {
		Camera cam = Camera.main;
		if( pixelCorrect && cam != null) {
			float worldScreenHeight = cam.pixelHeight / (2.0f * cam.orthographicSize);
			size.x = NonNormalizedTextureCoords.width * worldScreenHeight;
			size.y = NonNormalizedTextureCoords.height * worldScreenHeight;
		}
		// With pixelCorrect, size ends up as the UV rectangle measured in texture pixels. For
		// example, a 256x128 texture with full UVs gives (256, 128).
		if (pixelCorrect) {
			size.x = NonNormalizedTextureCoords.width;
			size.y = NonNormalizedTextureCoords.height;
		}
		// Splash sprites keep whatever mesh their MeshFilter already holds.
		if (!isSplash) {
			meshFilter.sharedMesh = QuadMesh.CreateMesh(size, zero, textureCoords);
		}
		if (!isMenu) {
			gameObject.layer = 9;
		}
		// Keyed by instance ID, so each call reports the same object again. The shader name
		// recorded is the one left after any colored swap.
		Global.SpriteController.PushElement(this.name, gameObject.GetInstanceID(), transform.position, size, pixelCorrect, GetComponent<Renderer>().sharedMaterial.shader.name, posdyn, posCorrect, isMenu, isSplash, isColored, isColored2, isColored3, coords);
	}
	
	/// <summary>
	/// Scales the stored UVs by the texture's pixel size. For example, UVs (0, 0) to (0.5, 1) on a
	/// 512x256 texture give xMax 256 and yMax 256. With no renderer, material or texture, the
	/// normalized rectangle is returned unchanged.
	/// </summary>
	private Rect NonNormalizedTextureCoords {
		get {
			Rect uv = textureCoords;
			Vector2 textureSize = TextureSize;
			if( textureSize != Vector2.zero) {
				uv.xMin *= textureSize.x;
				uv.xMax *= textureSize.x;
				uv.yMin *= textureSize.y;
				uv.yMax *= textureSize.y;
			}
			
			return uv;
		}
	}
	
	private Vector2 TextureSize {
		get {
			if(meshRenderer==null)
				return Vector2.zero;
			Material mat = meshRenderer.sharedMaterial;
			if(mat == null)
				return Vector2.zero;
			Texture tex = mat.mainTexture;
			if( tex == null) 
				return Vector2.zero;
			return new Vector2( tex.width, tex.height);
		}
	}
	
	public Vector2 Size {
		get { return size; }
		set { size = value; }
	}
	
	public Vector4 PosDyn {
		get { return posdyn; }
		set { posdyn = value; }
	}
	
	/// <summary>
	/// Reports the pivot in size units: zero (0.5, 0.5) with size (256, 128) reads as (128, 64).
	/// The setter divides back by size and ignores the value when either size component is zero.
	/// </summary>
	public Vector2 Zero {
		get { return Vector2.Scale( zero, size ); }
		set {
			if( size.x != 0 && size.y != 0) 
				zero = new Vector2(value.x / size.x, value.y / size.y);
		}
	}
	
	/// <summary>
	/// Takes pixels and stores them normalized. With no texture yet, the value is stored as given
	/// and later read as already normalized.
	/// </summary>
	public Rect TextureCoords {
		get { 
			return NonNormalizedTextureCoords;
		}
		set { 
			textureCoords = value;
			Vector2 textureSize = TextureSize;
			if( textureSize != Vector2.zero) {
				textureCoords.xMin /= textureSize.x;
				textureCoords.xMax /= textureSize.x;
				textureCoords.yMin /= textureSize.y;
				textureCoords.yMax /= textureSize.y;
			}
		}
	}
	
	public bool PixelCorrect {
		get { return pixelCorrect; } 
		set { pixelCorrect = value; }
	}
	public bool PosCorrect {
		get { return posCorrect; } 
		set { posCorrect = value; }
	}
	
	public bool IsMenu {
		get { return isMenu; } 
		set { isMenu = value; }
	}
	
	public bool IsSplash {
		get { return isSplash; } 
		set { isSplash = value; }
	}
	
	public bool IsColor {
		get { return isColored; } 
		set { isColored = value; }
	}
	
	public bool IsColor2 {
		get { return isColored2; } 
		set { isColored2 = value; }
	}
	
	public bool IsColor3 {
		get { return isColored3; } 
		set { isColored3 = value; }
	}
	
	public Vector3 Coords {
		get { return coords; } 
		set { coords = value; }
	}
	
	/// <summary>
	/// Rebuilds the quad and re-reports it after properties change. With pixelCorrect set, any Size
	/// assigned beforehand is replaced by the texture size.
	/// </summary>
	public void UpdateMesh () {
		InitializeMesh();
	}
}
