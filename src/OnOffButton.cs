/*
 * Toggles a tk2d button between ON and OFF on each click and swaps its sprite to match.
 */
using UnityEngine;

public class OnOffButton : AbstractView {
	public const string ON = "ON";
	public const string OFF = "OFF";

	public string onSprite;
	public string offSprite;

	public bool initState = true;


	protected override void onStart () {
		base.onStart ();
		// When initState is false, the state and image stay as AbstractView left them.
		if (initState) {
			setState (ON);
		}
		this.GetComponent<tk2dUIItem>().OnClick += changeState;
	}

	public void setState(string _state) {
		state = _state;
		if (state == ON) {
			updateImage ("ButtonGraphic", onSprite);
		} else if (state == OFF) {
			updateImage ("ButtonGraphic", offSprite);
		}
	}

	/// <summary>
	/// A state other than ON or OFF makes a click do nothing.
	/// </summary>
	private void changeState() {
		if (state == ON) {
			setState (OFF);
		} else if (state == OFF) {
			setState (ON);
		}
	}

	protected override void onDestroy() {
		base.onDestroy ();
		this.GetComponent<tk2dUIItem>().OnClick -= changeState;
	}
}
