/*
 * Defines XML-serializable records for buttons, sprites and levels, plus a component that reads
 * two text labels from an XML asset. XmlSerializer maps each container's list to a wrapper element
 * with one child per entry (Buttons/Button, Sprites/Sprite, Levels/Level). PushElement updates or
 * adds an entry by a key, the instance ID or the level number. LoadFromText rebuilds a button or
 * sprite container from XML text. XMLLoad scans its TextAsset once in Start and, in OnGUI, picks
 * which label to draw from the system language.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;


[XmlRootAttribute("ButtonCollection")]
public class ButtonContainer {
	[XmlArrayAttribute("Buttons")]
	[XmlArrayItemAttribute("Button")]
	public List<ButtonList> Buttons = new List<ButtonList>();
	
	/// <summary>
	/// Every entry with a matching id is overwritten with all arguments except the id; otherwise
	/// one new entry is appended. Repeated calls with the same instance ID therefore keep a single
	/// record.
	/// </summary>
	public void PushElement
	(string name, int thisid, Vector3 nposit, Vector2 size, bool pcheck, string newshader, string onblock, string onenter, string onexit, string onpress, Vector4 pdyn, string evname, bool poscheck, bool isblock, bool ismenu, bool isspecsound, bool iscolored, bool iscolored2, bool iscolored3, Vector3 coords ) {
		bool exist = false;
		for (int i=0; i<=Buttons.Count-1; i++) {
			if (Buttons[i].id == thisid) {
				Buttons[i].Name = name; Buttons[i].EventName = evname; Buttons[i].Size = size; Buttons[i].Position = nposit; Buttons[i].pixelcheck = pcheck; Buttons[i].TShader = newshader;
				Buttons[i].OnBlock = onblock; Buttons[i].OnEnter = onenter; Buttons[i].OnExit = onexit; Buttons[i].OnPress = onpress; Buttons[i].Posdyn = pdyn;
				Buttons[i].poscheck = poscheck; Buttons[i].isblocked = isblock; Buttons[i].ismenu = ismenu; Buttons[i].isspecsound = isspecsound;
				Buttons[i].iscolored = iscolored; Buttons[i].iscolored2 = iscolored2; Buttons[i].iscolored3 = iscolored3; Buttons[i].Coords = coords;
				exist = true;
			}
		}
		if (!exist) {
			ButtonList l_add = new ButtonList();
			l_add.id = thisid; l_add.Name = name; l_add.EventName = evname; l_add.Size = size; l_add.Position = nposit; l_add.pixelcheck = pcheck; l_add.TShader = newshader;
			l_add.OnBlock = onblock; l_add.OnEnter = onenter; l_add.OnExit = onexit; l_add.OnPress = onpress; l_add.Posdyn = pdyn;
			l_add.poscheck = poscheck; l_add.isblocked = isblock; l_add.ismenu = ismenu; l_add.isspecsound = isspecsound;
			l_add.iscolored = iscolored; l_add.iscolored2 = iscolored2; l_add.iscolored3 = iscolored3; l_add.Coords = coords;
			Buttons.Add(l_add);
		}
	}
	
	/// <summary>
	/// XmlSerializer.Deserialize throws InvalidOperationException on malformed XML rather than
	/// returning null.
	/// </summary>
	public static ButtonContainer LoadFromText(string text) {
		XmlSerializer seria = new XmlSerializer(typeof(ButtonContainer));
		return seria.Deserialize(new StringReader(text)) as ButtonContainer;
	}
}

/// <summary>
/// Name is written as an XML attribute and the other public fields as child elements. The string
/// defaults remain on loaded entries whose elements are absent from the XML.
/// </summary>
public class ButtonList {
	[XmlAttributeAttribute("name")]
	public string Name;
	public int id;
	public Vector3 Position;
	public Vector2 Size;
	public Vector4 Posdyn;
	public bool poscheck;
	public bool isblocked;
	public bool ismenu;
	public bool isspecsound;
	public bool iscolored;
	public bool iscolored2;
	public bool iscolored3;
	public Vector3 Coords;
	public string EventName = string.Empty;
	public bool pixelcheck = true;
	public string TShader = "test";
	public string OnBlock = "test";
	public string OnEnter = "test";
	public string OnExit = "test";
	public string OnPress = "test";
}

[XmlRootAttribute("SpriteCollection")]
public class SpriteContainer {
	[XmlArrayAttribute("Sprites")]
	[XmlArrayItemAttribute("Sprite")]
	public List<SpriteList> Sprites = new List<SpriteList>();
	
	/// <summary>
	/// Same update-or-add as ButtonContainer.PushElement, keyed by instance ID, carrying the sprite
	/// fields instead.
	/// </summary>
	public void PushElement
	(string name, int thisid, Vector3 nposit, Vector2 size, bool pcheck, string newshader, Vector4 pdyn, bool poscheck, bool ismenu, bool issplash, bool iscolor, bool iscolor2, bool iscolor3, Vector3 coords) {
		bool exist = false;
		for (int i=0; i<=Sprites.Count-1; i++) {
			if (Sprites[i].id == thisid) {
				Sprites[i].Name = name; Sprites[i].Size = size; Sprites[i].Position = nposit; Sprites[i].pixelcheck = pcheck; Sprites[i].TShader = newshader;
				Sprites[i].Posdyn = pdyn; Sprites[i].poscheck = poscheck; Sprites[i].ismenu = ismenu; Sprites[i].issplash = issplash;
				Sprites[i].iscolor = iscolor; Sprites[i].iscolor2 = iscolor2; Sprites[i].iscolor3 = iscolor3; Sprites[i].Coords = coords;
				exist = true;
			}
		}
		if (!exist) {
			SpriteList l_add = new SpriteList();
			l_add.id = thisid; l_add.Name = name; l_add.Size = size; l_add.Position = nposit; l_add.pixelcheck = pcheck; l_add.TShader = newshader;
			l_add.Posdyn = pdyn; l_add.poscheck = poscheck; l_add.ismenu = ismenu; l_add.issplash = issplash;
			l_add.iscolor = iscolor; l_add.iscolor2 = iscolor2; l_add.iscolor3 = iscolor3; l_add.Coords = coords;
			Sprites.Add(l_add);
		}
	}
	
	public void UpdateAllSprites() {
		for (int i=0; i<=Sprites.Count-1; i++) {
		}
	}
	
	public static SpriteContainer LoadFromText(string text) {
		XmlSerializer seria = new XmlSerializer(typeof(SpriteContainer));
		return seria.Deserialize(new StringReader(text)) as SpriteContainer;
	}
}

/// <summary>
/// Serialized like ButtonList. pixelcheck and TShader keep their defaults when their elements are
/// missing.
/// </summary>
public class SpriteList {
	[XmlAttributeAttribute("name")]
	public string Name;
	public int id;
	public Vector3 Position;
	public Vector2 Size;
	public bool pixelcheck = true;
	public string TShader = "test";
	public Vector4 Posdyn; 
	public bool poscheck; 
	public bool ismenu;
	public bool issplash;
	public bool iscolor;
	public bool iscolor2;
	public bool iscolor3;
	public Vector3 Coords;
}

[XmlRootAttribute("LevelsCollection")]
public class LevelsContainer {
	[XmlArrayAttribute("Levels")]
	[XmlArrayItemAttribute("Level")]
	public List<LevelsList> Levels = new List<LevelsList>();
	
	/// <summary>
	/// Updates the entry with a matching level number or appends a new one, so pushing the same
	/// level again renames it rather than adding a second entry.
	/// </summary>
	public void PushElement(string name, int number, string gamemap) {
		bool exist = false;
		for (int i=0; i<=Levels.Count-1; i++) {
			if (Levels[i].SLevelNumber == number) {
				Levels[i].SArcadaMapName = name; Levels[i].SArcadaGameMap = gamemap;
				exist = true;
			}
		}
		if (!exist) {
			LevelsList l_add = new LevelsList();
			l_add.SLevelNumber = number; l_add.SArcadaMapName = name; l_add.SArcadaGameMap = gamemap;
			Levels.Add(l_add);
		}
	}
}

public class XMLLoad : MonoBehaviour {

	public TextAsset asset; 
	public string text1;
	public string text2;
	
	string ThisScreen2;
	
	XmlTextReader reader;
	
	void Start () {
		// A null XmlResolver keeps the reader from fetching external DTDs or entities referenced
		// by the asset.
		reader = new XmlTextReader(new System.IO.StringReader(asset.text));	
		reader.XmlResolver = null;
		while (reader.Read()) {
			// Every element named "text" overwrites the two labels, so the last one in the file
			// wins; its end tag carries no labels and is passed over.
			if (reader.Name == "text" && reader.NodeType == XmlNodeType.Element) {
				// GetAttribute returns null for a missing attribute, so a text element without
				// label2 clears text2.
				text1 = reader.GetAttribute("label");
				text2 = reader.GetAttribute("label2");
			}
		}
	}
	
	/// <summary>
	/// ThisScreen2 is drawn before it is chosen, so each call shows the value picked on the
	/// previous call. Russian selects label, English selects label2, and any other language shows
	/// both joined.
	/// </summary>
	void OnGUI () {
		GUI.Label(new Rect(150, 50, 175, 25), ThisScreen2);
		if (Application.systemLanguage == SystemLanguage.Russian) {
			ThisScreen2 = text1;
		} else if (Application.systemLanguage == SystemLanguage.English) {
			ThisScreen2 = text2;
		} else {
			ThisScreen2 = text1 + text2;
		}
	}
}
