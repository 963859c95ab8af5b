/*
 * Labels the button with "+" and the current reward amount at Start, and deactivates it on click.
 * The click handler is detached in OnDestroy.
 */
using UnityEngine;

public class VideoButton : MonoBehaviour {

	void Start () {
		// REWARD_CRYSTALS is read once here, so later changes to it do not update this label.
		transform.FindChild ("ButtonGraphic").FindChild ("lblAmount").GetComponent<tk2dTextMesh> ().text = "+" + GameModel.GetInstance ().heyzapManager.REWARD_CRYSTALS;
		gameObject.GetComponent<tk2dUIItem> ().OnClick += click;
	}

	void click(){
		gameObject.SetActive (false);
	}

	void OnDestroy() {
		gameObject.GetComponent<tk2dUIItem> ().OnClick -= click;
	}
}
