using System.Xml;
using UnityEngine;

/// <summary>
/// Reads Resources/LevelData.xml once: episodes of levels, each level with a Name.
/// </summary>
public class LevelDataLoader : SingeltonBase<LevelDataLoader> {

	private XmlDocument _Document;

	public LevelData getLevelData (int episode, int level) {
		if (_Document == null) {
			_Document = new XmlDocument ();
			_Document.LoadXml (Resources.Load<TextAsset> ("LevelData").text);
		}
		XmlElement node = (XmlElement)_Document.DocumentElement.SelectNodes ("Episode")[episode].SelectNodes ("Level")[level];
		LevelData data = new LevelData ();
		data.Name = node.GetAttribute ("Name");
		return data;
	}
}
