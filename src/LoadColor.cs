/*
 * Reads four palette text files at Start, one per colour group. Each line becomes a Color array,
 * and the first colour of each of the first five lines is published to a Global field.
 * pathForDocumentsFile chooses the folder by platform. All four loaders share one shape, differing
 * only in file name and targets. A missing file is logged and leaves that group's arrays and
 * Globals unchanged.
 */
using UnityEngine;

public class LoadColor : MonoBehaviour {

public Color[] Color1Array;
public Color[] Color2Array;
public Color[] Color3Array;
public Color[] Color4Array;
public Color[] Color5Array;

public Color[] SubColor1Array;
public Color[] SubColor2Array;
public Color[] SubColor3Array;
public Color[] SubColor4Array;
public Color[] SubColor5Array;

public Color[] GameColor1Array;
public Color[] GameColor2Array;
public Color[] GameColor3Array;
public Color[] GameColor4Array;
public Color[] GameColor5Array;

public Color[] SubGameColor1Array;
public Color[] SubGameColor2Array;
public Color[] SubGameColor3Array;
public Color[] SubGameColor4Array;
public Color[] SubGameColor5Array;

	void Start () {
		LoadColors();
		LoadSubColors();
		LoadGameColors();
		LoadSubGameColors();
	}

	void LoadColors() {
		string MyTextFile = pathForDocumentsFile("MainColor.txt"); 
		
		Debug.Log(MyTextFile);
		
		if(System.IO.File.Exists(MyTextFile)) {
			System.IO.FileStream MyFS;
 
			MyFS = new System.IO.FileStream(MyTextFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.IO.StreamReader MyReader;
			MyReader = new System.IO.StreamReader(MyFS);
 
			string MyLine;
			int i = 0;
			MyLine = MyReader.ReadLine();
			while ( MyLine != null) {
				switch (i) {
					case 0: Color1Array = ColorFromString(MyLine); break;
					case 1: Color2Array = ColorFromString(MyLine); break;
					case 2: Color3Array = ColorFromString(MyLine); break;
					case 3: Color4Array = ColorFromString(MyLine); break;
					case 4: Color5Array = ColorFromString(MyLine); break;
				}
 				i++;
			    MyLine = MyReader.ReadLine();
			}
			Global.ColorType1 = Color1Array[0];
			Global.ColorType2 = Color2Array[0];
			Global.ColorType3 = Color3Array[0];
			Global.ColorType4 = Color4Array[0];
			Global.ColorType5 = Color5Array[0];
			
			// The reader and stream are closed only on this success path, after all parsing and
			// Global assignments have finished.
			MyReader.Close();
			MyFS.Close();
		} else {
			Debug.Log("Could not Open the file: " + MyTextFile + " for reading.");
			return;
		}
	}
	
	/// <summary>
	/// Same steps as LoadColors for SubColor.txt, publishing to the Global ColorSubType fields.
	/// </summary>
	void LoadSubColors() {
		string MyTextFile = pathForDocumentsFile("SubColor.txt"); 
		
		Debug.Log(MyTextFile);
		
		if(System.IO.File.Exists(MyTextFile)) {
			System.IO.FileStream MyFS;
 
			MyFS = new System.IO.FileStream(MyTextFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.IO.StreamReader MyReader;
			MyReader = new System.IO.StreamReader(MyFS);
 
			string MyLine;
			int i = 0;
			MyLine = MyReader.ReadLine();
			while ( MyLine != null) {
				switch (i) {
					case 0: SubColor1Array = ColorFromString(MyLine); break;
					case 1: SubColor2Array = ColorFromString(MyLine); break;
					case 2: SubColor3Array = ColorFromString(MyLine); break;
					case 3: SubColor4Array = ColorFromString(MyLine); break;
					case 4: SubColor5Array = ColorFromString(MyLine); break;
				}
 				i++;
			    MyLine = MyReader.ReadLine();
			}
			Global.ColorSubType1 = SubColor1Array[0];
			Global.ColorSubType2 = SubColor2Array[0];
			Global.ColorSubType3 = SubColor3Array[0];
			Global.ColorSubType4 = SubColor4Array[0];
			Global.ColorSubType5 = SubColor5Array[0];
			
			MyReader.Close();
			MyFS.Close();
		} else {
			Debug.Log("Could not Open the file: " + MyTextFile + " for reading.");
			return;
		}
	}

	/// <summary>
	/// Same steps as LoadColors for GameColor.txt, publishing to the Global ColorGameType fields.
	/// </summary>
	void LoadGameColors() {
		string MyTextFile = pathForDocumentsFile("GameColor.txt"); 
		
		Debug.Log(MyTextFile);
		
		if(System.IO.File.Exists(MyTextFile)) {
			System.IO.FileStream MyFS;
 
			MyFS = new System.IO.FileStream(MyTextFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.IO.StreamReader MyReader;
			MyReader = new System.IO.StreamReader(MyFS);
 
			string MyLine;
			int i = 0;
			MyLine = MyReader.ReadLine();
			while ( MyLine != null) {
				switch (i) {
					case 0: GameColor1Array = ColorFromString(MyLine); break;
					case 1: GameColor2Array = ColorFromString(MyLine); break;
					case 2: GameColor3Array = ColorFromString(MyLine); break;
					case 3: GameColor4Array = ColorFromString(MyLine); break;
					case 4: GameColor5Array = ColorFromString(MyLine); break;
				}
 				i++;
			    MyLine = MyReader.ReadLine();
			}
			Global.ColorGameType1 = GameColor1Array[0];
			Global.ColorGameType2 = GameColor2Array[0];
			Global.ColorGameType3 = GameColor3Array[0];
			Global.ColorGameType4 = GameColor4Array[0];
			Global.ColorGameType5 = GameColor5Array[0];
			
			MyReader.Close();
			MyFS.Close();
		} else {
			Debug.Log("Could not Open the file: " + MyTextFile + " for reading.");
			return;
		}
	}
	
	/// <summary>
	/// Same steps as LoadColors for SubGameColor.txt, publishing to the Global ColorSubGameType
	/// fields.
	/// </summary>
	void LoadSubGameColors() {
		string MyTextFile = pathForDocumentsFile("SubGameColor.txt"); 
		
		Debug.Log(MyTextFile);
		
		if(System.IO.File.Exists(MyTextFile)) {
			System.IO.FileStream MyFS;
 
			MyFS = new System.IO.FileStream(MyTextFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.IO.StreamReader MyReader;
			MyReader = new System.IO.StreamReader(MyFS);
 
			string MyLine;
			int i = 0;
			MyLine = MyReader.ReadLine();
			while ( MyLine != null) {
				switch (i) {
					case 0: SubGameColor1Array = ColorFromString(MyLine); break;
					case 1: SubGameColor2Array = ColorFromString(MyLine); break;
					case 2: SubGameColor3Array = ColorFromString(MyLine); break;
					case 3: SubGameColor4Array = ColorFromString(MyLine); break;
					case 4: SubGameColor5Array = ColorFromString(MyLine); break;
				}
 				i++;
			    MyLine = MyReader.ReadLine();
			}
			Global.ColorSubGameType1 = SubGameColor1Array[0];
			Global.ColorSubGameType2 = SubGameColor2Array[0];
			Global.ColorSubGameType3 = SubGameColor3Array[0];
			Global.ColorSubGameType4 = SubGameColor4Array[0];
			Global.ColorSubGameType5 = SubGameColor5Array[0];
			
			MyReader.Close();
			MyFS.Close();
		} else {
			Debug.Log("Could not Open the file: " + MyTextFile + " for reading.");
			return;
		}
	}
	
	Color[] ColorFromString(string ColorString) {
		char[] splitchar = { ')','(','R','G','B' };
		// Drops the first and last characters, then splits on brackets and the letters R, G and B,
		// discarding empty pieces. For "(255,0,0)(0,128,255)", trimming leaves
		// "255,0,0)(0,128,255", which yields the pieces "255,0,0" and "0,128,255".
		string[] split = ColorString.Substring(1, ColorString.Length-2).Split(splitchar, System.StringSplitOptions.RemoveEmptyEntries);
		
		Color[] NewColors = new Color[split.Length];
		
		for (int i = 0; i < split.Length; i++) {
				string[] split2 = split[i].Split(new char[] {','});
				// Each piece needs three comma-separated numbers in 0 to 255, each divided by 255.
				// "0,128,255" becomes (0, about 0.502, 1).
				NewColors[i] = new Color(float.Parse(split2[0])/255f, float.Parse(split2[1])/255f, float.Parse(split2[2])/255f);
		}
		
		return NewColors;
	}

	public string pathForDocumentsFile(string filename) {
		// On iOS it drops the last five characters of dataPath and then its last path segment, and
		// adds a Documents folder.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			string path =  Application.dataPath.Substring(0, Application.dataPath.Length - 5);
        	path = path.Substring(0, path.LastIndexOf('/'));
        	return System.IO.Path.Combine(System.IO.Path.Combine(path, "Documents"), filename);
		} else
		if( Application.platform == RuntimePlatform.Android ) {
			// On Android the file sits in the parent folder of persistentDataPath.
			string path = Application.persistentDataPath;
        	path = path.Substring(0, path.LastIndexOf('/'));
        	return System.IO.Path.Combine (path, filename);
		} else {
	     // On other platforms, including the editor, the file sits in the parent folder of
	     // dataPath.
	     string path = Application.dataPath;
	        path = path.Substring(0, path.LastIndexOf('/'));
	        return System.IO.Path.Combine(path, filename);
		}
	}
}
