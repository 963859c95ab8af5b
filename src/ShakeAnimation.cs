/*
 * play shakes the object horizontally 0.25 out and back, then sends finishShake to the components
 * on its own GameObject.
 */
using UnityEngine;

public class ShakeAnimation : MonoBehaviour {
	
	public void play () {
		float x = this.transform.localPosition.x;
		
		LeanTween.moveLocalX (gameObject, x + 0.25f, 0.25f).setRepeat(1).setLoopPingPong().setEase (LeanTweenType.easeShake).setOnComplete(complete);
	}
	
	private void complete() {
		SendMessage("finishShake");
	}
}
