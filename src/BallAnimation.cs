/*
 * On start, sets the "ball" child to the current skin's sprite and drops it from y=8 to -0.51 with
 * a bounce after 0.5 s, while its shadow grows from zero scale in step. onEnable reapplies only
 * the sprite, so a skin change shows when the object is reshown.
 */
using UnityEngine;

public class BallAnimation : AbstractBehaviour {

	protected override void onStart() {
		base.onStart ();
		// Skin n uses sprite number 1+3n padded to three digits: skin 2 gives 7, then "007", then
		// "player0007".
		transform.FindChild ("ball").GetComponent<tk2dSprite> ().SetSprite ("player0" + (1 + gameModel.skin * 3).ToString ().PadLeft (3, '0'));
		SpriteUtil.setY (transform.FindChild ("ball"), 8f);
		LeanTween.moveLocalY (transform.FindChild ("ball").gameObject, -0.51f, 1.5f).setEase (LeanTweenType.easeOutBounce).setDelay (0.5f);
		SpriteUtil.setScaleXY (transform.FindChild ("shadow"), 0f, 0f);
		LeanTween.scale (transform.FindChild ("shadow").gameObject, new Vector3 (1f, 1f, 1f), 1.5f).setEase (LeanTweenType.easeOutBounce).setDelay (0.5f);
	}

	protected override void onEnable() {
		base.onEnable ();
		transform.FindChild ("ball").GetComponent<tk2dSprite> ().SetSprite ("player0" + (1 + gameModel.skin * 3).ToString ().PadLeft (3, '0'));
	}
}
