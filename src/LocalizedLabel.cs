/*
 * Fills a tk2dTextMesh from a localization key. For the chinese locale, it shows a sprite named by
 * the key on chineseText, scales that sprite to match, and hides this renderer. Otherwise it sets
 * the text from gameModel.locale.
 */
using UnityEngine;

public class LocalizedLabel : AbstractBehaviour {

	public Transform chineseText;
	public string key = "null";
	public bool autoUpdate = true;
	
	protected override void onStart() {
		base.onStart();
		// The default "null" key means none was set, so nothing is applied at start.
		if(key != "null" && autoUpdate) {
			setKey(key);
		}
	}
	
	public void setKey(string _key) {
		key = _key;
		tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();
		if(gameModel.locale.CurrentLocale == "chinese") {
			if(chineseText != null) {
				chineseText.gameObject.SetActive(true);
				float scale = textMesh.scale.x;
				SpriteUtil.setScaleXY(chineseText, scale, scale);
				GetComponent<Renderer>().enabled = false;
				chineseText.GetComponent<tk2dSprite>().SetSprite(_key);
			}
		} else {
			textMesh.text = gameModel.locale.textByKey(_key);
		}
	}
}
