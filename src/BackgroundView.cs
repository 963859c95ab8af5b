/*
 * Swaps the background to a numbered sprite: changeColor(2) selects "bg2". It also exposes a scene
 * instance that is found lazily.
 */
using UnityEngine;

public class BackgroundView : AbstractBehaviour {
	
	private static BackgroundView instance = null;
	/// <summary>
	/// Found with FindObjectOfType on first access and cached after that. While none exists, this
	/// returns null and searches again on the next access.
	/// </summary>
	public static BackgroundView Instance {
		get {
			if (instance == null) {
				instance = (BackgroundView) FindObjectOfType(typeof(BackgroundView));
			}
			return instance;
		}
	}
	
	private float time = 0;
	
	private Color firstColor = new Color(118 / 255f, 198 / 255f, 201 / 255f);
	private Color secondColor = new Color(223 / 255f, 240 / 255f, 1);
	
	public void changeColor(int c) {
		tk2dSprite s = GetComponent<tk2dSprite>();
		s.SetSprite("bg" + c);
	}
}
