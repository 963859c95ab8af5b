/*
 * Caches the child named body and the tk2d sprite animator each time the object is enabled.
 */
using UnityEngine;

public class AbstractAnimationBehaviour : AbstractBehaviour {
    protected Transform body;
    protected tk2dSpriteAnimator anim;

    protected override void onEnable()
    {
        base.onEnable();
        body = transform.FindChild("body");
        anim = GetComponent<tk2dSpriteAnimator>();
    }
}
