/*
 * A share sheet that also stores the captured texture and the crop rectangle that ScreenCapture
 * reads from.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class MyShareSheet : ShareSheet {
	public Texture2D texture;
	
	public int width;
	public int height;
	public int y;
	public int x;

	/// <summary>
	/// Encodes the texture as PNG for sharing and announces the screenshot; a null texture clears
	/// the image data.
	/// </summary>
	public override void AttachImage(Texture2D _texture){
		if (_texture != null) {
			Debug.Log(_texture.width + " " + _texture.height);
			TextureScale.Point(_texture, _texture.width, _texture.height);
			texture = _texture;
			this.ImageData	=	_texture.EncodeToPNG();
			LeanTween.dispatchEvent(GameEvents.CREATE_SCRENSHOT);
		} else {
			this.ImageData	=	null;
		}
	}

	public void clear() {
		texture = null;
	}

	/// <summary>
	/// Cuts the float rectangle down to whole pixels for the crop.
	/// </summary>
	public void setSize(Rect _rect) {
		x = (int)_rect.x;
		y = (int)_rect.y;
		width = (int)_rect.width;
		height = (int)_rect.height;
		Debug.Log (x + " " + y + " " + width + " " + height);
	}
}
