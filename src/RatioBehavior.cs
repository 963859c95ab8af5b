/*
 * Shrinks the object to scale on Awake for wider screens: 768x1024 (0.75) is scaled, but 1080x1920
 * (0.5625) is not.
 */
using UnityEngine;

public class RatioBehavior : MonoBehaviour {
	public float scale = 0.75f;
	
	void Awake(){
		// Multiplying by 1f forces float division.
		float v = 1f * Screen.width / Screen.height;
		if (v >= 0.74f) {
			SpriteUtil.setScaleXY (transform, scale, scale);
		}
	}
}
