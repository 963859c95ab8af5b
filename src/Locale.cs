/*
 * Picks one of eight supported languages from the system language and serves translated strings
 * loaded from the XML resource "text".
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class Locale {
	private Dictionary<string, TextItem> items;
	private String currentLocale = "fr";

	public const String EN = "english";
	public const String FR = "french";
	public const String SP = "spanish";
	public const String IT = "italian";
	public const String GE = "german";
	public const String PT = "portuguese";
	public const String RU = "russian";
	public const String CH = "chinese";

	public String CurrentLocale {
		get {
			return currentLocale;
		}
		set {
			currentLocale = value;
		}
	}

	public Locale() {

		// For example, ChineseSimplified becomes "chinesesimplified", which contains "chinese" and
		// so maps to CH. Japanese matches nothing and falls back to EN.
		currentLocale = Application.systemLanguage.ToString().ToLower();
		if (currentLocale.IndexOf(CH) != -1) {
			currentLocale = CH;
		}
		
		if (currentLocale != EN && 
		    currentLocale != CH &&
		    currentLocale != PT &&
		    currentLocale != RU &&
		    currentLocale != FR &&
		    currentLocale != SP &&
		    currentLocale != IT &&
		    currentLocale != GE
		    ) {
			currentLocale = EN;
		}
		
		Debug.Log("Locale: " +currentLocale);
		
	}

	/// <summary>
	/// Must run before textByKey, which otherwise dereferences a null dictionary. Each "row"
	/// element becomes one item. A missing asset leaves the document empty, so no rows load.
	/// </summary>
	public void init() {

		TextAsset textAsset = Resources.Load("text") as TextAsset;
		items = new Dictionary<string, TextItem>();
		XmlDocument xmlDoc = new XmlDocument();
		if (textAsset) {
			xmlDoc.LoadXml(textAsset.text);
		}
		XmlNodeList nodeList = xmlDoc.GetElementsByTagName("row");
		Int32 nullItem = 0;
		foreach (XmlNode node in nodeList) {
			XmlNodeList row = node.ChildNodes;
			TextItem item = TextItem.parse(row);
			// Rows without a key get "nullitem0", "nullitem1" and so on. A duplicate real key
			// makes Add throw.
			if (item.key == String.Empty) {
				item.key = "nullitem"+ nullItem++;
			}
			items.Add(item.key, item);

		}
		
	}
	
	public String textByKey(string key) {
		// A missing key is logged and the key itself is shown in its place. A missing translation
		// throws instead.
		if (!items.ContainsKey(key)) {
			Debug.LogError("Error: Key "+ key + " missing!");
			return key;
		}
		TextItem item = items[key];
		
		if (!item.text.ContainsKey(currentLocale)) {
			throw new Exception("Locale " + currentLocale + " for key " + key + " missing!");
		}
		
		return item.text[currentLocale];
	}

	/// <summary>
	/// True for every supported language except English and French.
	/// </summary>
	public bool isSmallFont() {
		return (CurrentLocale != EN && CurrentLocale != FR);
	}

}
