/*
 * Static helpers that pin transforms to screen edges and corners, and switch scenes while
 * remembering the last one. Each align method turns a screen corner into a world point through
 * Camera.main, then pulls it inward by half the object's collider size plus a margin so the object
 * sits just inside the edge. loadScene records the current scene name before loading, so
 * loadPrevScene can go back one step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenManager : MonoBehaviour {

	public const string GAME = "gamescene";
	public const string BOSS1 = "boss1";
	public const string BOSS3 = "boss3";
    public const string UPGRADES = "upgrades";
	/// <summary>
	/// Overwritten on every loadScene, so only one step is kept; calling loadPrevScene twice
	/// alternates between two scenes.
	/// </summary>
	private static string prevScene = "titleScreen";
	public static string INTRO = "intro";
	public static string CREDITS = "credits";
	public static string MAIN_MENU = "mainmenu";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public static Vector3 getScreenTopLeft() {
		// Screen origin is bottom left, so (0, Screen.height) is the top-left corner.
		Vector3 screenPos = new Vector3(0F, Screen.height, 0.0F);
		Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
		return target;
	}

	public static Vector3 getScreenBottomRight() {
		Vector3 screenPos = new Vector3(Screen.width, 0, 0.0F);
		Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
		return target;
	}

    public static void alignBottom(Transform t, float dx, float dy)
    {
        Vector3 screenPos = new Vector3(Screen.width, 0, 0.0F);
        Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
        Bounds bounds = t.GetComponent<BoxCollider>().bounds;
        // extents is half the collider size, so adding it lifts the centre until the bottom edge
        // meets the screen edge, then dy lifts it further.
        target.y += bounds.extents.y + dy;
        // Only y is aligned; x and z keep their local values.
        target.x = t.localPosition.x;
        target.z = t.localPosition.z;
        t.localPosition = target;
    }

    public static void alignBottomRight(Transform t, float dx, float dy)
	{
		Vector3 screenPos = new Vector3(Screen.width, 0, 0.0F);
		Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
		Bounds bounds = t.GetComponent<BoxCollider> ().bounds;
		target.y += bounds.extents.y + dy;
		// With the right edge at world x 3, extents 0.5 and dx 0.04, the centre lands at 2.46.
		target.x -= bounds.extents.x + dx;
		target.z = t.position.z;
		// This method and alignBottomLeft set world position, while the top variants set
		// localPosition.
		t.position = target;
	}

	public static void alignBottomLeft(Transform t, float dx, float dy)
	{
		Vector3 screenPos = new Vector3(0, 0, 0.0F);
		Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
		Bounds bounds = t.GetComponent<BoxCollider> ().bounds;
		target.y += bounds.extents.y + dy;
		target.x += bounds.extents.x + dx;
		target.z = t.position.z;
		t.position = target;
	}

	/// <summary>
	/// Falls back to a BoxCollider2D when there is no BoxCollider; alignTop is the only caller.
	/// </summary>
	private static Bounds getBounds(Transform t)
	{
		if (t.GetComponent<BoxCollider> () != null) {
			return t.GetComponent<BoxCollider> ().bounds;
		} else {
			return t.GetComponent<BoxCollider2D> ().bounds;
		}
	}

	public static void alignTop(Transform t, float dx, float dy)
	{
		Vector3 screenPos = new Vector3(Screen.width, Screen.height, 0.0F);
		Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
		Bounds bounds = getBounds(t);
		target.y -= bounds.extents.y + dy;
		// Horizontally centred on world x 0, shifted by dx.
		target.x = 0 + dx;
		target.z = t.localPosition.z;
		t.localPosition = target;
	}

	public static void alignTopRight(Transform t, float dx, float dy)
	{
		Vector3 screenPos = new Vector3(Screen.width, Screen.height, 0.0F);
		Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
		Bounds bounds = t.GetComponent<BoxCollider>().bounds;
        target.y -= bounds.extents.y + dy;
		target.x -= bounds.extents.x + dx;
		target.z = t.localPosition.z;
		t.localPosition = target;
	}

	public static void alignTopLeft(Transform t, float dx, float dy)
	{
		Vector3 screenPos = new Vector3(0, Screen.height, 0.0F);
		Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
		Bounds bounds = t.GetComponent<BoxCollider>().bounds;
        target.y -= bounds.extents.y + dy;
		target.x += bounds.extents.x + dx;
		target.z = t.localPosition.z;
		t.localPosition = target;
	}

    public static void alignRight(Transform t, float dx, float dy)
    {
        Vector3 screenPos = new Vector3(Screen.width, Screen.height, 0.0F);
        Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
        Bounds bounds = t.GetComponent<BoxCollider>().bounds;
        // No extents on y: the centre sits dy below the top edge.
        target.y -= 0 + dy;
        target.x -= bounds.extents.x + dx;
        target.z = t.position.z;
        t.localPosition = target;
    }

	public static void alignLeft(Transform t, float dx, float dy)
	{
		Vector3 screenPos = new Vector3(0, Screen.height, 0.0F);
		Vector3 target = Camera.main.ScreenToWorldPoint(screenPos);
		Bounds bounds = t.GetComponent<BoxCollider>().bounds;
		target.y -= 0 + dy;
		target.x += bounds.extents.x + dx;
		target.z = t.position.z;
		t.localPosition = target;
	}

	/// <summary>
	/// Default margin of 0.04 world units on both axes.
	/// </summary>
	public static void alignTopLeft(Transform t ) {
		alignTopLeft (t, 0.04f, 0.04f);
	}

	public static void alignTopRight(Transform t)
	{
		alignTopRight (t, 0.04f, 0.04f);
	}

	public static string getPrevScene()
	{
		return prevScene;
	}

	public static void loadScene(string name)
	{
		// Read before LoadLevel, so it names the scene being left.
		prevScene = Application.loadedLevelName;
		Application.LoadLevel (name);
	}
	
	public static void loadPrevScene(){
		loadScene (prevScene);
	}

}
