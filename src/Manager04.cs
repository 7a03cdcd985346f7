/*
 * Runs the fourth stage's puzzle chain as a GameManager subclass. Public tap handlers add items
 * with ItemGet, use them up with ItemUse and switch scene objects held in four serialized groups.
 * Handlers that combine or place items check item.item_state for the item's name with a _u suffix,
 * and treat that as the player applying that item. Longer reveals hide both tool bars and raise
 * up_screen.allblocker, then a coroutine waits, shows objects and gives input back at its end. The
 * counters roomkey and inputcnt are raised to 1 by a handler, and BackBtnAction then finishes the
 * door and fridge unlocks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stage state lives in the private fields below and in inherited members such as ui, up_screen and
/// item. Nothing in this class clears a flag or lowers a counter, so each one only moves forward
/// during a play.
/// </summary>
public class Manager04 : GameManager {

	// ステージ上の変数設定
	[Header("St04変数")]
	[SerializeField] St04Obj st04;
	/// <summary>
	/// Pairs with st04 by field name. Pickups such as OnItemCard hide the object of the same name
	/// in both groups, so the item disappears from both places.
	/// </summary>
	[SerializeField] St04UpObj st04up;
	/// <summary>
	/// Holds only mintup, which OnItemMint switches off when the mint is taken.
	/// </summary>
	[SerializeField] St04ColObj st04col;
	/// <summary>
	/// TweenAlpha components. The register and door coroutines call PlayForward on these to run the
	/// receipt and key animations.
	/// </summary>
	[SerializeField] St04TweenObj st04tween;

	/// <summary>
	/// Door step counter. It is 0 at start, 1 after OnUpRoomDoor uses the key, and 2 once
	/// BackBtnAction has moved the player on, so the move happens a single time.
	/// </summary>
	int roomkey;		// 部屋
	/// <summary>
	/// Fridge step counter with the same pattern. InputAfter raises it to 1, and BackBtnAction acts
	/// only while it is exactly 1, then raises it to 2.
	/// </summary>
	int inputcnt;		// 冷蔵庫
	/// <summary>
	/// Set at the end of IReziDollSet. It switches OnUpReziCode from the doll step to the card
	/// step.
	/// </summary>
	bool isrezidoll;	// レジ
	/// <summary>
	/// While this is false, both fridge doors open the input view instead of calling the base
	/// fridge handlers.
	/// </summary>
	bool isinputok;		// 冷蔵庫処理
	/// <summary>
	/// Once this is true, OnScr06DoorSt04 moves straight on instead of showing the door view.
	/// </summary>
	bool isroomunlock;	// 移動解除処理

	protected override IEnumerator Start() {
		// base.Start runs to completion first, so every line below runs after it. screen.blocker
		// goes up here, and stfullblocker is lowered only after the one-second wait and the menu.
		yield return StartCoroutine(base.Start());
		//////////////////////////////////////////////////////////////////////////

		ui.tool.action.obj.SetActive(true);											// 共通Barのボタンをオン
		yield return new WaitForSeconds(0.01f);										// 待ち
		screen.blocker.SetActive(true);												// アクセスをオフに
		ui.stfullcourse.SetActive(true);
		AudioController.PlayMusic("BGM");
		yield return new WaitForSeconds(1.0f);										// 待ち
		//ステージ初期表示
		ui.stmenu[GameEngine.stage_num-1].SetActive(true);
		ui.stfullblocker.SetActive(false);
	}


	////////////////////////////////////////////////////////////////////////////////
	// スタート動作
	////////////////////////////////////////////////////////////////////////////////
	// 説明文消去時
	public override void StartMenuClose() {
		base.StartMenuClose();
		UpscreenShow("Up_Text", "upscreen", false);	// 共通テロップ
		TextShow("ステージ04セリフ", 0);				// セリフ
	}


	////////////////////////////////////////////////////////////////////////////////
	// ステージ中のアクション
	////////////////////////////////////////////////////////////////////////////////
	// ステージ内で常に更新したいものを表記
	protected override void StageUpdate() {
	}


	// Common/GameObjectめくり時のアクション記述
	protected override void Gimmic(Transform obj3d = null, Transform obj2d = null) {
		base.Gimmic(obj3d, obj2d);
		// Only the names of the touched transforms are read. Either transform may be null, and
		// then its name stays empty. The 2D name is written to the log.
		string st3dname = string.Empty;
		string st2dname = string.Empty;

		// 3dのチェック
		if(obj3d != null) st3dname = obj3d.name;  
		// 2dのチェック
		if(obj2d != null) {
			st2dname = obj2d.name;
			Debug.Log(st2dname);
		}
	}


	// 左右移動ボタンと拡大表示中に出る×ボタン押し前
	public override void BackBtnAction() {
		// The base handler runs before the stage checks. A pending door or fridge unlock then
		// finishes when the move or close button is pressed.
		base.BackBtnAction();

		// 部屋カギ処理
		if(roomkey == 1) {
			// Raising roomkey to 2 first stops this block from running on a later press. The
			// upscreen is closed and isroomunlock is set before OnScr06Move, so later door taps
			// move directly.
			roomkey++;
			UpscreenClose(false);
			isroomunlock = true;
			// 次の部屋へ
			OnScr06Move();
		}

		// 冷蔵庫処理
		if(inputcnt == 1) {
			// Same one-shot pattern for the fridge. inputcnt becomes 2, isinputok sends both door
			// handlers to the base fridge handlers, and the zoomed lock is hidden.
			inputcnt++;
			isinputok = true;
			st04up.reflock.SetActive(false);
		}
	}


	// 移動先が指定場所になった場合に起こすイベント
	public override void LocationEvent(int screen_num) {
		base.LocationEvent(screen_num);
	}


	////////////////////////////////////////////////////////////////////////////////
	// スクリーンショットを押した時のアクション
	////////////////////////////////////////////////////////////////////////////////
	// アイテム1
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemCard() {
		// Every pickup here follows the same order: add the item, hide its object, show the item
		// overlay, then play a pickup line chosen by index.
		ItemGet("Item_Card", true, true);					// カード取得
		st04.itemcard.SetActive(false);						// カード削除
		st04up.itemcard.SetActive(false);					// カード削除
		UpscreenShow("Item_Card", "upscreen", false);		// アイテム表示
		TextShow("アイテムゲット時St04", 2);				// セリフ
	}



	////////////////////////////////////////////////////////////////////////////////
	// アイテム2
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemCup() {
		ItemGet("Item_ice_01", true, true);					// アイテム取得
		st04.itemcup.SetActive(false);						// アイテム削除
		st04up.itemcup.SetActive(false);					// アイテム削除
		UpscreenShow("Item_ice_01", "upscreen", false);		// アイテム表示
		TextShow("アイテムゲット時St04", 14);				// セリフ
	}



	////////////////////////////////////////////////////////////////////////////////
	// シャーベットアップ
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpItemCup() {
		// シャーベットとスプーンを使用時
		if(item.item_state.Contains("Item_Cold_Sorbet_u")) {
			// With the cold sorbet applied to the cup, both are used up and merged into
			// Item_ice_02. OnUpItemSorbet does the same with the roles swapped, so either order
			// gives one result. With no matching item applied, the tap does nothing.
			ItemUse("Item_Cold_Sorbet");						// アイテム使用済み
			ItemUse("Item_ice_01");								// アイテム使用済み
			ItemGet("Item_ice_02", true, true);					// アイテム取得
			UpscreenClose(true);								// 拡大表示を閉じる
			UpscreenShow("Item_ice_02", "upscreen", false);		// アイテム表示
		}
	}



	////////////////////////////////////////////////////////////////////////////////
	// シャーベットのカップ
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpItemSorbet() {
		// シャーベットとスプーンを使用時
		if(item.item_state.Contains("Item_ice_01_u")) {
			// Mirror of OnUpItemCup. Here the cup is the applied item and the sorbet is the
			// target. Both are used up in the same order and the same Item_ice_02 is added.
			ItemUse("Item_Cold_Sorbet");						// アイテム使用済み
			ItemUse("Item_ice_01");								// アイテム使用済み
			ItemGet("Item_ice_02", true, true);					// アイテム取得
			UpscreenClose(true);								// 拡大表示を閉じる
			UpscreenShow("Item_ice_02", "upscreen", false);		// アイテム表示
		}
	}



	////////////////////////////////////////////////////////////////////////////////
	// シャーベット・ミントアップ
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpItemIce02() {
		// シャーベット・カップとミントを使用時
		if(item.item_state.Contains("Item_Mint_u")) {
			// Third step of the ice chain. Item_ice_02 plus the applied mint gives Item_ice_03,
			// which is the only ice state OnUpSt04Cook accepts for cooking.
			ItemUse("Item_ice_02");								// アイテム使用済み
			ItemUse("Item_Mint");								// アイテム使用済み
			ItemGet("Item_ice_03", true, true);					// アイテム取得
			UpscreenClose(true);								// 拡大表示を閉じる
			UpscreenShow("Item_ice_03", "upscreen", false);		// アイテム表示
			TextShow("ステージ04セリフ", 9);					// セリフ
		}
	}
	
	
	
	////////////////////////////////////////////////////////////////////////////////
	// ミント
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpMintObj() {
		// ミント
		UpscreenShow("Up_MintUp", "upscreen", true);   // アイテム表示
	}
	
	
	
	////////////////////////////////////////////////////////////////////////////////
	// アイテム4
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemMint() {
		ItemGet("Item_Mint", true, true);					// アイテム取得
		// Only mintup is hidden. The mint has no counterpart in st04 or st04up.
		st04col.mintup.SetActive(false);					// ミント削除
		UpscreenShow("Item_Mint", "upscreen", false);		// アイテム表示
		TextShow("アイテムゲット時St04", 10);				// セリフ
	}



	////////////////////////////////////////////////////////////////////////////////
	// アイテム5（抑止力139その3）
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemCardDoll() {
		// The register needs this item later: OnUpReziCode uses up Item_Carddoll_01 before it
		// accepts any card.
		ItemGet("Item_Carddoll_01", true, true);			// アイテム取得
		st04.itemcarddoll.SetActive(false);					// アイテム削除
		st04up.itemcarddoll.SetActive(false);				// アイテム削除
		UpscreenShow("Item_Carddoll_01", "upscreen", false);	// アイテム表示
		TextShow("アイテムゲット時St04", 0);				// セリフ
	}



	////////////////////////////////////////////////////////////////////////////////
	// カードドール後ロゴアップ
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpItemCardDollBack() {
		UpscreenShow("Up_CardDollBack", "upscreen", true);	// アイテム表示
	}



	////////////////////////////////////////////////////////////////////////////////
	// カードドール表
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpItemCardDollFace() {
		UpscreenShow("Up_CardDollFace", "upscreen", true);	// アイテム表示
	}



	////////////////////////////////////////////////////////////////////////////////
	// レジ
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpReziCode() {
		// The register is a two-step lock ordered by isrezidoll. First the card doll must be
		// applied, and only after IReziDollSet finishes does the second branch accept the card. A
		// wrong item in the first step plays a hint line; in the second step it does nothing.
		if(!isrezidoll) {
			if(item.item_state.Contains ("Item_Carddoll_01_u")) {		// カードドールを使った時
				// The doll appears in both groups and input stays blocked until IReziDollSet sets
				// isrezidoll. A second doll use can't start during the animation.
				ItemUse("Item_Carddoll_01");
				// 人形表示
				st04.rezidoll.SetActive(true);							// 部屋の人形
				st04up.rezidoll.SetActive(true);						// 拡大時の人形
				ui.tool.top.obj.SetActive(false);						// 共通BarをOFF
				ui.tool.action.obj.SetActive(false);					// 共通Barのボタンをオフ
				up_screen.allblocker.SetActive(true);					// アクセスをオフに
				StartCoroutine(IReziDollSet());
			}
			else {
				TextShow("ステージ04セリフ", 3);					    // セリフ
			}
		}
		else {															// ドール後Card使用
			if(item.item_state.Contains("Item_Card_u")) {				// カードアイテム使用時
				// Card step. The token shows at once, and IReziCardUse plays the rest with input
				// blocked until the receipt is added.
				ItemUse("Item_Card");
				// Token表示
				st04up.carduse.SetActive(true);							// トークン表示
				ui.tool.top.obj.SetActive(false);						// 共通BarをOFF
				ui.tool.action.obj.SetActive(false);					// 共通Barのボタンをオフ
				up_screen.allblocker.SetActive(true);					// アクセスをオフに
				StartCoroutine(IReziCardUse());
			}
		}
	}


	////////////////////////////////////////////////////////////////////////////////
	// ドール表示後レジ
	IEnumerator IReziDollSet() {
		// 人形表示
		yield return new WaitForSeconds(0.8f);											// ウェイト
		// About 1.8 s pass from the tap until input returns: 0.8 s before the lamp shows, then 1.0
		// s before isrezidoll is set and the bars come back.
		st04up.dolllamp.SetActive(true);												// 人形の光表示
		yield return new WaitForSeconds(1.0f);											// ウェイト
		isrezidoll = true;																// ドール使用後
		ui.tool.top.obj.SetActive(true);												// 共通BarをON
		ui.tool.action.obj.SetActive(true);												// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);											// アクセスをオンに
	}


	////////////////////////////////////////////////////////////////////////////////
	// Card使用後
	IEnumerator IReziCardUse() {
		// Token表示
		yield return new WaitForSeconds(0.8f);											// ウェイト
		// Timeline after the tap: 0.8 s to the card sound and token, 1.0 s to the first receipt,
		// 0.8 s to the second, then 0.8 s more before input returns. That is about 3.4 s in all.
		AudioController.Play("card_touch");
		st04up.cardok.SetActive(true);													// トークンプラスチック
		yield return new WaitForSeconds(1.0f);											// ウェイト
		// レシート表示
		AudioController.Play("Reccipt");
		st04tween.receipt01.PlayForward();												// レシート１ドロップ
		yield return new WaitForSeconds(0.8f);											// ウェイト
		st04tween.receipt02.PlayForward();												// レシート２ドロップ
		yield return new WaitForSeconds(0.8f);											// ウェイト
		// アイテム表示（冷蔵庫カギ）
		ui.tool.top.obj.SetActive(true);												// 共通BarをON
		ui.tool.action.obj.SetActive(true);												// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);											// アクセスをオンに
		// The receipt is added only after the bars and blocker are restored.
		ItemGet("Item_Receipt", true, true);											// アイテム取得
		UpscreenShow("Item_Receipt", "upscreen", false);								// アイテム表示
		TextShow("アイテムゲット時St04", 4);											// セリフ
		// 人形表示削除
		st04tween.receipt01.gameObject.SetActive(false);								// レシート１消去
		st04tween.receipt02.gameObject.SetActive(false);								// レシート２消去
		st04up.carduse.SetActive(false);												// カードに刺した
		st04up.cardok.SetActive(false);													// カード消去
	}


	////////////////////////////////////////////////////////////////////////////////
	// 冷蔵庫
	////////////////////////////////////////////////////////////////////////////////
	public void OnRefDoorLeftSt04() {
		// 冷蔵庫カギ
		if(!isinputok) {
			// Both doors share the same gate. Until isinputok is set by InputAfter followed by
			// BackBtnAction, each door shows the input view. After that, each door calls the base
			// OnUpRefLeft or OnUpRefRight.
			UpscreenShow("Up_RefInput", "upscreen", true);						// アイテム表示
		}
		else {
			OnUpRefLeft();
		}
	}
	/// <summary>
	/// Right-hand twin of OnRefDoorLeftSt04, with the same isinputok gate.
	/// </summary>
	public void OnRefDoorRightSt04() {
		// 冷蔵庫カギ
		if(!isinputok) {
			UpscreenShow("Up_RefInput", "upscreen", true);						// アイテム表示
		}
		else {
			OnUpRefRight();
		}
	}


	////////////////////////////////////////////////////////////////////////////////
	// 入室
	////////////////////////////////////////////////////////////////////////////////
	public void InputAfter() {
		// Raises inputcnt to 1 so the next BackBtnAction finishes the unlock. The lock art changes
		// now in IInputAfter, but the doors stay gated until then.
		inputcnt++;
		TextShow("共通セリフ", 4);											// 開く音
		// 演出開始
		ui.tool.top.obj.SetActive(false);											// 共通BarをOFF
		ui.tool.action.obj.SetActive(false);										// 共通Barのボタンをオフ
		up_screen.allblocker.SetActive(true);										// アクセスをオフに
		StartCoroutine(IInputAfter());
	}

	IEnumerator IInputAfter() {
		// 演出開始
		yield return new WaitForSeconds(0.8f);										// 待ち
		// Two seconds in all. The zoomed lock shows open after 0.8 s, and st04.reflock is hidden
		// at the same time. Input returns 1.2 s later.
		st04up.lockopen.SetActive(true);											// UPした時のロック解除
		st04up.lockmark.SetActive(false);											// ロックを消去
		st04.reflock.SetActive(false);												// 冷蔵庫ロック
		yield return new WaitForSeconds(1.2f);										// 待ち
		ui.tool.top.obj.SetActive(true);											// 共通BarをON
		ui.tool.action.obj.SetActive(true);											// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);										// アクセスをオンに
	}



	////////////////////////////////////////////////////////////////////////////////
	// シャーベットカップ上げた時
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemSorbetCold() {
		ItemGet("Item_Cold_Sorbet", true, true);					// アイテム取得
		// Lifting the sorbet case shows itemkey in the zoomed view. OnItemRoomKey hides it again
		// when the key is taken.
		st04up.itemsorbetcase.SetActive(false);						// アイテム削除
		st04up.itemkey.SetActive(true);								// アイテム表示（つぎのやつ）
		UpscreenShow("Item_Cold_Sorbet", "upscreen", false);		// アイテム表示
		TextShow("アイテムゲット時St04", 6);						// セリフ
	}



	////////////////////////////////////////////////////////////////////////////////
	// ルームカギ
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemRoomKey() {
		ItemGet("Item_Key", true, true);					// アイテム取得
		st04up.itemkey.SetActive(false);					// アイテム削除
		UpscreenShow("Item_Key", "upscreen", false);		// アイテム表示
		TextShow("アイテムゲット時St04", 8);				// セリフ
	}



	////////////////////////////////////////////////////////////////////////////////
	// 次の部屋へ移動
	////////////////////////////////////////////////////////////////////////////////
	public void OnScr06DoorSt04() {
		// 鍵UIが出てない時
		if(!isroomunlock) {
			// Before the unlock, a door tap opens the door view, where OnUpRoomDoor takes the key.
			// isroomunlock, set in BackBtnAction, turns later taps into a direct move.
			UpscreenShow("Up_RoomDoor", "upscreen", true);					// アイテム表示
		}
		else {
			// 拡大表示を閉じる
			OnScr06Move();
		}
	}


	////////////////////////////////////////////////////////////////////////////////
	// 拡大表示とれるまで（ドアのロック解除）
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpRoomDoor() {
		// カギアイテム持っている場合
		if(item.item_state.Contains("Item_Key_u")) {
			// roomkey goes to 1 here. The move itself waits for BackBtnAction, while IRoomDoorOpen
			// only plays the key animation and releases input. Without the key applied, a shared
			// hint line plays and nothing changes.
			roomkey++;
			ItemUse("Item_Key");												// アイテム使用済み
			TextShow("ステージ04セリフ", 5);								// 開く音
			st04tween.key01.gameObject.SetActive(true);							// カギ表示
			// 演出開始
			ui.tool.top.obj.SetActive(false);									// 共通BarをOFF
			ui.tool.action.obj.SetActive(false);								// 共通Barのボタンをオフ
			up_screen.allblocker.SetActive(true);								// アクセスをオフに
			StartCoroutine(IRoomDoorOpen());
		}
		else {																	// カギアイテムを持たない場合
			TextShow("共通セリフ", 0);											// 鍵を探せセリフ
		}
	}

	IEnumerator IRoomDoorOpen() {
		// 演出開始
		yield return new WaitForSeconds(0.8f);								// 待ち
		// After 0.8 s the key sound and the key02 tween play. Input returns 1.0 s later.
		AudioController.Play("keyOpen");
		st04tween.key02.PlayForward();										// アイテムぐるぐる
		yield return new WaitForSeconds(1.0f);								// 待ち
		ui.tool.top.obj.SetActive(true);									// 共通BarをON
		ui.tool.action.obj.SetActive(true);									// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);								// アクセスをオンに
	}



	////////////////////////////////////////////////////////////////////////////////
	// クッキング
	////////////////////////////////////////////////////////////////////////////////
	public void OnSt04CookObj() {
		// カードドール表
		UpscreenShow("Up_DollUp", "upscreen", true);			// アイテム表示
	}


	////////////////////////////////////////////////////////////////////////////////
	// アイスを置いた時
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpSt04Cook() {
		// アイスを入れているか
		if(item.item_state.Contains("Item_ice_03_u")) {
			// Only Item_ice_03 finishes the dish. Applying either earlier ice state gets a hint
			// line, and any other tap does nothing. For example, cup plus sorbet gives ice_02,
			// which here only brings up the hint until the mint is added.
			ItemUse("Item_ice_03");												// アイテム使用
			// 演出開始
			st04.cookice.SetActive(true);
			st04up.cookice.SetActive(true);
			st04up.cookupice.SetActive(true);
			ui.tool.top.obj.SetActive(false);									// 共通BarをOFF
			ui.tool.action.obj.SetActive(false);								// 共通Barのボタンをオフ
			up_screen.allblocker.SetActive(true);								// アクセスをオフに
			StartCoroutine(ICookOk());
		}
		else if(item.item_state.Contains("Item_ice_02_u")
			|| item.item_state.Contains("Item_ice_01_u")){						// シャーベットを持っていた場合
			TextShow("ステージ04セリフ", 7);									// シャーベットのセリフ
		}
	}

	// クッキング成功したら
	IEnumerator ICookOk() {
		// 演出開始
		yield return new WaitForSeconds(0.8f);								// 待ち
		// TextClose clears the line from the tap before the cook view opens. The action bar is set
		// off right after UpscreenShow and stays off through the reveal.
		TextClose();
		UpscreenShow("Up_CookFace", "upscreen", true);						// アイテム表示
		ui.tool.action.obj.SetActive(false);								// 共通Barのボタンをオフ
		yield return new WaitForSeconds(0.8f);								// 待ち
		// 調理開始
		st04up.cookuplaugh.SetActive(true);									// 調理笑顔ON
		yield return new WaitForSeconds(0.8f);								// 待ち
		st04up.cookupgood.SetActive(true);									// 調理ゴッド
		st04.cookgood.SetActive(true);										// 調理ゴッド共通
		st04up.cookgood.SetActive(true);
		st04.windgood.SetActive(true);										// 窓
		st04up.windupgood.SetActive(true);									// 窓アップ
		yield return new WaitForSeconds(1.2f);								// 待ち
		ui.tool.top.obj.SetActive(true);									// 共通BarをON
		ui.tool.action.obj.SetActive(true);									// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);								// アクセスをオンに
		// The exit key is added after input is restored. KeyUpChange swaps the cook view for the
		// key overlay, and the pickup line plays last.
		ItemGet("Item_Exit_Key", true, true);								// アイテム取得
		KeyUpChange();
		TextShow("アイテムゲット時St04", 12);								// セリフ
	}

	/// <summary>
	/// Closes the current zoomed view, passing true, and shows the exit key overlay in its place.
	/// </summary>
	private void KeyUpChange() {
		// 拡大表示を閉じる
		UpscreenClose(true);
		UpscreenShow("Item_Exit_Key", "upscreen", false);					// アイテム表示
	}


	////////////////////////////////////////////////////////////////////////////////
	// ステージ上のオブジェクト
	////////////////////////////////////////////////////////////////////////////////
	[System.Serializable]
	public class St04Obj {
		/// <summary>
		/// Serializable, so Unity lists these fields in the Inspector under st04. Each entry is a
		/// scene object that the handlers switch with SetActive.
		/// </summary>
		public GameObject itemcard;
		public GameObject itemcup;
		public GameObject itemcarddoll;
		public GameObject rezidoll;
		public GameObject cookice;
		public GameObject cookgood;
		public GameObject reflock;
		public GameObject windgood;
	}

	/// <summary>
	/// Zoomed-view objects. Some, such as itemkey, dolllamp and lockopen, are switched on by the
	/// handlers and coroutines above rather than off.
	/// </summary>
	[System.Serializable]
	public class St04UpObj {
		public GameObject itemcard;
		public GameObject itemcup;
		public GameObject itemcarddoll;
		public GameObject rezidoll;
		public GameObject dolllamp;
		public GameObject carduse;
		public GameObject cardok;
		public GameObject itemsorbetcase;
		public GameObject itemkey;
		public GameObject reflock;
		public GameObject cookice;
		public GameObject cookupice;
		public GameObject cooklaugh;
		public GameObject cookuplaugh;
		public GameObject cookgood;
		public GameObject cookupgood;
		public GameObject lockmark;
		public GameObject lockopen;
		public GameObject windupgood;
	}

	/// <summary>
	/// Single-entry group, kept apart from st04 and st04up.
	/// </summary>
	[System.Serializable]
	public class St04ColObj {
		public GameObject mintup;
	}

	/// <summary>
	/// Only receipt01, receipt02 and key02 are played forward; key01 only has its GameObject
	/// switched on.
	/// </summary>
	[System.Serializable]
	public class St04TweenObj {
		public TweenAlpha receipt01;
		public TweenAlpha receipt02;
		public TweenAlpha key01;
		public TweenAlpha key02;
		public TweenAlpha lock01;
		public TweenAlpha lock02;
		public TweenAlpha lock03;
	}
}
