/*
 * Bounces the object with a punch-eased local-Y tween. Each completion restarts it after `delay`,
 * from Start until stop cancels the object's tweens.
 */
using UnityEngine;

public class JumpAnimation : MonoBehaviour {

	public float time = 0.5f;
	public float delta = 0.5f;
	public float delay = 1;
	
	void Start () {
		doAnimation();
	}
	
	private void doAnimation() {
		LeanTween.moveLocalY(gameObject, transform.localPosition.y + delta, time).setEase(LeanTweenType.punch).setDelay(delay).setOnComplete(doAnimation);
	}
	
	void Update () {
	
	}
	
	public void stop() {
		LeanTween.cancel(gameObject);
	}
}
