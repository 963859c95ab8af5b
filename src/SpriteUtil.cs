/*
 * Static helpers for the 2D toolkit scene: enabling or disabling every tk2dUIItem found in the
 * scene, and setting parts of a Transform's local position, scale or rotation, or the sprite, text
 * or alpha of its toolkit component.
 */
using UnityEngine;

public class SpriteUtil 
{
	


	public static void enableUI(bool flag) {
		tk2dUIItem[] items = GameObject.FindObjectsOfType<tk2dUIItem>();
		foreach(tk2dUIItem item in items){
			item.enabled = flag;
		}
	}

	/// <summary>
	/// Items are matched by GameObject name, so every item bearing that name is left unchanged.
	/// </summary>
	public static void enableUI(bool flag, string exclude) {
		tk2dUIItem[] items = GameObject.FindObjectsOfType<tk2dUIItem>();
		foreach(tk2dUIItem item in items){
			if(item.gameObject.name != exclude)
				item.enabled = flag;
		}
	}

	public static void hideUI(bool flag) {
		enableUI(flag);
		tk2dUIItem[] items = GameObject.FindObjectsOfType<tk2dUIItem>();
		foreach(tk2dUIItem item in items){
			// Also toggles the Renderer on each item's direct child named ButtonGraphic; items
			// without that child only have their enabled flag changed.
			if(item.gameObject.transform.FindChild("ButtonGraphic") != null)
				item.gameObject.transform.FindChild("ButtonGraphic").GetComponent<Renderer>().enabled = flag;
		}
	}

	/// <summary>
	/// localPosition returns a Vector3 value, so it is copied, changed on the given axes and
	/// assigned back; the axes not passed keep their values.
	/// </summary>
	public static void setXY(Transform _t, float _x, float _y){		
		var v3pos = _t.localPosition;
		v3pos.y = _y;
		v3pos.x = _x;		
		_t.localPosition = v3pos;
	}

	public static void setXYZ(Transform _t, float _x, float _y, float _z){		
		var v3pos = _t.localPosition;
		v3pos.y = _y;
		v3pos.x = _x;
		v3pos.z = _z;		
		_t.localPosition = v3pos;
	}

	public static void setY(Transform _t, float _y){		
		var v3pos = _t.localPosition;
		v3pos.y = _y;			
		_t.localPosition = v3pos;
	}

	public static void setX(Transform _t, float _x){	
		var v3pos = _t.localPosition;
		v3pos.x = _x;			
		_t.localPosition = v3pos;
	}

	public static void setZ(Transform _t, float _z){	
		var v3pos = _t.localPosition;
		v3pos.z = _z;			
		_t.localPosition = v3pos;
	}

	public static void setScaleX(Transform _t, float _sx){			
		var v3pos = _t.localScale;
		v3pos.x = _sx;
		_t.localScale = v3pos;
	}

	public static void setScaleY(Transform _t, float _sy){			
		var v3pos = _t.localScale;
		v3pos.y = _sy;
		_t.localScale = v3pos;
	}

	public static void setScaleXY(Transform _t, float _sx, float _sy){			
		var v3pos = _t.localScale;
		v3pos.x = _sx;
		v3pos.y = _sy;
		_t.localScale = v3pos;
	}

	public static void updateImage(Transform _t, string newvalue){
		tk2dBaseSprite sp = _t.GetComponent<tk2dBaseSprite>();
		sp.SetSprite(newvalue);
	}
	public static void updateText(Transform trans, string newvalue){
		tk2dTextMesh sp = trans.GetComponent<tk2dTextMesh>();
		sp.text = newvalue;
	}
	
	public static void setAlpha(Transform trans, float _a){
		// The tint is reset to white, so any earlier RGB color is replaced along with the alpha.
		trans.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, _a);
	}

	public static void rotate(Transform trans, int _angle){
		// Sets an absolute rotation about Z only, replacing any X or Y rotation.
		trans.localRotation = Quaternion.Euler(0f, 0f, _angle); 
	}

}
