/*
 * Repeats a punch-eased 1.5-second local-Y tween on the object. The first tween starts after
 * `delay`, and each completion calls animate2, which schedules the next one 5 seconds later.
 */
using UnityEngine;

public class AnimatedTitle : AbstractBehaviour {

	public float delay = 0;
	private float startY;
	public bool pause = false;
	
	protected override void onStart() {
		base.onStart();
		ignoreTimeScale = true;
		LeanTween.cancel(gameObject);
		animate(delay);
	}
	
	protected override void onEnable() {
		base.onEnable();
		animate(delay);
	}
	
	private void animate(float _d) {
		if(!pause) {
			LeanTween.moveLocalY(gameObject, 0.25f, 1.5f).setEase(LeanTweenType.punch).setDelay(_d).setOnComplete(animate2);
		}
	}
	
	private void animate2() {
		animate(5f);
	}
	
	protected override void onUpdate() {
		base.onUpdate();
	}
	
	/// <summary>
	/// Cancelling here ends the completion chain, and onEnable starts a new one.
	/// </summary>
	private void OnDisable() {
		LeanTween.cancel(gameObject);
	}
}
