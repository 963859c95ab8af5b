/*
 * Handles the hero's sprite and shadow. It cycles the shape, builds sprite names from shape and
 * the model's skin, flips the shadow by direction, and places itself relative to a point based on
 * the shadow's facing.
 */
using UnityEngine;

public class HeroBehaviour : AbstractBlockBehaviour {
	
	public bool fall = false;
	
	private static HeroBehaviour instance = null;
	public static HeroBehaviour Instance {
		get {
			if (instance == null) {
				instance = (HeroBehaviour) FindObjectOfType(typeof(HeroBehaviour));
			}
			return instance;
		}
	}
	
	public int shape = 1;
	public int worldY;
	
	public Transform shadow;
	public Transform flag;
	
	public void showShadow() {
		y = 0;
		shadow.gameObject.SetActive(true);
	}
	
	protected override void init() {
		base.init();
		z = -1.5f;
		// The sprite number is shape + skin * 3, padded to three digits: shape 2 with skin 1 gives
		// "player0005".
		GetComponent<tk2dSprite>().SetSprite("player0" + (shape + gameModel.skin * 3).ToString().PadLeft(3, '0'));
	}
	
	public void changeState() {
		shape++;
		// Shapes run from 1 to TYPES.Length (3), then wrap back to 1.
		if(shape > ItemStatic.TYPES.Length) {
			shape = 1;
		}
		GetComponent<tk2dSprite>().SetSprite("player0" + (shape + gameModel.skin * 3).ToString().PadLeft(3, '0'));
		shadow.GetComponent<tk2dSprite>().SetSprite("shadow000" + shape);
		SoundManager.PlaySound(SoundManager.GameAudio.change);
	}
	
	protected override void onStart() {
		base.onStart();
	}
	protected override void onEnable() {
		base.onEnable();
	}
	
	protected override void onFixedUpdate () {
		base.onFixedUpdate();
	}
	
	protected override void onUpdate() {
		base.onUpdate();
	}
	
	public void goOut() {
		z = -3.0f;
	}
	
	public void changeZ(float _z) {
		z = _z;
	}
	
	public void turn(float speedX) {
		// Positive speedX mirrors the shadow and puts it at 0.279; otherwise it sits at -0.279.
		SpriteUtil.setScaleX(shadow, ((speedX>0)? -1 : 1));
		SpriteUtil.setX(shadow, ((speedX>0)? 0.279f : -0.279f));
	}
	
	public void fixPosition(float _x, float _y) {
		if(shape != 5) {
			float k = -shadow.localScale.x;
			float shadowPositionY = -2.67f;
			// k is the shadow's x scale negated. After turn with positive speedX the scale is -1,
			// so k is 1 and x lands 0.45 right of _x. In both branches y ends up at _y - 0.27.
			if(k < 0) {
				x = _x - 0.45f;
				y = _y + 2.4f + shadowPositionY;
			} else {
				x = _x + 0.45f;
				y = _y + 2.4f + shadowPositionY;
			}
		}
	}
}
