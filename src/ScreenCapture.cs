/*
 * Captures the screen for sharing and hands the image to MyShareSheet.AttachImage, which encodes
 * it and dispatches CREATE_SCRENSHOT.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScreenCapture : MonoBehaviour {
	private MyShareSheet shareSheet;
	private Texture2D texture;
	// Use this for initialization
	void Start () {
		texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
	}

	private void getScreenShot() {
		StartCoroutine(TakeSnapshot());
	}
	
	// The snapshot coroutine which renders the screen to a texture 
	// And then attaches it to the share sheet
	private IEnumerator TakeSnapshot()
	{
		// Waits until rendering finishes, so ReadPixels reads the completed frame.
		yield return new WaitForEndOfFrame();
		texture.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
		texture.Apply();
		
		shareSheet.AttachImage(texture);
	} 

	/// <summary>
	/// Renders the main camera into an offscreen screen-sized RenderTexture and makes that texture
	/// active so ReadPixels reads from it. It copies the shareSheet rectangle to the origin of a
	/// texture of the same size.
	/// </summary>
	public void createScreenShot(MyShareSheet _shareSheet) {
		shareSheet = _shareSheet;
		RenderTexture renderTexture = new RenderTexture(Screen.width, Screen.height, 24);
		Camera.main.targetTexture = renderTexture;
		Texture2D texture = new Texture2D(shareSheet.width, shareSheet.height, TextureFormat.RGB24,  false);
		Camera.main.Render();
		RenderTexture.active = renderTexture;
		texture.ReadPixels(new Rect(shareSheet.x, shareSheet.y, shareSheet.width, shareSheet.height), 0, 0);
		// Puts the camera and active target back before freeing the RenderTexture, so later frames
		// draw to the screen again.
		Camera.main.targetTexture = null;
		RenderTexture.active = null;
		Destroy(renderTexture);
		shareSheet.AttachImage(texture);
	}
}
