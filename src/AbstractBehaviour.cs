/*
 * Base for scene objects that forwards Unity's lifecycle messages to overridable lowercase hooks.
 * Per-frame hooks are skipped while the shared GameModel reports a pause. Subclasses override
 * onStart, onUpdate and the other hooks instead of Unity's own methods. The position helpers
 * change one local-position axis at a time.
 */
using UnityEngine;

public class AbstractBehaviour : MonoBehaviour {


    protected string state;
    public string State { get { return state; } }
    protected bool ignoreTimeScale = false;
    protected GameModel gameModel { get { return GameModel.GetInstance(); } }

    /// <summary>
    /// Looks the component up on every access and returns null when the object has none.
    /// </summary>
    public Rigidbody2D rigidBody2D { get { return this.gameObject.GetComponent<Rigidbody2D>(); } }

    /// <summary>
    /// Vector3 is a struct, so a copy is edited and written back, because assigning
    /// transform.localPosition.x directly would not compile.
    /// </summary>
    protected float x { get { return this.transform.localPosition.x; } set { Vector3 tmp = this.transform.localPosition; tmp.x = value; this.transform.localPosition = tmp; } }
    protected float y { get { return this.transform.localPosition.y; } set { Vector3 tmp = this.transform.localPosition; tmp.y = value; this.transform.localPosition = tmp; } }
    protected float z { get { return this.transform.localPosition.z; } set { Vector3 tmp = this.transform.localPosition; tmp.z = value; this.transform.localPosition = tmp; } }
    
    protected virtual void onStart() { } void Start() { onStart(); }
    protected virtual void onEnable() { } void OnEnable() { onEnable(); }
    protected virtual void onDisable() { } void OnDisable() { onDisable(); }
    protected virtual void onUpdate() { }
    /// <summary>
    /// ignoreTimeScale lets a subclass keep updating during a pause, but FixedUpdate has no such
    /// exemption.
    /// </summary>
    void Update() { if (!gameModel.Pause || ignoreTimeScale) onUpdate(); }
    protected virtual void onFixedUpdate() { }
    void FixedUpdate() { if (!gameModel.Pause) onFixedUpdate(); }
    protected virtual void onDestroy() { } void OnDestroy() { onDestroy(); }



    protected virtual void setXY(float _x, float _y) { this.x = _x; this.y = _y; }
    protected virtual void setXYZ(float _x, float _y, float _z) { this.x = _x; this.y = _y; this.z = _z; }

    protected void setScaleX(float x)
    {
        Vector3 tmp = this.transform.localScale;
        tmp.x = x;
        this.transform.localScale = tmp;
    }
}
