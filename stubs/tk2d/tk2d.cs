// Stand-in for 2D Toolkit (tk2d): sprites keep the name of their sprite and their colour, a text mesh
// its text, and a UI item raises OnClick and then sends its message to its target when clicked.
using System;
using UnityEngine;

public class tk2dBaseSprite : Renderer
{
	public string spriteName;
	public Color color = new Color(1, 1, 1, 1);
	public void SetSprite(string name) { spriteName = name; }
	internal override string show() { return "[" + spriteName + (color.r == 0 && color.a < 1 ? ", dark" : "") + "]"; }
}

public class tk2dSprite : tk2dBaseSprite { }
public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dTextMesh : Renderer
{
	public string text = "";
	public Vector3 scale = Vector3.one;
	internal override string show() { return "\"" + text + "\""; }
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName;

	public void Click()
	{
		if (!enabled) return;
		OnClick?.Invoke();
		if (sendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnClickMethodName)) sendMessageTarget.SendMessage(SendMessageOnClickMethodName);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour { }
public class tk2dSpriteCollectionData : MonoBehaviour { }
