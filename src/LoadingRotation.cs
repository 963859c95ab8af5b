/*
 * Turns the object one degree clockwise every frame, ignoring game pause.
 */
using UnityEngine;

public class LoadingRotation : MonoBehaviour {

    private void Start()
    {
     
    }
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 0, -1);
    }
}
