/*
 * Awake starts a coroutine that loads OptionsData.xml from the StreamingAssets Data folder through
 * WWW and waits for it. It then scans the text with an XmlTextReader, copying camera type and size
 * and the bonus point minimum and maximum into Global. Those Globals keep their earlier values
 * until the download finishes, at least one frame after Awake.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

public class XMLLoadResources : MonoBehaviour
{
	TextAsset asset;
    string ThisScreen2;
    XmlTextReader reader = null;

    IEnumerator  LoadXML()
    {
        string path = System.IO.Path.Combine("file:///" + Application.streamingAssetsPath + "/Data",  "OptionsData.xml");
        WWW request = new WWW(path);
        yield return request;

        reader = new XmlTextReader(new StringReader(request.text));

        // Attributes are read on the start tags of these names only, as an end tag has none; a
        // missing attribute makes int.Parse throw.
        while (reader.Read())
        {
            if (reader.Name == "Camera" && reader.NodeType == XmlNodeType.Element)
            {
                Global.CamType = int.Parse(reader.GetAttribute("type"));
                Global.CamSize = int.Parse(reader.GetAttribute("size"));
            }

			if (reader.Name == "BonusPointsCount" && reader.NodeType == XmlNodeType.Element)
            {
                Global.arrowsMincount = int.Parse(reader.GetAttribute("min"));
                Global.arrowsMaxcount = int.Parse(reader.GetAttribute("max"));
            }
		}

    }

	 void Awake()
	{
		StartCoroutine(LoadXML());
	}
}
