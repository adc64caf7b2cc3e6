/*
 * Drives a textured quad that works as a clickable button. Awake builds a material for this button
 * and tints it from the colour flags. It loads a main texture and optional _block, _press and
 * _enter variants from Resources, collects the object's animation state names, then builds the
 * mesh and registers the button with Global.ButtonController. Start can move the button to an
 * offset from a screen edge. Mouse callbacks swap textures, play a sound and append Eventname to
 * Global.h under Global.Hashcount; isBlocked, Global.GameBlock and the "smtbutton" tag decide
 * which steps run, while visibility callbacks reset the texture and play or stop the animations.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[ExecuteInEditMode]
[AddComponentMenu("Sprites/Button Sprite")]
public class ButtonSprite : MonoBehaviour
{
	#region Properties
	/// <summary>
	/// Quad dimensions; when pixelCorrect is set, InitializeMesh overwrites this with the pixel
	/// size of the texture rect.
	/// </summary>
	[SerializeField]
	private Vector2 size = Vector2.one;
	/// <summary>
	/// Pivot stored as a fraction of size; the default of one half puts the pivot at the quad's
	/// centre.
	/// </summary>
	[SerializeField]
	private Vector2 zero = Vector2.one / 2.0f;
	/// <summary>
	/// Texture rect in normalized 0–1 units; the TextureCoords property converts it to and from
	/// pixels.
	/// </summary>
	[SerializeField]
	private Rect textureCoords = Rect.MinMaxRect(0.0f, 0.0f, 1.0f, 1.0f);
	[SerializeField]
	private bool pixelCorrect = true;
	/// <summary>
	/// When true, Start leaves the position alone and posdyn is ignored.
	/// </summary>
	[SerializeField]
	private bool posCorrect = false;
	/// <summary>
	/// A button with this set starts blocked; it only seeds isBlocked in Start.
	/// </summary>
	[SerializeField]
	private bool isBlock = false;
	/// <summary>
	/// Menu buttons get no tint and keep their layer.
	/// </summary>
	[SerializeField]
	private bool isMenu = false;
	/// <summary>
	/// Skips the default selection sound on press.
	/// </summary>
	[SerializeField]
	private bool isSpecSound = false;
	/// <summary>
	/// The colour flags pick the tint in Awake; when several are set the later check wins, so
	/// isColored3 overrides the other two.
	/// </summary>
	[SerializeField]
	private bool isColored = false;
	[SerializeField]
	private bool isColored2 = false;
	[SerializeField]
	private bool isColored3 = false;
	/// <summary>
	/// Screen-edge offsets in pixels: x from the left, y from the bottom, z from the right, w from
	/// the top. A zero component leaves that axis unchanged, so an exact offset of 0 cannot be
	/// requested.
	/// </summary>
	[SerializeField]
	private Vector4 posdyn = Vector4.zero;
	/// <summary>
	/// Only passed on to ButtonController.PushElement.
	/// </summary>
	[SerializeField]
	private Vector3 coords = Vector3.one;
	/// <summary>
	/// Value queued in Global.h on clicks; Awake fills it with the object name when it is empty.
	/// </summary>
	[SerializeField]
	private string eventname;

	//SWITCH SYSTEM
	private Texture2D MainText = null;
	/// <summary>
	/// State textures fall back when their asset is missing (see Awake), so a variant is null only
	/// when its fallback is null too.
	/// </summary>
	public Texture2D ButtTextOnBlock = null;
	public Texture2D ButtTextOnEnter = null;
	public Texture2D ButtTextOnExit = null;
	public Texture2D ButtTextOnPress = null;
	
	/// <summary>
	/// Blocked buttons skip the exit and press handling and show ButtTextOnBlock instead.
	/// </summary>
	public bool isBlocked = false;
	public bool isPressed = false;
	#endregion
	
	/// <summary>
	/// Coroutine that fetches the same texture set from StreamingAssets/Resources with WWW, one
	/// request after another. It applies the main texture at once and uses the same fallbacks as
	/// Awake: block and press fall back to the main texture, enter falls back to press, and exit is
	/// always the main texture.
	/// </summary>
	private IEnumerator LoadTexture()
    {
	 string path = Path.Combine("file://"+Application.streamingAssetsPath+"/Resources",gameObject.name+".png");
	 string pathblock = Path.Combine("file://"+Application.streamingAssetsPath+"/Resources",gameObject.name+"_block.png");
	 string pathenter = Path.Combine("file://"+Application.streamingAssetsPath+"/Resources",gameObject.name+"_enter.png");
	 string pathexit = Path.Combine("file://"+Application.streamingAssetsPath+"/Resources",gameObject.name+"_exit.png");
	 string pathpress = Path.Combine("file://"+Application.streamingAssetsPath+"/Resources",gameObject.name+"_press.png");
	 Texture2D tex = new Texture2D(1024,1024,TextureFormat.DXT5,false);
	
         WWW request = new WWW(path);
         yield return request;
		print("SSSS");
		tex=request.texture; meshRenderer.sharedMaterial.mainTexture=tex;
			WWW requestblock = new WWW(pathblock);
			
         yield return requestblock;
	 if(requestblock.error!=null)
		 ButtTextOnBlock=tex;
	 else
		 ButtTextOnBlock=requestblock.texture;
		 
		 WWW requestpress = new WWW(pathpress);
			
         yield return requestpress;
		 if(requestpress.error!=null)
			 ButtTextOnPress=tex;
		 else
			 ButtTextOnPress=requestpress.texture;
			 WWW requestenter = new WWW(pathenter);
			
         yield return requestenter;
		 if(requestenter.error!=null)
			 ButtTextOnEnter=ButtTextOnPress;
		 else
			 ButtTextOnEnter=requestenter.texture;
			 ButtTextOnExit=tex;
    }
	//AnimationSystem
	public Hashtable animations = new Hashtable();
	   int ianim=0;
	
	private MeshFilter meshFilter;
	private MeshRenderer meshRenderer;
	private BoxCollider meshCollider;
	/// <summary>
	/// Time.time at which the intro clip ends; OnMouseExit replays entry 1 only after this moment.
	/// </summary>
	private float startanimtimer=0f;

	#region Methods
	private void Awake()
	{
		if(string.IsNullOrEmpty(Eventname))
		{
			Eventname=name;
		}
		meshFilter = GetComponent<MeshFilter>();
		meshRenderer = GetComponent<MeshRenderer>();
		// Uncoloured buttons get their own new material and coloured buttons a copy of the one they
		// were given, so later texture swaps touch only this button.
		if(!isColored)
		meshRenderer.sharedMaterial=new Material(Shader.Find ("Unlit/Transparent"));
		else
		meshRenderer.sharedMaterial=new Material(meshRenderer.sharedMaterial);
		// The particle shader's _TintColor multiplies the texture; menu buttons skip tinting.
		if(IsColor && !IsMenu)
		{
			meshRenderer.sharedMaterial.shader = Shader.Find ("Particles/Alpha Blended");
			meshRenderer.sharedMaterial.SetColor("_TintColor",Global.MainColor);
		}
		if(IsColor2 && !IsMenu)
			{
				meshRenderer.sharedMaterial.shader = Shader.Find ("Particles/Alpha Blended");
				meshRenderer.sharedMaterial.SetColor("_TintColor",Global.MainSubColor);
			}
			if(IsColor3 && !IsMenu)
			{
				meshRenderer.sharedMaterial.shader = Shader.Find ("Particles/Alpha Blended");
				meshRenderer.sharedMaterial.SetColor("_TintColor",Global.MainGameColor);
			}
		

		// The main texture is looked up by the object's name; Resources.Load returns null when no
		// such asset exists, and the variant fallbacks below then inherit that null.
		MainText=Resources.Load(name,typeof(Texture2D)) as Texture2D;
		meshRenderer.sharedMaterial.mainTexture = MainText;
		
		//SWICH SYSTEM
		ButtTextOnBlock=Resources.Load(name+"_block",typeof(Texture2D)) as Texture2D;if(ButtTextOnBlock==null) ButtTextOnBlock=MainText;
		ButtTextOnPress=Resources.Load(name+"_press",typeof(Texture2D)) as Texture2D;if(ButtTextOnPress==null) ButtTextOnPress=MainText;
		ButtTextOnEnter=Resources.Load(name+"_enter",typeof(Texture2D)) as Texture2D;if(ButtTextOnEnter==null) ButtTextOnEnter=ButtTextOnPress;
		ButtTextOnExit=MainText;
		//END
		
		try
		{
	// GetComponent<Animation>() is null on objects without an Animation component, and foreach
	// over null throws; the empty catch lets such buttons go without animations.
	foreach (AnimationState state in GetComponent<Animation>())
	{
		animations.Add(ianim,state.name); ianim++;
	}
	}catch{}
		
		// The mesh is built after the main texture is set, because pixel sizing reads that
		// texture's size.
		InitializeMesh();
	}
	private void Start()
	{
		if(isBlock)
		{
			isBlocked=true;
		}
		// Each nonzero posdyn component converts one screen coordinate to world space and copies
		// only one axis; the other screen coordinate (5) just fills the call. At CamSize 768 the
		// offset is used as is, otherwise it is divided by changesizescreen.
		if(!PosCorrect)
		{
			
			if(PosDyn.x!=0)
				{float x=PosDyn.x;
					
					if(Global.CamSize==768)
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(x,5,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(NewPos.x,this.transform.position.y,this.transform.position.z);
					}else
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(x/Global.changesizescreen,5,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(NewPos.x,this.transform.position.y,this.transform.position.z);
					}
					
				}
				if(PosDyn.y!=0)
				{
					float y=PosDyn.y;
					if(Global.CamSize==768)
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(5,y,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(this.transform.position.x,NewPos.y,this.transform.position.z);
					}else
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(5,y/Global.changesizescreen,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(this.transform.position.x,NewPos.y,this.transform.position.z);
					}
				}
				// Only the offset is scaled, not Screen.width: width 1280, z 100 and
				// changesizescreen 2 give screen x 1280 - 50 = 1230. This runs after the x case,
				// so it wins when both are set.
				if(PosDyn.z!=0)
				{float z=PosDyn.z;
					
					if(Global.CamSize==768)
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width-z,5,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(NewPos.x,this.transform.position.y,this.transform.position.z);
					}else
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width-z/Global.changesizescreen,5,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(NewPos.x,this.transform.position.y,this.transform.position.z);
					}
				}
				// Top-edge counterpart of the y case; it overrides y when both are set.
				if(PosDyn.w!=0)
				{
					float w=PosDyn.w;
					if(Global.CamSize==768)
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(5,Screen.height-w,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(this.transform.position.x,NewPos.y,this.transform.position.z);
					}else
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(5,Screen.height-w/Global.changesizescreen,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(this.transform.position.x,NewPos.y,this.transform.position.z);
					}
				}
		}
	}
	/// <summary>
	/// Each time the button comes into view it shows the block or exit texture and restarts its
	/// animations.
	/// </summary>
	void OnBecameVisible() 
	{
		if(isBlocked)
		{
			GetComponent<Renderer>().sharedMaterial.mainTexture = ButtTextOnBlock;
		}else
		{
			GetComponent<Renderer>().sharedMaterial.mainTexture = ButtTextOnExit;
		}
		// Failures here, such as a missing Animation component, drop to the catch, which resets
		// the scale to 1 instead of throwing.
		try{
		if(animations.Contains(0))
		{
		GetComponent<Animation>().Play(animations[0].ToString());
			// Time.time plus the length of the component's default clip marks when the intro ends.
			startanimtimer=Time.time+GetComponent<Animation>().clip.length;
		}
		
			if(animations.Contains(1))
			{
				GetComponent<Animation>().PlayQueued(animations[1].ToString());
			}
		}catch{this.transform.localScale=new Vector3(1,1,1);}
   }
	/// <summary>
	/// Stopping on leave lets OnBecameVisible start the animations over from the beginning.
	/// </summary>
	void OnBecameInvisible() 
	{
				try{
   
    GetComponent<Animation>().Stop();
 	}catch{}
   }
	
	void OnMouseEnter()
	{
	
	}
	
	/// <summary>
	/// Restores the exit texture and replays animation entry 1 once the intro has finished;
	/// smtbutton-tagged buttons do this even while Global.GameBlock is set.
	/// </summary>
	void OnMouseExit()
	{
			if(!isBlocked)
			{
			if(tag!="smtbutton")
			{
				if(!Global.GameBlock)
				{
					// Renderer.material gives this renderer its own material instance, unlike the
					// sharedMaterial used in Awake.
					GetComponent<Renderer>().material.mainTexture = ButtTextOnExit;
					if(startanimtimer<=Time.time)
					{
						
						try{
						GetComponent<Animation>().Play (animations[1].ToString());
                    }catch{}
					}
				}
			}else{
				
				GetComponent<Renderer>().material.mainTexture = ButtTextOnExit;
				if(startanimtimer<=Time.time)
				{
						
						try{
						GetComponent<Animation>().Play (animations[1].ToString());
                    }catch{}
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the press texture, plays the selection sound unless IsSpecSound is set, and marks
	/// isPressed. Untagged buttons named stop_btn or white_block also queue Eventname on press;
	/// smtbutton-tagged buttons skip the GameBlock check and queue on press only when named
	/// white_block.
	/// </summary>
	void OnMouseDown()
	{
			if(!isBlocked)
			{
	
			if(tag!="smtbutton")
			{
				if(!Global.GameBlock)
				{
					GetComponent<Renderer>().material.mainTexture = ButtTextOnPress;
					if(!IsSpecSound)
					{
					MusicManager.PlaySound(MusicManager.butt_selected);
					}
					if(name=="stop_btn" || name=="white_block")
						{
						// Hashtable.Add throws on an existing key, so Hashcount must advance after
						// each entry.
						Global.h.Add(Global.Hashcount,Eventname); Global.Hashcount=Global.Hashcount+1;}
						isPressed=true;
				}
			}else{
				GetComponent<Renderer>().material.mainTexture = ButtTextOnPress;
				if(name=="white_block")
				{
						Global.h.Add(Global.Hashcount,Eventname); Global.Hashcount=Global.Hashcount+1;
                	}
					if(!IsSpecSound)
					{
					MusicManager.PlaySound(MusicManager.butt_selected);
					}
					isPressed=true;}
		}
	}
	
	/// <summary>
	/// Queues Eventname on release for unblocked buttons; untagged ones do so only while GameBlock
	/// is clear. A white_block click therefore adds two entries, one on press and one on release.
	/// Blocked buttons get their block texture back, and isPressed is cleared in every case.
	/// </summary>
	void OnMouseUp()
	{
	
		if(!isBlocked)
		{
			if(tag!="smtbutton")
			{
				if(!Global.GameBlock)
				{
					GetComponent<Renderer>().material.mainTexture = ButtTextOnExit;
	
					Global.h.Add(Global.Hashcount,Eventname); Global.Hashcount=Global.Hashcount+1;
				}
			}else{
				GetComponent<Renderer>().material.mainTexture = ButtTextOnExit;
	
					Global.h.Add(Global.Hashcount,Eventname); Global.Hashcount=Global.Hashcount+1;
				}}
				if(isBlocked)
				{
					GetComponent<Renderer>().material.mainTexture = ButtTextOnBlock;
				}
		isPressed=false;
	}
	
	
	
	
	/// <summary>
	/// Builds the quad and registers the button; it runs from Awake and from UpdateMesh, so each
	/// UpdateMesh call registers the button again.
	/// </summary>
	private void InitializeMesh()
	{
		Camera cam = Camera.main;
		
		if (pixelCorrect && cam != null)
		{
			float pixelSize = cam.pixelHeight / (2.0f * cam.orthographicSize);
			
			size.x = NonNormalizedTextureCoords.width * pixelSize;
			size.y = NonNormalizedTextureCoords.height * pixelSize;
		}
		// With pixelCorrect the quad takes the texture rect's pixel size: rect 0–0.5 by 0–1 on a
		// 256×128 texture gives size 128×128. With no texture the rect stays normalized and the
		// size becomes 0.5×1.
		if (pixelCorrect)
		{
			size.x =NonNormalizedTextureCoords.width;
			size.y =NonNormalizedTextureCoords.height;
		}
		meshFilter.sharedMesh = QuadMesh.CreateMesh(size, zero, textureCoords);
		
		// Non-menu buttons are put on layer 9.
		if(!isMenu)
		{
		this.gameObject.layer=9;
		}
		// Registers this button's full setup with the shared controller. A state texture that did
		// not load, as when the main texture is missing, is registered with no name.
		Global.ButtonController.PushElement
			(name,gameObject.GetInstanceID(),transform.position,size,pixelCorrect,GetComponent<Renderer>().sharedMaterial.shader.name,ButtTextOnBlock!=null?ButtTextOnBlock.name:null,ButtTextOnEnter!=null?ButtTextOnEnter.name:null,
			ButtTextOnExit!=null?ButtTextOnExit.name:null,ButtTextOnPress!=null?ButtTextOnPress.name:null,posdyn,Eventname,posCorrect,isBlock,isMenu,isSpecSound,isColored,isColored2,isColored3,coords);

	}
	#endregion
	
	#region Texture Coords Update
	/// <summary>
	/// Scales the normalized rect by the texture's pixel size; with no texture it returns the rect
	/// unchanged.
	/// </summary>
	private Rect NonNormalizedTextureCoords
	{
		get
		{
			Rect coords = textureCoords;
			Vector2 textureSize = TextureSize;
			
			if (textureSize != Vector2.zero)
			{
				coords.xMin *= textureSize.x;
				coords.xMax *= textureSize.x;
				coords.yMin *= textureSize.y;
				coords.yMax *= textureSize.y;
			}
			
			return coords;
		}
	}
	#endregion
	
	#region Non-Normalized Texture Size Property
	/// <summary>
	/// Pixel size of the material's main texture, or zero when the renderer, material or texture is
	/// missing.
	/// </summary>
	private Vector2 TextureSize
	{
		get
		{
			if (meshRenderer == null) return Vector2.zero;
			
			Material sharedMaterial = meshRenderer.sharedMaterial;
			
			if (sharedMaterial == null) return Vector2.zero;
			
			Texture texture = sharedMaterial.mainTexture;
			
			if (texture == null) return Vector2.zero;
			
			return new Vector2(texture.width, texture.height);
		}
	}
	#endregion
	
	#region Public Properties
	public Vector2 Size
	{
		get
		{
			return size;
		}
		set
		{
			size = value;
		}
	}
	public Vector4 PosDyn
	{
		get
		{
			return posdyn;
		}
		set
		{
			posdyn = value;
		}
	}
	public string Eventname
	{
		get
		{
			return eventname;
		}
		set
		{
			eventname = value;
		}
	}
	
	
	/// <summary>
	/// Pivot in size units: the getter scales the stored fraction by size and the setter divides
	/// back, so size 200×100 with value 50,50 stores 0.25,0.5. The setter ignores the value when
	/// either size component is zero, which avoids dividing by zero.
	/// </summary>
	public Vector2 Zero
	{
		get
		{
			return Vector2.Scale(zero, size);
		}
		set
		{
			if (size.x != 0 && size.y != 0)
				zero = new Vector2(value.x / size.x, value.y / size.y);
		}
	}
	
	/// <summary>
	/// Pixel-space view of textureCoords. The setter divides by the texture size; with no texture
	/// it stores the value unchanged, as if it were already normalized.
	/// </summary>
	public Rect TextureCoords
	{
		get
		{
			return NonNormalizedTextureCoords;
		}
		set
		{
			textureCoords = value;
			Vector2 textureSize = TextureSize;
			
			if (textureSize != Vector2.zero)
			{
				textureCoords.xMin /= textureSize.x;
				textureCoords.xMax /= textureSize.x;
				textureCoords.yMin /= textureSize.y;
				textureCoords.yMax /= textureSize.y;
			}
		}
	}
	
	public bool PixelCorrect
	{
		get
		{
			return pixelCorrect;
		}
		set
		{
			pixelCorrect = value;
		}
	}
	public bool PosCorrect
	{
		get
		{
			return posCorrect;
		}
		set
		{
			posCorrect = value;
		}
	}
	public bool IsBlock
	{
		get
		{
			return isBlock;
		}
		set
		{
			isBlock = value;
		}
	}
	public bool IsMenu
	{
		get
		{
			return isMenu;
		}
		set
		{
			isMenu = value;
		}
	}
	public bool IsSpecSound
	{
		get
		{
			return isSpecSound;
		}
		set
		{
			isSpecSound = value;
		}
	}
	public bool IsColor
	{
		get
		{
			return isColored;
		}
		set
		{
			isColored = value;
		}
	}
	public bool IsColor2
	{
		get
		{
			return isColored2;
		}
		set
		{
			isColored2 = value;
		}
	}
	public bool IsColor3
	{
		get
		{
			return isColored3;
		}
		set
		{
			isColored3 = value;
		}
	}
	
	public Vector3 Coords
	{
		get
		{
			return coords;
		}
		set
		{
			coords = value;
		}
	}
	#endregion
	
	#region Update
	/// <summary>
	/// Rebuilds the mesh from the current fields, for example after changing Size or TextureCoords,
	/// and registers the button again.
	/// </summary>
	public void UpdateMesh()
	{	
		InitializeMesh();
	}
	#endregion
}
