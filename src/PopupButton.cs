/*
 * When enabled, pops the object in from zero scale to its original x-scale with easeOutBack after
 * delay. showed limits this to once, unless showOnRestart clears the flag on disable.
 */
using UnityEngine;

public class PopupButton : AbstractBehaviour {
private bool showed = false;
private float scale;
public float delay = 0.5f;
public bool showOnRestart = true;

	protected override void onEnable() {
		base.onEnable ();
		// Only the x scale is kept, so the tween ends with y equal to x.
		scale = transform.localScale.x;
		if(!showed){
			showed = true;
			SpriteUtil.setScaleXY (transform, 0f, 0f);
			LeanTween.scale(gameObject, new Vector3(scale, scale, 1f), 0.5f).setEase (LeanTweenType.easeOutBack).setDelay (delay);
		}
		
	}
	protected override void onDisable(){
		base.onDisable ();
		if(showOnRestart)showed = false;
	}
}
