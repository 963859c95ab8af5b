/*
 * Plays the click sound whenever the tk2dUIItem on this object raises OnClick, and unsubscribes
 * when destroyed.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {

	void Start () {
		gameObject.GetComponent<tk2dUIItem>().OnClick += click;
	}
	
	private void click() {
		SoundManager.PlaySound(SoundManager.GameAudio.click);
	}
	
	private void OnDestroy() {
		gameObject.GetComponent<tk2dUIItem>().OnClick -= click;
	}
}
