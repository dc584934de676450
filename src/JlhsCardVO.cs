/*
 * Wraps one card sprite and its data, and turns mouse input on that sprite into drag-selection and
 * raising or lowering of cards in the player's hand. The mouse handlers share static state in
 * JlhsCardConstant (IsMouseDown, CardListBySelected, NextBehavior, CardDirection), so all cards
 * take part in one drag. Mouse down only records what should happen and mouse up carries it out
 * through the owning JlhsCardListVO. A card is built hidden and gets no mouse handlers until
 * AddMouseEvent is called. Raise hints also need RecordGameJudgeData to have been called first.
 */
using UnityEngine;
using System;

public class JlhsCardVO : IComparable<JlhsCardVO>, IDisposable, ITelnenexCard {
	/// <summary>
	/// Owning list; the mouse handlers call back into it for group raise/lower, hints and range
	/// colouring.
	/// </summary>
	private JlhsCardListVO cardListVO;
	public JlhsCardData cardData;
	public TelnenexCardData CardData { get { return cardData; } }
	public GameObject cardVO  = null;
	public GameObject hightLight  = null; //高亮
	private MouseEvent mouseEvent = null;
	private bool isSelected = false;						// 是否被鼠标选中的
	private Color defaultColor;
	private float UpPosition; 								// 抬起时的位置：牌行高度加牌高的七分之一
	private float DonwPositon; 								// 恢复时的位置：牌行（UI_MyCard/Card0）的高度
	private bool haveMoveUp = false;						// 是否已经抬起了
	private bool isBindAsJiuPaid = false;					// 是否绑定了九牌高亮
	private bool isDisposed = false;

	private JlhsGameJudge gameJudge;						// 记录游戏逻辑的数据对象

	/// <summary>
	/// Adds a MouseEvent component, but no handlers are attached until AddMouseEvent. The sprite
	/// colour captured here is what every later colour reset restores. The card starts hidden.
	/// </summary>
	public JlhsCardVO(JlhsCardData cardData, GameObject card, JlhsCardListVO cardListVO) {
		this.cardListVO = cardListVO;
		this.cardData = cardData;
		this.cardVO = card;
		this.hightLight = null;
		this.isSelected = false;
		this.haveMoveUp = false;
		this.isDisposed = false;
		this.mouseEvent = cardVO.AddComponent<MouseEvent>();
		this.defaultColor = cardVO.GetComponent<UISprite>().color;
		// Every card measures against the same row object, so all raised cards share one height.
		// With the row at y 0 and a row sprite height of 140, UpPosition is 0 + 140/7 = 20. If no
		// object matches this path, Find returns null and reading transform throws.
		Transform row = GameObject.Find("UI_MyCard/Card0").transform;
		this.DonwPositon = row.localPosition.y;
		this.UpPosition = DonwPositon + row.GetComponent<UISprite>().height / 7;
		Initialization();
	}
	
	private void Initialization() {
		HideCard();
	}
	
	public bool IsDisposed {
		get { return isDisposed;}
	}
	public void Dispose() {
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// The flag makes repeated calls harmless. On the finalizer path (false) nothing is destroyed,
	/// but the object is still marked disposed. The card GameObject and its highlight child are
	/// destroyed only on an explicit Dispose.
	/// </summary>
	protected void Dispose(bool Diposing) {
		if (!isDisposed) {
			if (Diposing) {
				cardData.Dispose();
				if (cardVO != null) {
					UnityEngine.Object.DestroyObject(cardVO); 	
				}
				if (hightLight != null) {
					UnityEngine.Object.DestroyObject(hightLight);
				}
				mouseEvent = null;
				cardListVO = null;
			}
		}
		isDisposed = true;
	}
	~JlhsCardVO() {
		Dispose(false);
	}

	/// <summary>
	/// Orders by Point only. Two cards with equal Point compare as 0 whatever their Id, so this
	/// comparison leaves their relative order open.
	/// </summary>
	public int Compare(JlhsCardVO first, JlhsCardVO second) {
		int returnCode = 0;
		if (first.cardData.Point < second.cardData.Point) {
			returnCode = -1;
		}else if (first.cardData.Point == second.cardData.Point) {
			returnCode = 0;
		}else {
			returnCode = 1;
		}
		return returnCode;
	}

	public int CompareTo(JlhsCardVO other) {
		int returnCode = 0;
		if (this.cardData.Point < other.cardData.Point) {
			returnCode = -1;
		}else if (this.cardData.Point == other.cardData.Point) {
			returnCode = 0;
		}else {
			returnCode = 1;
		}
		return returnCode;
	}
	
	/// <summary>
	/// The two wrappers exchange data and GameObjects, but each wrapper's name stays with the
	/// wrapper. Take this card named with slot 2 and the other with slot 5. Afterwards this wrapper
	/// holds the other's object renamed to slot 2, and the other holds this object renamed to slot
	/// 5. This wrapper gets a fresh JlhsCardData built from the other's Id, while the other
	/// receives the existing instance. mouseEvent, defaultColor and haveMoveUp are not exchanged.
	/// </summary>
	public void Swap(JlhsCardVO other) {
		//更新value了
		JlhsCardData tempCardValue = new JlhsCardData(other.cardData.Id);
		GameObject tempCardVO = other.cardVO;
		other.cardData = cardData;
		other.cardVO = cardVO;
		string tempName = this.Name;
		other.cardVO.name = tempCardVO.name;
		tempCardVO.name = tempName;
		cardData = tempCardValue;
		cardVO = tempCardVO;
	}
	
	/// <summary>
	/// Each call adds another subscription, so calling it twice makes every handler run twice per
	/// event. Each RemoveMouseEvent call takes away one of them.
	/// </summary>
	public void AddMouseEvent() {
		mouseEvent.MouseDown += new MouseEvent.EventHandler(this.OnMouseDownHandler);
		mouseEvent.MouseUp += new MouseEvent.EventHandler(this.OnMouseUpHandler);
		mouseEvent.MouseEnter += new MouseEvent.EventHandler(this.OnMouseEnterHandler);
		mouseEvent.MouseExit += new MouseEvent.EventHandler(this.OnMouseExitHandler);
	}
	
	public void RemoveMouseEvent() {
		mouseEvent.MouseDown -= new MouseEvent.EventHandler(this.OnMouseDownHandler);
		mouseEvent.MouseUp -= new MouseEvent.EventHandler(this.OnMouseUpHandler);
		mouseEvent.MouseEnter -= new MouseEvent.EventHandler(this.OnMouseEnterHandler);
		mouseEvent.MouseExit -= new MouseEvent.EventHandler(this.OnMouseExitHandler);
	}
	
	// 纪录游戏逻辑数据对象
	public void RecordGameJudgeData(JlhsGameJudge gameJudge) {
		this.gameJudge = gameJudge;
	}

	/// <summary>
	/// The pressed card becomes the first entry of the shared selection, which OnMouseEnterHandler
	/// uses as the drag start. The next behaviour is chosen from this card's own raised state. The
	/// hint logic below runs only when a judge is recorded, the press is a raise, and the judge's
	/// current station equals the local player's desk direction.
	/// </summary>
	private void OnMouseDownHandler(GameObject sender) {
		JlhsCardConstant.IsMouseDown = true;
		if (!JlhsCardConstant.CardListBySelected.Contains(this.Name)) {
			JlhsCardConstant.CardListBySelected.Add(this.Name);
		}
		isSelected = true;
		if (!haveMoveUp) {
            JlhsCardConstant.NextBehavior = EnumTelnenexCardBehavior.MoveUp;
        }else {
            JlhsCardConstant.NextBehavior = EnumTelnenexCardBehavior.MoveDown;
        }

		if (gameJudge == null) {
			return;
		}
		
		if (JlhsCardConstant.NextBehavior == EnumTelnenexCardBehavior.MoveDown) {
            return; // 如果是点击松开，则不处理
        }
		
		if (gameJudge.CurrectPlayingStation != (int)(GlobalClass.CurrentPlayer.DeskDirection)) {
			return; // 如果不是自己的牌，则不能进行抬起操作
		}

		string selectedCards = string.Empty;
		// The returned count and the ids written into selectedCards both cover the cards already
		// raised.
		int particularlyHigCardCount = cardListVO.GetCounterMoveUpCards(ref selectedCards);// 找出有几张已经抬起的牌
		int thisMaxCardIdInCounterCards = JlhsCardConstant.CardListBySelected.Count; // 鼠标选中的牌的数量
		// The count checked below is raised cards plus selected names. For example, one raised
		// card plus this press (selection count 1) gives 2, which is enough for Dragon but not for
		// DoubleDragon. Dragon types add the list's ids to the raised ones. Pair, Cannon, Boom and
		// DoubleRedTen replace them. Single types give no hint.
		switch (gameJudge.LastCardType) {
			case EnumJlhsCardType.SingleCard: // 单张
			case EnumJlhsCardType.SingleRenTen: // 壬十
				break;
			case EnumJlhsCardType.Dragon: // 龙牌
				// 需要至少2张牌
				if (particularlyHigCardCount + thisMaxCardIdInCounterCards >= 2) { 
					selectedCards += cardListVO.GetCardIds();
					cardListVO.MoveUpMiniCardVO(gameJudge.LastCardType, gameJudge.LastMaxPoint, gameJudge.LastOutCardCount, true, true, selectedCards);
				}
				break;
			case EnumJlhsCardType.DoubleDragon: // 双龙
				// 需要至少3张牌
				if (particularlyHigCardCount + thisMaxCardIdInCounterCards >= 3) {
					selectedCards += cardListVO.GetCardIds();
					cardListVO.MoveUpMiniCardVO(gameJudge.LastCardType, gameJudge.LastMaxPoint, gameJudge.LastOutCardCount, true, true, selectedCards);	
				}
				break;
			case EnumJlhsCardType.Pair: // 对牌
			case EnumJlhsCardType.Cannon: // 炮牌
			case EnumJlhsCardType.Boom: // 炸弹
			case EnumJlhsCardType.DoubleRedTen: // 双红10
				selectedCards = cardListVO.GetCardIds();
				cardListVO.MoveUpMiniCardVO(gameJudge.LastCardType, gameJudge.LastMaxPoint, gameJudge.LastOutCardCount, true, true, selectedCards);
				break;
			default:break;
		}
	}
	
	/// <summary>
	/// The highlight colour is set whether or not the button is down; holding the button also adds
	/// the card to the selection. The number after the first seven characters of each name fixes
	/// the range. A drag started at 3 that enters 5 gives 3 &gt;= 5 false, so RightToLeft.
	/// int.Parse throws on names that are shorter or not numeric there.
	/// </summary>
	private void OnMouseEnterHandler(GameObject sender) {
		if (JlhsCardConstant.IsMouseDown) {
			isSelected = true;
			if (!JlhsCardConstant.CardListBySelected.Contains(this.Name)) {
				JlhsCardConstant.CardListBySelected.Add(this.Name);
			}
			sender.GetComponent<UISprite>().color = ConstString.CardMouseEnterColor;
		}
		sender.GetComponent<UISprite>().color = ConstString.CardMouseEnterColor;

		if (JlhsCardConstant.CardListBySelected.Count > 0) {
			string fConstString =  JlhsCardConstant.CardListBySelected[0];
			int startId = int.Parse(fConstString.Substring(7).Trim());
			int currectEndIds = int.Parse(cardVO.name.Substring(7).Trim());
			if (startId >= currectEndIds) {
				JlhsCardConstant.CardDirection = HsCardMouseDirectionEnum.LefToRight;
			}else {
				JlhsCardConstant.CardDirection = HsCardMouseDirectionEnum.RightToLeft;
			}
			cardListVO.GetCardsAsSelected(defaultColor, startId, currectEndIds);
		}
	}
	
	/// <summary>
	/// While dragging, a card the pointer leaves keeps its highlight, so the whole dragged range
	/// stays marked.
	/// </summary>
	private void OnMouseExitHandler(GameObject sender) {
		if (!JlhsCardConstant.IsMouseDown) {
			sender.GetComponent<UISprite>().color = defaultColor;
		}
	}
	
	/// <summary>
	/// Only the drag flag is cleared here; CardListBySelected is left for the list to handle.
	/// </summary>
	private void OnMouseUpHandler(GameObject sender) {
		JlhsCardConstant.IsMouseDown = false;
		switch(JlhsCardConstant.NextBehavior) {
		case EnumTelnenexCardBehavior.MoveUp:
			cardListVO.MoveUpCards();
			break;
		case EnumTelnenexCardBehavior.MoveDown:
			cardListVO.MoveDownCards();
			break;
		default:break;
		}
	}
	
	/// <summary>
	/// Idempotent: a card that is already up only has its colour reset. A raised card sits a
	/// seventh of its height above the row, a lowered one on the row.
	/// </summary>
	public void MoveUpCardVO() {
		// Clicking ends the card's selected state whether or not it moves.
		isSelected = false;
		if (haveMoveUp) { // 已经抬起来
			cardVO.GetComponent<UISprite>().color = defaultColor;
			return;
		}
		cardVO.transform.localPosition = new Vector3(cardVO.transform.localPosition.x, UpPosition, cardVO.transform.localPosition.z);
		cardVO.GetComponent<UISprite>().color = defaultColor;
		this.haveMoveUp = true;
	}
	
	public void MoveDownCardVO() {
		// A card that is not raised only has its colour reset.
		isSelected = false;
		if (!haveMoveUp) { // 还没有抬起来
			cardVO.GetComponent<UISprite>().color = defaultColor;
			return;
		}
		// A card below the row is left as it is: haveMoveUp stays true and the colour is not
		// reset.
		if (cardVO.transform.localPosition.y < DonwPositon) {
			return;
		}
		cardVO.transform.localPosition = new Vector3(cardVO.transform.localPosition.x, DonwPositon, cardVO.transform.localPosition.z);
		cardVO.GetComponent<UISprite>().color = defaultColor;
		this.haveMoveUp = false;
	}
	
	public string Name {
		get {
			return cardVO.name;
		}
	}
	
	// 隐藏牌
	public void HideCard() {
		cardVO.active = false;
	}
	
	// 显示出来
	public void Display() {
		cardVO.active = true;
	}
	
	/// <summary>
	/// The setter changes only the flag and never moves the sprite. MoveUpCardVO and MoveDownCardVO
	/// trust the flag, so setting it by hand can leave a card stuck at the wrong height.
	/// </summary>
	public bool HaveMoveUp {
		get { return haveMoveUp;}
		set {this.haveMoveUp = value;}
	}
	
	/// <summary>
	/// Setting true adds the highlight child only once, because a child already named "HightLight"
	/// stops it. The child sits 0.00005 lower in world z than the card. Setting false does not
	/// remove it; only Dispose destroys it.
	/// </summary>
	public bool IsBindAsJiuPaid {
		get { return this.isBindAsJiuPaid;}
		set {
			this.isBindAsJiuPaid = value;
			if (this.isBindAsJiuPaid) {
				foreach (Transform tranCard in cardVO.transform) {
					if (tranCard.gameObject.name == "HightLight") {
						return;
					}
				}
				this.hightLight = (GameObject)(UnityEngine.Object.Instantiate(TelnenexResourceInAssetsBundle.Prefabs["Highlight4"] as GameObject));
				this.hightLight.name = "HightLight";
				Vector3 pos = cardVO.transform.position;
				pos.z -= 0.00005f;
				this.hightLight.transform.position = pos;
				this.hightLight.transform.parent = cardVO.transform;
			}
		}
	}
	
	public bool IsSelected {
		get { return this.isSelected;}
		set { this.isSelected = value;}
	}
}
