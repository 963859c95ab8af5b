/*
 * Runs the endless diagonal path. generateLevel builds twenty blocks. Each tick, driven by the
 * world's update, moves the block container along the path at speed acc, resolves the block
 * nearest the hero, and recycles blocks that leave the screen. Placement zigzags:
 * nextBlockPosition steps wayX by dx and wayY down by one and flips dx every few blocks, while
 * initBlock counts down nextTrap and nextCrystal to place gates and crystals. Passing a gate needs
 * the hero's shape to match its gatetype; a mismatch loses the round, except in the tutorial,
 * where motion stops until a tap produces the right shape.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ObstacleControl  {
	
	
	public List<WayBlock> blocks;
	
	private int wayX;
	public int wayY;

	private TutorialControl tutorial;

	private float speedX = -0.866f;
	private float speedY = -0.5f;
	private float acc 	 = ACC;


	public Transform container;

	public bool blockTap;

	private HeroBehaviour hero;
	
	private int dx = 1;

	private GameModel game;

	private const int MIN_INTERVAL = 4;
	private const float ACC = 8f;
	private const float ACC_DELTA = 0.2f;
	private const float MAX_ACC = 10f;

	private int nextTurn = 5;
	private int nextTrap = 7;
	private int nextCrystal = 2;
	public int currentTrap = 0;

	private int interval = 7;

	private string nextGateType;

	
	public ObstacleControl(){
		
		hero = HeroBehaviour.Instance;
		game = GameModel.GetInstance();
		tutorial = WorldBehaviour.Instance.tutorial.GetComponent<TutorialControl>();
		
		// Angle of one grid step (SPACE_X across, SPACE_Y up), so speedX and speedY form a unit
		// vector pointing back along the path; atan2(0.529, 0.905) gives cos ≈ 0.863 and sin ≈
		// 0.505.
		float ang = Mathf.Atan2(AbstractBlockBehaviour.SPACE_Y, AbstractBlockBehaviour.SPACE_X);

		speedX = - Mathf.Cos(ang);
		speedY = - Mathf.Sin(ang);
	}

	public void startGame(){

		hero.showShadow();
		game.Pause = false;
		if(isTutorial){
			tutorial.showTapMessage();
		}
	}

	public void generateLevel(){
		WayBlock.posZ = 0f;
		isTutorial = !PrefsManager.tutorialShowed();
		game.Pause = true;
		// Integer Range(0, 3) returns 0, 1 or 2, so the first crystal comes after 15 to 17 blocks.
		nextCrystal = UnityEngine.Random.Range(0, 3) + 15;
		blocks = new List<WayBlock>();
		// The tutorial starts at pyramid and cycles through cube and sphere in order, so each
		// shape is met in a fixed sequence.
		nextGateType = isTutorial ? "pyramid" : "sphere";
		for(int i = 0; i < 20; i++){
			addBlock();
			nextBlockPosition();
		}
	}

	/// <summary>
	/// Compares vertical distance only and returns null if blocks is empty.
	/// </summary>
	private WayBlock getNearestBlock(){
		float dif = 999f;
		WayBlock result = null;
		foreach(WayBlock block in blocks){
			float v = Mathf.Abs(hero.transform.position.y - block.transform.position.y);
			if(v < dif){
				dif = v;
				result = block;
			}
		}
		return result;
	}
		
	/// <summary>
	/// Called every tick against whichever block is vertically nearest; it greys that block out and
	/// returns it so tick can check it for a turn.
	/// </summary>
	private WayBlock handleBlock(){
		WayBlock block = getNearestBlock();

		if(block.isCrystal){
			game.debitCrystals(block.crystalCount);
			game.crystalsInRound += block.crystalCount;

			block.collect();
		}

		if (block.isGate) {
			if(!isTutorial){
				// hero.shape is 1-based, so shape 1 maps to TYPES[0].
				if(ItemStatic.TYPES[hero.shape - 1] == block.gatetype){
					block.collectGate();
					game.addScore(1);

					// Each even score below 50 shrinks the gate interval by one down to
					// MIN_INTERVAL and raises acc by ACC_DELTA up to MAX_ACC; from the start,
					// score 2 gives interval 6 and acc 8.2, and acc reaches 10 at score 20.
					if(game.Score % 2 == 0 && game.Score < 50){
						interval = Mathf.Max(MIN_INTERVAL, interval -= 1);
						acc = Mathf.Clamp(acc + ACC_DELTA, 0, MAX_ACC);
					}
					
					// Scores 50 and 100 each add ACC_DELTA on top of the MAX_ACC cap.
					if(game.Score == 50){
						acc = acc + ACC_DELTA;
					}
					
					if(game.Score == 100){
						acc = acc + ACC_DELTA;
					}
				}else{
					Vector3 p = block.transform.localPosition;
					Vector3 p1 = container.localPosition;
					// The hero is pinned to the gate's spot in the container's parent space (block
					// local position plus container offset) before lose pauses the game.
					hero.fixPosition(p.x + p1.x, p.y + p1.y);
					WorldBehaviour.Instance.lose();
				}
			}else{ // tutorial mode
				if(ItemStatic.TYPES[hero.shape - 1] != block.gatetype){
					// acc of zero freezes the container; control restores ACC once a tap gives the
					// matching shape.
					acc = 0f;
					tutorialBlock = block;
				}else{
					block.collectGate();
					tutorial.showDone();
				}
			}
		} 

		block.greyOut();
		return block;
	}

	public void control(){
		if(!game.Pause){
			if(Input.GetMouseButtonDown(0)){
				hero.changeState();
				if(isTutorial && acc == 0f){
					if( ItemStatic.TYPES[hero.shape - 1] == getNearestBlock().gatetype ){
						acc = ACC;
						tutorial.showDone();
						if(tutorialBlock != null){
							tutorialBlock.collectGate();
						}
					}
				}
			}
		}
	}

	private WayBlock tutorialBlock;

	private bool isTutorial;

	public virtual void tick(){
		if(game.Pause) return;
		control();
		
		WayBlock wayBlock = handleBlock();

		// A block that drops below world y -3.5 is removed, tweened down one unit, then
		// reinitialised at the next path position and appended, so blocks stays ordered oldest
		// first.
		if(blocks[0].transform.position.y < -3.5f){
			moveBlock();
		}

		Vector3 pos = container.localPosition;
		// Movement per frame is direction times acc times deltaTime, which keeps speed independent
		// of frame rate.
		SpriteUtil.setXY(container, pos.x + speedX * acc * Time.deltaTime, pos.y + speedY * acc * Time.deltaTime);

		if(wayBlock.isTurn){
			float dif = wayBlock.transform.position.y - hero.transform.position.y;
			// Once the hero is below the turn block, the horizontal direction flips, the flag is
			// cleared so it flips only once, and the container shifts by the hero's offset from
			// the block so the hero lands on the corner.
			if(dif < 0){
				speedX = speedX * -1;
				wayBlock.isTurn = false;
				hero.turn(speedX);

				float w = (hero.transform.position.x - wayBlock.transform.position.x);
				float h = (hero.transform.position.y - wayBlock.transform.position.y);
				SpriteUtil.setXY(container, container.localPosition.x + w, container.localPosition.y + h);
			}
		}
	}


	private void moveBlockComplete(object _obj){
		WayBlock block = (WayBlock)_obj;
		// Deactivating first means the SetActive(true) in initBlock runs the block's enable
		// handling again.
		block.gameObject.SetActive(false);
		initBlock(block.transform, block);
		nextBlockPosition();
	}
	
	private void moveBlock(){
		WayBlock block  = blocks[0];

		blocks.RemoveAt(0);

		LeanTween.moveLocalY(block.gameObject, block.transform.localPosition.y - 1f, AbstractBlockBehaviour.TIME)
		.setOnComplete(moveBlockComplete).setOnCompleteParam(block);
	}


	private void initBlock(Transform b, WayBlock behav){
		behav.posX = wayX;
		behav.posY = wayY;
		behav.isGate = false;
		behav.isCrystal = false;
		behav.isRecord = false;
		behav.isTurn = false;

		// While nextTurn is 1 the block is a corner, and no gate or countdown crystal is placed on
		// it.
		if(nextTurn > 1){
			if(--nextTrap == 0){
				currentTrap++;
				behav.isRecord = currentTrap == game.bestScore;
				behav.gatetype = nextGateType;
				if(isTutorial){
					if(nextGateType == "pyramid"){
						nextGateType = "cube";
					}else if(nextGateType == "cube"){
						nextGateType = "sphere";
					}else{
						nextGateType = "pyramid";
					}
				}else{
					nextGateType = ItemStatic.TYPES[UnityEngine.Random.Range(0, ItemStatic.TYPES.Length)];
				}
				behav.isGate = true;
				int border = 0;
				// For these three shape transitions two extra blocks of spacing are added before
				// the next gate.
				if(
					(behav.gatetype == "sphere" && nextGateType == "cube" )
					||
					((behav.gatetype == "pyramid" && nextGateType == "sphere" )
					||
					(behav.gatetype == "cube" && nextGateType == "pyramid" ))
				){
					border = 2;
				}
				// Distance to the next gate is interval plus 0 or 1 plus border; interval 7 with
				// border 2 gives 9 or 10.
				nextTrap = UnityEngine.Random.Range(0, 2)  + interval + border;

			}else{
				if(!isTutorial){
					if(--nextCrystal == 0){
						nextCrystal = UnityEngine.Random.Range(20, 80);
						behav.isCrystal = true;
						behav.crystalCount = 1;
					}
				}
			}
		}

		if(game.skin == (int)CHARACTER.SuperTrio){
			// Only the block at wayY -2 gets ten crystals, which is the third block of the level
			// while wayY starts from its default of 0.
			if(wayY == -2){
				behav.isCrystal = true;
				behav.crystalCount = 10;
			}
		}
		
		behav.isCorner = nextTurn == 1;
		behav.scale = dx;

		b.name = "way_" + wayX + "_" + wayY;
		b.parent = container;
		b.gameObject.SetActive(true);


		blocks.Add(behav);
	}

	private void addBlock(){
		Transform t = PrefabsManager.Instance.getBlock("way");
		WayBlock behav = t.GetComponent<WayBlock>();
		initBlock(t, behav);
	}

	private void nextBlockPosition(){

		if(--nextTurn == 0){
			dx *= -1;
			// Range(1, 5) gives 1 to 4, so turns come every 5 to 8 blocks, and the flag goes on
			// the last block added, where the direction changes.
			nextTurn = UnityEngine.Random.Range(1, 5) + 4;
			blocks[blocks.Count - 1].isTurn = true;
		}

		wayX += dx;
		wayY --;
	}

	public void heroOff(){
		hero.goOut();
	}
}
