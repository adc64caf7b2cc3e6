/*
 * XML-serializable level record: the map name becomes a name attribute and the other public fields
 * become child elements.
 */
using System.Xml.Serialization;

public class LevelsList  {
	
	[XmlAttribute("name")]
	public string SArcadaMapName;
	
	public string SArcadaGameMap;

	public string SArcadaMapDescr;
	
	public int SLevelNumber = 1;
	
	public int SArcadaStar1;
	
	public int SArcadaStar2;
	
	public int SArcadaStar3;
	
	
}
