/*
 * Toggles a fan of three settings buttons. Opening activates them and moves them to y = 0.6, 1.2
 * and 1.8 over 0.15, 0.3 and 0.45 s. Closing moves them back to 0 and deactivates each when its
 * tween ends. Start must build the array before clickSettings runs.
 */
using UnityEngine;

public class SettingButton : MonoBehaviour {

	public Transform btnSound;
	public Transform btnCredits;
	public Transform btnRestore;
	private bool isOpen = false;
	private Transform[] buttons;
	// Use this for initialization
	void Start () {
		buttons = new Transform[]{ btnSound,btnCredits, btnRestore};
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void clickSettings() {
		isOpen = !isOpen;
		if(isOpen) {
			for(int i=0; i<buttons.Length; i++) {
				Transform btn = buttons[i];
               
				btn.gameObject.SetActive (true);
				LeanTween.moveLocalY (btn.gameObject, (i+1) * 0.6f, 0.15f * (i+1));
			}
		} else {
			for(int i=0; i<buttons.Length; i++) {
				// btn is declared inside the loop, so each completion delegate captures its own
				// button.
				Transform btn = buttons[i];

				LeanTween.moveLocalY (btn.gameObject, 0, 0.15f * (i+1)).setOnComplete(delegate() {
					btn.gameObject.SetActive (false);
				});
			}
		}
	}
	
}
