/*
 * Loads achievement records from an XML text asset into a dictionary keyed by id.
 * AchievementModel.parse finds every "ooo_row" element and passes its child nodes to
 * AchievementItem.parse, which fills one item's fields by matching each child element's name. A
 * later row with the same id replaces an earlier one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class AchievementItem
{
    public int id;
    public string author;
    public string description;
    public string author_img;
    public int level;
    public int height;

    public AchievementItem()
    {

    }

    /// <summary>
    /// Child elements with unrecognized names are ignored, and fields with no matching element keep
    /// their defaults (0 or null). A non-numeric id makes Int32.Parse throw, while bad level or
    /// height text leaves those fields at 0 through TryParse.
    /// </summary>
    public static AchievementItem parse(XmlNodeList nodes)
    {
        AchievementItem item = new AchievementItem();
        foreach (XmlNode node in nodes)
        {
            if (node.Name == "id") item.id = Int32.Parse(node.InnerText);
            if (node.Name == "author") item.author = node.InnerText;
            if (node.Name == "desc") item.description = node.InnerText;
            if (node.Name == "author_img") item.author_img = node.InnerText;
            if (node.Name == "level") Int32.TryParse(node.InnerText, out item.level);
            if (node.Name == "height") Int32.TryParse(node.InnerText, out item.height);
        }

        return item;
    }

    public override string ToString()
    {
        return id + " " + author + " " + level + " " + description;
    }

    public bool open()
    {
        return false;
    }

}
public class AchievementModel
{
    public Dictionary<int, AchievementItem> items;
    public AchievementModel()
    {
    }

    /// <summary>
    /// The dictionary is rebuilt on every call. If xml is null, nothing is loaded, so items ends up
    /// empty rather than null.
    /// </summary>
    public void parse(TextAsset xml)
    {
        items = new Dictionary<int, AchievementItem>();

        XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
        // With no resolver, the parser does not fetch external resources that the XML text refers
        // to.
        xmlDoc.XmlResolver = null;
        if (xml) xmlDoc.LoadXml(xml.text); // load the file.

        XmlNodeList nodeList = xmlDoc.GetElementsByTagName("ooo_row");
        foreach (XmlNode node in nodeList)
        {
            XmlNodeList xmlLang = node.ChildNodes;

            AchievementItem item = AchievementItem.parse(xmlLang);
            // The indexer overwrites a duplicate id, whereas Add would throw.
            items[item.id] = item;
        }
    }

}
