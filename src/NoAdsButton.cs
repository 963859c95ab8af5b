/*
 * Keeps the object active only while PrefsManager.isNoAds() is false, checked at Start and on each
 * enable.
 */
using UnityEngine;

public class NoAdsButton : MonoBehaviour {

	void Start () {
		gameObject.SetActive(!PrefsManager.isNoAds());
	}
	
	private void OnEnable() {
		gameObject.SetActive(!PrefsManager.isNoAds());
	}
	
	void Update () {
	
	}
}
