/*
 * Character carousel. onStart places one CharacterView per ItemStatic entry under "content", dx
 * apart, and paging moves content by dx. updateButtons shows the right label or button for the
 * character on the current page. buy spends crystals or starts a billing purchase, whose result
 * arrives through the PURCHASE_COMPLETE event.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class ShopView : AbstractView {

	/// <summary>
	/// Page width in local units, also given to SwipeBehaviour.
	/// </summary>
	private const float dx = 5f;
	public Transform character;
	public Transform btnSelect;
	public Transform lblSelect;
	public Transform btnBuy;
	public Transform btnRight;
	public Transform btnLeft;
	public Transform btnFollow;
	public Transform lblCost;
	public Transform lblDescription;
	public Transform lblDescription2;

	/// <summary>
	/// Negated page index, from -(charCount-1) to 0. Content x is __pos*dx, so page 2 has __pos -2
	/// and x -10.
	/// </summary>
	private int __pos = 0;
	private Transform content;

	public int Pos {
		get { return Mathf.Abs (__pos); }
	}

	protected override void onStart() {
		base.onStart ();
		float chscale = 0.75f;
		content = transform.FindChild ("content");
		// Position i holds character id getID(i), so carousel order can differ from id order, and
		// children are named by position.
		for(int i=0; i<ItemStatic.charCount (); i++) {
			Transform ch = Instantiate (character);
			ch.parent = content;
			SpriteUtil.setScaleXY (ch, chscale, chscale);
			ch.GetComponent<CharacterView>().init(ItemStatic.getID(i));
			ch.name = "char"+i;
			Vector3 v = new Vector3(dx*i, 0, -1);
			ch.localPosition = v;
		}
		initContent ();
		GetComponent <SwipeBehaviour>().pageWidth = dx;
		LeanTween.addListener(GameEvents.PURCHASE_COMPLETE, onPurchaseComplete);
	}

	protected override void onDestroy () {
		base.onDestroy ();
		LeanTween.removeListener(GameEvents.PURCHASE_COMPLETE, onPurchaseComplete);
	}

	protected override void onEnable() {
		base.onEnable ();
		// content is null until onStart has run, and onStart calls initContent itself.
		if(content != null) {
			initContent ();
		}
	}

	private void initContent() {
		// getPos maps an id to its carousel position, the reverse of getID.
		__pos = ItemStatic.getPos (gameModel.skin) * (-1);
		SpriteUtil.setX (content, __pos * dx);
		updateButtons ();
	}

	/// <summary>
	/// Hides every control first, then shows exactly one state. The current skin shows the selected
	/// label and lets the background animate. An unowned character shows something that depends on
	/// its id: a follow button (id 5), a real-money buy button (SuperTrio), a score requirement
	/// (Client, VideoGame), or a crystal cost. An owned character shows the select button. The
	/// arrows hide at either end.
	/// </summary>
	private void updateButtons() {
		AnimatedBg bg = transform.FindChild ("bg").FindChild("tiles").GetComponent<AnimatedBg>();
		lblDescription2.GetComponent <LocalizedReplacedLabel>().setKey("score_achive");
		lblDescription2.gameObject.SetActive (false);
		lblSelect.gameObject.SetActive (false);
		lblCost.gameObject.SetActive (false);
		btnFollow.gameObject.SetActive (false);
		btnBuy.gameObject.SetActive (false);
		btnSelect.gameObject.SetActive (false);
		btnFollow.gameObject.SetActive (false);
		int n = ItemStatic.getID (Pos);
		lblDescription.gameObject.SetActive (n == (int)CHARACTER.SuperTrio);
		if (n == gameModel.skin) {
			lblSelect.gameObject.SetActive (true);
			bg.pause = false;
		}
		else if (gameModel.boughtchars [n] == 0) {
			if(n == 5) {
				btnFollow.gameObject.SetActive (true);
			}
			else if(n == (int)CHARACTER.SuperTrio)
			{
				btnBuy.gameObject.SetActive(true);
				updateButtonText("btnBuyReal", gameModel.billing.getCharacterPrice());
                Debug.Log("char pr" + gameModel.billing.getCharacterPrice());
            }
			else if(n == (int)CHARACTER.Client) {
				lblDescription2.gameObject.SetActive (true);
				lblDescription2.GetComponent <LocalizedReplacedLabel>().replace("xxx", ItemStatic.SCORE_FOR_CHAR1+"");
			}else if(n == (int)CHARACTER.VideoGame) {
				lblDescription2.gameObject.SetActive (true);
				lblDescription2.GetComponent <LocalizedReplacedLabel>().replace("xxx", ItemStatic.SCORE_FOR_CHAR2+"");
			}
			else {
				lblCost.gameObject.SetActive (true);
				updateTextForTransform (lblCost, "lblCost", ItemStatic.getCost (Pos) + "");
			}
			bg.pause = true;
		}
		else {
			btnSelect.gameObject.SetActive (true);
			bg.pause = true;
		}
		transform.FindChild ("lblName").GetComponent <LocalizedLabel>().setKey("char"+(n+1));
		btnLeft.gameObject.SetActive (Pos != 0);
		btnRight.gameObject.SetActive (Pos != ItemStatic.charCount () - 1);
	}

	
	
	private void moveLeft() {
		move (1);
	}
	
	private void moveRight() {
		move (-1);
	}
	
	private void move(int d) {
		__pos += d;
		// With 6 characters, __pos is clamped to [-5, 0], so moving past the last page stays at
		// -5.
		__pos = Mathf.Clamp (__pos, - ItemStatic.charCount () + 1, 0 );
		LeanTween.moveLocalX (content.gameObject, __pos * dx, 0.2f);
		updateButtons ();
	}
	
	/// <summary>
	/// A drag over 100 units flips one page; leftward (negative x) goes to the next character. A
	/// smaller drag calls move(0), which tweens back to the current page.
	/// </summary>
	private void swipeEnd(Vector2 direction) {
		if(direction.x < -100) {
			move(-1);
		}
		else if(direction.x > 100) {
			move(1);
		}
		else {
			move(0);
		}
	}
	
	private void moveSwipe() {
	}

	/// <summary>
	/// An unowned id 8 goes to billing and returns without saving, since the result comes through
	/// onPurchaseComplete. Other unowned characters are bought only if creditCrystals returns true;
	/// otherwise the no-crystals popup opens. An owned character is simply selected.
	/// </summary>
	private void buy() {
		int skin = ItemStatic.getID (Pos);
		if (gameModel.boughtchars [skin] == 0) {
			if(skin == 8)
			{
				gameModel.billing.buyCharacter();
				return;
			}
			else if (gameModel.creditCrystals(ItemStatic.getCost (Pos))) {
				gameModel.skin = skin;
				gameModel.boughtchars [skin] = 1;
				AnalyticManager.Instance.logEvent("shop", "buy_character", "skin" + skin);
				SoundManager.PlaySound (SoundManager.GameAudio.buy);
				float d = 0f;
				// Character 5 also opens a web page and delays its reveal by 3 s.
				if(skin == 5) {
					Application.OpenURL("https://www.facebook.com/samplestudio");
					d = 3f;
				}
				content.FindChild ("char"+Pos).GetComponent <CharacterView>().visible(d);
			} else {
				GameObject.FindObjectOfType<GUIManager>().no_crystals_popup.GetComponent <NoCrystalsView>().show();
			}
		} else {
			AnalyticManager.Instance.logEvent("shop", "select_character", "skin" + skin);
			gameModel.skin = skin;
		}
		PrefsManager.saveGame ();
		updateButtons ();
	}

	/// <summary>
	/// Only a purchased or restored "trio_supercharacter" transaction unlocks SuperTrio; any other
	/// transaction is only logged.
	/// </summary>
	private void onPurchaseComplete(LTEvent _event) {
		BillingTransaction transaction = _event.data as BillingTransaction;
		Debug.Log (transaction.TransactionState + " " + transaction.ProductIdentifier);
		if (transaction.TransactionState == eBillingTransactionState.PURCHASED ||
		            transaction.TransactionState == eBillingTransactionState.RESTORED) {
			if (transaction.ProductIdentifier == "trio_supercharacter") {
				int skin = (int)CHARACTER.SuperTrio;
				gameModel.skin = skin;
				gameModel.boughtchars [skin] = 1;
				AnalyticManager.Instance.logEvent ("shop", "buy_character", "skin" + skin);
				SoundManager.PlaySound (SoundManager.GameAudio.buy);
				// Children are named by carousel position, so the id is converted with getPos.
				content.FindChild ("char" + ItemStatic.getPos (skin)).GetComponent <CharacterView> ().visible (0f);

				PrefsManager.saveGame ();
				updateButtons ();
			}
		}
	}
}
