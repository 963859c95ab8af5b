/*
 * A path tile. init places it on a grid from posX and posY, tweens it into place, and sets up
 * gates, record markers, the crystal and the guide line from its public flags. collect and
 * collectGate consume the crystal and the gate. The line appears two updates after showLine, or
 * 0.1 s after greyOut. A shared static posZ gives each new tile a slightly larger z.
 */
using UnityEngine;

public class WayBlock : AbstractBlockBehaviour {
	
	/// <summary>
	/// Shared by all tiles: it grows 0.001 per init and resets to 0 once past 5.
	/// </summary>
	public static float posZ = 0;
	
	private static float COLOR_TIME;
	public bool isGate = false;
	
	public bool isRecord = false;
	public bool isCorner = false;
	public bool isTurn = false;
	public int scale = 0;
	
	public  bool isCrystal = false;
	public  Transform gateTop;
	public  Transform gateBottom;
	public  Transform best1;
	public  Transform best2;
	
	public Transform crystal;
	public Transform line;
	public Transform lblCrystals;
	public string gatetype;
	/// <summary>
	/// While d is 0, init places the tile at its target. Once d is -1, the tile starts one unit
	/// above and tweens down over TIME.
	/// </summary>
	private int d = 0;
	
	protected override void onStart() {
		type = ItemStatic.WAY;
		d = 0;
		base.onStart();
	}
	
	/// <summary>
	/// Counts down in onUpdate and shows the line on reaching zero. At -1 it runs to -2, -3 and so
	/// on, so the line stays hidden.
	/// </summary>
	private int lineTimer = -1;
	public int crystalCount;
	
	protected override void init () {
		
		base.init();
		setXYZ(posX * SPACE_X, -posY * SPACE_Y - d, posZ);
		
		d = -1;
		
		// After about 5000 inits posZ passes 5 and starts over.
		posZ += 0.001f;
		if(posZ > 5) {
			posZ = 0;
		}
		
		addBest();
		
		LeanTween.moveLocalY(gameObject, (-posY * SPACE_Y), TIME);
		
		line.gameObject.SetActive(false);
		lblCrystals.gameObject.SetActive(false);
		
		
		gateTop.gameObject.SetActive(isGate);
		gateBottom.gameObject.SetActive(isGate);
		
		SpriteUtil.setScaleX(gateTop, scale);
		SpriteUtil.setScaleX(gateBottom, scale);
		
		// The line is mirrored opposite to the gates.
		SpriteUtil.setScaleX(line, -scale);
		SpriteUtil.updateImage(line, (isCorner) ? "waycorner" : "wayline");
		
		if(isCrystal) {
			// The crystal sprite cycles 1 to 6 by count: 7 gives "crystal0001" and 12 gives
			// "crystal0006".
			int n = crystalCount % 6;
			if(n == 0) {
				n = 6;
			}
			SpriteUtil.updateImage(crystal, "crystal000" + n);

		}
		crystal.gameObject.SetActive(isCrystal);
		// Restores the crystal's height, which collect raises by 1.
		SpriteUtil.setY(crystal, 0.26f);
		crystal.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		
		if(isGate) {
			gateTop.GetComponent<tk2dSprite>().SetSprite(gatetype + "_top0001");
			gateBottom.GetComponent<tk2dSprite>().SetSprite(gatetype + "_bottom0001");
			// Gate offsets depend on facing (scale -1 or otherwise) and gatetype; any other type
			// takes the last branch.
			if(scale == -1) {
				if(gatetype == ItemStatic.CUBE) {
					SpriteUtil.setXY(gateTop, 0.185f, 0.33f);
					SpriteUtil.setXY(gateBottom, 0.18f, 0.34f);
				} else if(gatetype == ItemStatic.SPHERE) {
					SpriteUtil.setXY(gateTop, 0.215f, 0.34f);
					SpriteUtil.setXY(gateBottom, 0.22f, 0.34f);
				} else {
					SpriteUtil.setXY(gateTop, 0.215f, 0.33f);
					SpriteUtil.setXY(gateBottom, 0.215f, 0.337f);
				}
			} else {
				if(gatetype == ItemStatic.CUBE) {
					SpriteUtil.setXY(gateTop, -0.21f, 0.33f);
					SpriteUtil.setXY(gateBottom, -0.208f, 0.34f);
				} else if(gatetype == ItemStatic.SPHERE) {
					SpriteUtil.setXY(gateTop, -0.259f, 0.313f);
					SpriteUtil.setXY(gateBottom, -0.265f, 0.313f);
				} else {
					SpriteUtil.setXY(gateTop, -0.259f, 0.313f);
					SpriteUtil.setXY(gateBottom, -0.259f, 0.32f);
				}
			}
		}
	}
	
	protected void addBest() {
		// Record marker by facing: best1 when scale is negative, best2 when positive, none when 0
		// or when not a record.
		best1.gameObject.SetActive(isRecord && scale < 0);
		best2.gameObject.SetActive(isRecord && scale > 0);
	}
	
	public void collect() {
		// Range(0,10) yields 0 to 9, so collect1 plays for 6 to 9 (40%) and collect2 otherwise.
		SoundManager.PlaySound(UnityEngine.Random.Range(0,10) > 5 ? SoundManager.GameAudio.collect1 : SoundManager.GameAudio.collect2);
		isCrystal = false;
		// The crystal rises 1 unit over 0.5 s, then the callback hides it because isCrystal is
		// already false.
		LeanTween.moveY(crystal.gameObject, crystal.position.y + 1f, 0.5f).setOnComplete(()=>{
		crystal.gameObject.SetActive(isCrystal);
		});
		lblCrystals.GetComponent<tk2dTextMesh>().text = "+" + crystalCount;
		lblCrystals.gameObject.SetActive(true);
	}
	
	public void collectGate() {
		isGate = false;
		gateTop.GetComponent<tk2dSprite>().SetSprite(gatetype + "_top0002");
		gateBottom.GetComponent<tk2dSprite>().SetSprite(gatetype + "_bottom0002");
		// Sets the hero's z to gateTop's z plus 1.0001.
		HeroBehaviour.Instance.changeZ(gateTop.position.z + 1.0001f);
		SoundManager.PlaySound(SoundManager.GameAudio.gate);
	}
	
	public void greyOut() {
		if(!line.gameObject.activeSelf) {
		   LeanTween.delayedCall(0.1f, ()=>{
				// The tile may be destroyed during the 0.1 s delay; the Unity null check skips
				// activation then.
				if(line != null)
					line.gameObject.SetActive(true);
			});
		}
	}
	
	protected override void onUpdate() {
		base.onUpdate();
		if(--lineTimer == 0) {
			line.gameObject.SetActive(true);
		}
	}
	
	public void showLine(float acc) {
		// Two updates after this call, onUpdate activates the line.
		lineTimer = 2;
	}
}
