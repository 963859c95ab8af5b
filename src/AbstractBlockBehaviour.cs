/*
 * Base for placed blocks: layout and tween-timing constants, grid coordinates, an init hook run on
 * start and on every re-enable, and hiding by deactivation, which cancels the object's running
 * tweens.
 */
using UnityEngine;

public class AbstractBlockBehaviour : AbstractBehaviour
{
    public const int OFFSET_Y = 410;
	public const float SPACE_Y = 0.529f;
	public const float TIME = 0.25f;

	public const int OFFSET_X = 170;
	public const float SPACE_X = 0.905f;

    public string type;

	public int posX, posY;

	protected override void onStart(){
		base.onStart();
		init();
	}

	protected override void onEnable(){
		base.onEnable();
		// Calling init on every enable as well as on start lets an object reset itself each time
		// it is reactivated.
		init();
	}

	protected virtual void init(){}

	public virtual void hide(){
		gameObject.SetActive(false);
	}
	
	private void OnDisable(){
        LeanTween.cancel(gameObject);
	}

	public void moveDown(float delay){}

}
