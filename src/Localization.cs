/*
 * Keeps one persistent instance; its Start reads the first language asset and splits it into
 * lines, one per AllString entry.
 */
using UnityEngine;
using System;

public class Localization : MonoBehaviour
{
    public TextAsset[] LangsPub;
    public static TextAsset[] Langs;
    public static TextAsset MainLocal;
    public string[] AllStringPub;
    public static string[] AllString;
    public static int thisLang;
    public static bool created =false;

    void  Awake (){
        // Later copies destroy themselves, so Langs comes from the first instance.
        if (!created)
        {
			DontDestroyOnLoad(gameObject);
			Langs=LangsPub;
			created =true;}else
			{
				Destroy(this.gameObject);
			}
    }
	void Start()
	{
		// Language 0 is always the one chosen.
		thisLang=0;
		MainLocal=Langs[thisLang];
		ReadLocal();
	}
    void  ReadLocal (){
		string[] AllStrings=MainLocal.text.Split("\n"[0]);
		
		AllString=AllStrings;
		AllStringPub=AllString;
	}
}
