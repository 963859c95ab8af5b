/*
 * Shows one character as a body sprite plus cube, sphere and pyramid sprites, with three small
 * copies used for an assembling animation. init picks character n's sprites and darkens the body
 * and large shapes if it is not owned. visible shakes the body and then calls appearChar, which
 * lights the body and flies the small copies from the center onto the large shapes, lighting each
 * on arrival. init must run before visible, because visible uses the body transform that init
 * caches.
 */
using UnityEngine;

public class CharacterView : AbstractView {

	private tk2dSprite sprite;
	private Transform smallcube, smallpyramid, smallsphere; 
	private Transform cube, sphere, pyramid;
	private Transform body;

	public void init(int n) {
		body = transform.FindChild ("body");
		sprite = body.GetComponent<tk2dSprite>();
		// n=0 gives "groot0001", and n=11 gives "groot0012".
		sprite.SetSprite("groot00"+(n+1).ToString().PadLeft(2, '0'));
        
		smallcube = transform.FindChild ("cube1");
		visible (smallcube, false);
		smallsphere = transform.FindChild ("sphere1");
		visible (smallsphere, false);
		smallpyramid = transform.FindChild ("pyramid1");
		visible (smallpyramid, false);

		
		cube = transform.FindChild ("cube");
		// Character n's shapes are sprites 3n+1 (sphere), 3n+2 (pyramid) and 3n+3 (cube), the same
		// numbering BallAnimation uses. For example, n=1 gives the cube "player0006".
		SpriteUtil.updateImage (cube, "player0"+(3+n*3).ToString().PadLeft(3, '0'));
		sphere = transform.FindChild ("sphere");
		SpriteUtil.updateImage (sphere, "player0"+(1+n*3).ToString().PadLeft(3, '0'));
		pyramid = transform.FindChild ("pyramid");
		SpriteUtil.updateImage (pyramid, "player0"+(2+n*3).ToString().PadLeft(3, '0'));
		
		SpriteUtil.updateImage (smallcube, "player0"+(3+n*3).ToString().PadLeft(3, '0'));
		SpriteUtil.updateImage (smallsphere, "player0"+(1+n*3).ToString().PadLeft(3, '0'));
		SpriteUtil.updateImage (smallpyramid, "player0"+(2+n*3).ToString().PadLeft(3, '0'));	
	
		// A value of 0 means the character is not owned.
		if (gameModel.boughtchars [n] == 0) {
			dark (sprite);
			dark (cube.GetComponent<tk2dSprite> ());
			dark (sphere.GetComponent<tk2dSprite> ());
			dark (pyramid.GetComponent<tk2dSprite> ());
		}
		else {
			setlight (sprite);
			setlight (cube.GetComponent<tk2dSprite> ());
			setlight (sphere.GetComponent<tk2dSprite> ());
			setlight (pyramid.GetComponent<tk2dSprite> ());
		}
	}

	private void dark (tk2dSprite _spr) {
		// Draws the sprite as a 75%-opaque black silhouette.
		_spr.color = new Color (0f, 0f, 0f, 0.75f);
	}
	private void setlight (tk2dSprite _spr) {
		_spr.color = new Color (1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// The small shapes restart at the local origin with zero scale, then grow and travel for 1 s
	/// with different eases, so they arrive with different motions.
	/// </summary>
	private void appearChar () {
		setlight (sprite);
		visible (smallcube, true);
		visible (smallpyramid, true);
		visible (smallsphere, true);
		SpriteUtil.setXY (smallcube, 0f, 0f);
		SpriteUtil.setXY (smallsphere, 0f, 0f);
		SpriteUtil.setXY (smallpyramid, 0f, 0f);
		smallcube.localScale = Vector2.zero;
		smallsphere.localScale = Vector2.zero;
		smallpyramid.localScale = Vector2.zero;
		LeanTween.scale (smallcube.gameObject, new Vector3 (1f, 1f, 1f), 1f);
		LeanTween.scale (smallsphere.gameObject, new Vector3 (1f, 1f, 1f), 1f);
		LeanTween.scale (smallpyramid.gameObject, new Vector3 (1f, 1f, 1f), 1f);
		LeanTween.moveLocal (smallcube.gameObject, cube.localPosition, 1f).setEase (LeanTweenType.easeInBack).setOnComplete(delegate() {
			setlight (cube.GetComponent <tk2dSprite>());
		});
		LeanTween.moveLocal (smallsphere.gameObject, sphere.localPosition, 1f).setEase (LeanTweenType.easeInOutBack).setOnComplete(delegate() {
			setlight (sphere.GetComponent <tk2dSprite>());
		});
		LeanTween.moveLocal (smallpyramid.gameObject, pyramid.localPosition, 1f).setEase (LeanTweenType.easeOutBack).setOnComplete(delegate() {
			setlight (pyramid.GetComponent <tk2dSprite>());
		});
	}

	public void visible (float _d) {
		// After _d seconds, the body shakes through three clamped loops of a 0.1 s easeShake, and
		// appearChar runs when they finish.
		LeanTween.moveLocalX(body.gameObject, 0.1f, 0.1f).setLoopClamp().setDelay (_d).setLoopCount (3).setEase (LeanTweenType.easeShake).setOnComplete (appearChar);
	}
}
