/*
 * Scrolls the object down 0.02 each update unless paused, and jumps back to its starting y once it
 * has drifted more than 0.72.
 */
using UnityEngine;

public class AnimatedBg : AbstractBehaviour {

	private float startY;
	public bool pause = false;
	
	protected override void onStart() {
		base.onStart();
		ignoreTimeScale = true;
		startY = y;
	}
	
	protected override void onUpdate() {
		base.onUpdate();
		if(!pause) {
			y -= 0.02f;
			if(Mathf.Abs(y-startY) > 0.72f) {
				y = startY;
			}
		}
	}
}
