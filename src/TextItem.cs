using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class TextItem {
	public string key = String.Empty;
	public Dictionary<string, string> text;

	// The "key" child names the row; every other child element is one language, named as Locale's constants.
	public static TextItem parse(XmlNodeList nodes) {
		TextItem item = new TextItem();
		item.text = new Dictionary<string, string>();
		foreach (XmlNode node in nodes) {
			if (node.NodeType != XmlNodeType.Element) continue;
			if (node.Name == "key") item.key = node.InnerText;
			else item.text[node.Name] = node.InnerText;
		}
		return item;
	}
}
