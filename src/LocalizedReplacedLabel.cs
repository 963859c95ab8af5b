/*
 * Replaces a placeholder in the localized label. For the chinese locale, newValue goes to the
 * chineseReplacedText object. Other locales substitute oldValue in the current text and hide that
 * object.
 */
using UnityEngine;

public class LocalizedReplacedLabel : LocalizedLabel {

	public Transform chineseReplacedText;
	
	protected override void onStart() {
		base.onStart();
	}
	
	public void replace(string oldValue, string newValue) {
		if(gameModel.locale.CurrentLocale == "chinese") {
			chineseReplacedText.gameObject.SetActive(true);
			SpriteUtil.updateText(chineseReplacedText, newValue);
		} else {
			tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();
			// Works on the text setKey already produced, so the placeholder must come from that
			// text.
			textMesh.text = textMesh.text.Replace(oldValue, newValue);
			chineseReplacedText.gameObject.SetActive(false);
		}
	}
}
