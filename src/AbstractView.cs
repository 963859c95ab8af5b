/*
 * View helpers that find direct children of this object by name and change their renderer
 * visibility, tk2d text, sprite or button icon. The button helpers expect each button to hold a
 * child named ButtonGraphic, which carries the sliced sprite and a child named Text. A missing
 * child or component makes these helpers throw a null reference exception.
 */
using UnityEngine;

public class AbstractView : AbstractBehaviour {

    protected void visible(string child, bool b) { this.transform.FindChild(child).GetComponent<Renderer>().enabled = b; }
    protected void visible(Transform child, bool b) { child.GetComponent<Renderer>().enabled = b; }

    protected void updateText(string textname, string newvalue)
    {
        Transform obj = this.transform.FindChild(textname);
        tk2dTextMesh txtMsh = obj.GetComponent<tk2dTextMesh>();
        txtMsh.text = newvalue;
    }

    protected void updateTextForTransform(Transform trans, string textname, string newvalue)
    {
        Transform obj = trans.FindChild(textname);
        tk2dTextMesh txtMsh = obj.GetComponent<tk2dTextMesh>();
        txtMsh.text = newvalue;
    }
    protected void updateImage(string imgname, string newvalue)
    {
        Transform obj = this.transform.FindChild(imgname);
        // This accepts any tk2dBaseSprite, whereas updateImageForTransform requires a tk2dSprite.
        tk2dBaseSprite sprt = obj.GetComponent<tk2dBaseSprite>();
        sprt.SetSprite(newvalue);
    }
    protected void updateImageForTransform(Transform trans, string imgname, string newvalue)
    {
        Transform obj = trans.FindChild(imgname);
        tk2dSprite sprt = obj.GetComponent<tk2dSprite>();
        sprt.SetSprite(newvalue);
    }

    protected void updateButtonIcon(string btnName, string icon)
    {
        Transform obj = this.transform.FindChild(btnName);
        tk2dSlicedSprite sprt = obj.FindChild("ButtonGraphic").gameObject.GetComponent<tk2dSlicedSprite>();
        sprt.SetSprite(icon);

    }
    protected void updateButtonText(string btnName, string txt)
    {
        Transform obj = this.transform.FindChild(btnName);
        updateTextForTransform(obj.FindChild("ButtonGraphic"), "Text", txt);
    }

    /// <summary>
    /// Deactivating the object instead of destroying it lets the view be shown again, and the
    /// onDisable hook still runs.
    /// </summary>
    protected virtual void close() { this.gameObject.SetActive(false); }
}
