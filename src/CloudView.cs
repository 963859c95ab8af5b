/*
 * init gives a cloud a random sprite and size. Each update the cloud drifts left and wraps from -5
 * back to 5.
 */
using UnityEngine;

public class CloudView : AbstractBehaviour {

	
	public void init() {
		GetComponent<tk2dSprite>().SetSprite("cloud" + UnityEngine.Random.Range(1, 3));
		
		Vector3 s  = transform.localScale;
		float scale = UnityEngine.Random.Range(0.3f, 0.9f);
		s.x = scale;
		s.y = scale;
		transform.localScale = s;
	}
	
	protected override void onUpdate () {
		base.onUpdate();
		// Speed is 0.001 divided by scale, so a cloud at scale 0.5 moves 0.002 per update and
		// smaller clouds move faster.
		x -= 1f / transform.localScale.x * 0.001f;
		if(x < -5f) {
			x = 5;
		}
	}
}
