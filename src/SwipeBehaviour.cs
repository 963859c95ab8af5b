/*
 * Drags the "content" child horizontally with a press that begins inside this object's
 * BoxCollider2D. It sends moveSwipe on each drag step and swipeEnd with the total swipe vector on
 * release. Detection runs each update only while move is false. The first touch is used when any
 * touches exist; otherwise the mouse is used.
 */
using UnityEngine;

public class SwipeBehaviour : AbstractBehaviour
{
	private Transform content;
	private bool move;
	private Vector2 touchDelta;
	
	public float minSwipeLength = 10;
	
	private bool startTouch;
	
	/// <summary>
	/// World rectangle of the collider, built on the first hit test. A width of 0 means it is not
	/// built yet.
	/// </summary>
	private Rect bounds = new Rect();
	
	public float pageWidth = 0;
	
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Vector3 contentPosition;
	protected override void onStart() {
		base.onStart();
		content = transform.FindChild("content");
		ignoreTimeScale = true;
	}
	
	/// <summary>
	/// onUpdate skips swipe detection while move is true.
	/// </summary>
	private void onComplete() {
		move = false;
	}
	
	protected override void onUpdate() {
		base.onUpdate();
		if(!move) {
			DetectSwipe();
		}
	}
	
	private void hitBounds(Vector2 position) {
		startTouch = false;
		if(bounds.width == 0) {
			BoxCollider2D c = GetComponent<BoxCollider2D>();
			Vector3 p = transform.TransformPoint(c.offset);
			// The rectangle is built from centre and size: centre (1,2) with size (4,2) spans x -1
			// to 3 and y 1 to 3.
			bounds = new Rect(p.x - c.size.x / 2, p.y - c.size.y / 2, c.size.x, c.size.y);
		}
		
		// A press outside the rectangle leaves startTouch false, so the rest of that gesture is
		// ignored.
		if(bounds.Contains(Camera.main.ScreenToWorldPoint(position))) {
			startTouch = true;
			// Dragging is measured from where the content was at the press.
			contentPosition = content.transform.localPosition;
		}
	}
	
	private void moveContent() {
		float limit;
		// 100 screen pixels move the content one unit. Dragging 250 px left from content x 0 gives
		// -2.5.
		limit = contentPosition.x - (firstPressPos.x - secondPressPos.x) / 100;
		content.transform.localPosition = new Vector3(limit, content.transform.localPosition.y, content.transform.localPosition.z);
		
		SendMessage("moveSwipe");
	}
	
	private void checkSwipeDirection() {
		SendMessage("swipeEnd", currentSwipe);
		startTouch = false;
	}
	public void DetectSwipe() {
		
		if(Input.touches.Length > 0) {

			Touch touch = Input.GetTouch(0);
			
			if(touch.phase == TouchPhase.Began) {
				firstPressPos = new Vector2(touch.position.x, touch.position.y);
				hitBounds(firstPressPos);
			}
			
			// This also runs in the Began frame, so moveContent fires at press time with zero
			// offset.
			if(startTouch) {
				secondPressPos = new Vector2(touch.position.x,touch.position.y);
		    	currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		   		moveContent();
			}
			
			if (touch.phase == TouchPhase.Ended && startTouch) {
				secondPressPos = new Vector2(touch.position.x,touch.position.y);
		    	currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		   		checkSwipeDirection();
			}
		} else {
				
			if (Input.GetMouseButtonDown(0))
			{
				firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				hitBounds(firstPressPos);
			} else {
				
			}
			
			// On the mouse path, currentSwipe is computed only on release; moveContent reads the
			// press positions directly.
			if(startTouch) {
				secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);		
		    	moveContent();
			}
			
			if (Input.GetMouseButtonUp(0) && startTouch)
			{
				secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		   		checkSwipeDirection();
			}
		}
	}
}
