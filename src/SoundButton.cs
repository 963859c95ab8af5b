using UnityEngine;

public class SoundButton : MonoBehaviour {

	public bool isSound;
	public bool isMusic;
	// Use this for initialization
	void Start () {
		OnOffButton btn = transform.GetComponent <OnOffButton>();
		if (btn != null) {
			if (isSound || isMusic) {
				if (isSound) btn.setState ((PrefsManager.getSound () == 1) ? "ON" : "OFF");
				if (isMusic) btn.setState ((PrefsManager.getMusic () == 1) ? "ON" : "OFF");
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
