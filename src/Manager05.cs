/*
 * Runs the fifth stage's kitchen puzzle as a GameManager subclass. Tap handlers add and use up
 * items, switch objects in four serialized groups, and pass the sauce step to a SauceSt05
 * component through Init and MissAfter. Handlers that combine items check item.item_state for the
 * item's name with a _u suffix. Cooking needs the washed pan on the stove and the flame lit, in
 * either order (isflyput, isfire), then grilled meat and sauce placed in either order (ismeetput,
 * issauceput). Timed reveals hide both bars, raise a blocker and give input back at the end of a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// None of the private flags is cleared once set, except saucemiss, which BackBtnAction returns to
/// 0.
/// </summary>
public class Manager05 : GameManager {

	// ステージ上の変数設定
	[Header("St05変数")]
	[SerializeField] St05Obj st05;
	[SerializeField] St05UpObj st05up;
	[SerializeField] St05ColObj st05col;
	[SerializeField] St05TweenObj st05tween;
	/// <summary>
	/// Assigned in the Inspector. OnKitchenSauce calls its Init, and BackBtnAction calls its
	/// MissAfter.
	/// </summary>
	public SauceSt05 sauceinput;
	
	/// <summary>
	/// Pending sauce miss. It is 0 for none, 1 after a first miss and 2 after a second. SauceMakeNg
	/// sets it, and the next BackBtnAction uses it up.
	/// </summary>
	int saucemiss;		// SauceのMiss判定
	bool isbinolock;	// 双眼進行拡大表示
	bool isroomunlock;	// 次の部屋へ移動
	/// <summary>
	/// Set when the washed pan is placed on the stove. Together with isfire, it opens the meat step
	/// in OnUpStoveFire.
	/// </summary>
	bool isflyput;		// フラにパン置いたよ
	/// <summary>
	/// Set by the gas switch. The pan and the flame may be set in either order.
	/// </summary>
	bool isfire;		// 火をつけたよ
	/// <summary>
	/// Set by the sauce branch of OnUpSt05Cook. If ismeetput is already true, the same tap starts
	/// ICookOk.
	/// </summary>
	bool issauceput;	// ソース置いたよ
	/// <summary>
	/// Set by the meat branch of OnUpSt05Cook, and checked by the sauce branch to decide whether
	/// cooking starts.
	/// </summary>
	bool ismeetput;		// ミート置いたよ

	protected override IEnumerator Start() {
		// base.Start runs to completion before the stage's own opening sequence.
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
		// キッチンタイトルテロップ表示
		UpscreenShow("Up_Text", "upscreen", false);					// 共通テロップ
		// セリフ表示
		TextShow("ステージ05セリフ", 0);							// セリフ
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
		// Names of the touched transforms are read when they are not null, and stay empty
		// otherwise.
		string st3dname = string.Empty;
		string st2dname = string.Empty;

		// 3dのチェック
		if(obj3d != null) st3dname = obj3d.name;  
		// 2dのチェック
		if(obj2d != null) st2dname = obj2d.name;
	}
	

	// 移動先が指定場所になった場合に起こすイベント
	public override void LocationEvent(int screen_num) {
		base.LocationEvent(screen_num);
	}


	// 画像の前面にあるタッチオブジェクトを押したときに働く関数
	public override void TapBtnAction(string text_gimmic = "") {
		base.TapBtnAction(text_gimmic);
	}

	// 左右移動ボタンと拡大表示中に出る×ボタン押し前
	public override void BackBtnAction() {
		// A miss recorded by SauceMakeNg is settled when the move or close button is pressed. A
		// value of 1 calls MissAfter(false), and 2 calls MissAfter(true) and plays a line.
		// Resetting to 0 first means each miss is handled once. Any other value is ignored.
		base.BackBtnAction ();
		// ソースのミス
		if(saucemiss == 1) {
			saucemiss = 0;
			sauceinput.MissAfter(false);
		}
		if(saucemiss == 2) {
			saucemiss = 0;
			sauceinput.MissAfter(true);
			TextShow("ステージ05セリフ", 14);
		}
	}


	////////////////////////////////////////////////////////////////////////////////
	// スクリーンショットを押した時のアクション
	////////////////////////////////////////////////////////////////////////////////
	// アイテム1
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemFlypan() {
		// Pickup order: add the item, hide its object in both groups, show the overlay, then play
		// the pickup line by index.
		ItemGet("Item_FryPan_01", true, true);				// フライパン取得
		st05.itemflypan.SetActive(false);					// フライパン削除
		st05up.itemflypan.SetActive(false);					// フライパン削除
		UpscreenShow("Item_FryPan_01", "upscreen", false);	// アイテム表示
		TextShow("アイテムゲット時St05", 0);				// セリフ
	}
	

	////////////////////////////////////////////////////////////////////////////////
	// アイテム2
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemBinocular() {
		ItemGet("Item_binocular_01", true, true);			// アイテム取得
		st05up.itembinocular.SetActive(false);				// アイテム削除
		UpscreenShow("Item_binocular_01", "upscreen", false);	// アイテム表示
		TextShow("アイテムゲット時St05", 2);				// セリフ
	}

	public void OnUpItemBinocular() {
		// There is no item check here. Any tap on the zoomed binocular swaps _01 for _02, which is
		// added with false as the third argument, and then the view is replaced by its overlay.
		ItemUse("Item_binocular_01");						// アイテム使用済み
		ItemGet("Item_binocular_02", true, false);			// アイテム取得（返さないでメニュー上）
		UpscreenClose(true);								// 拡大表示を閉じる
		UpscreenShow("Item_binocular_02", "upscreen", false);	// アイテム表示
	}

	////////////////////////////////////////////////////////////////////////////////
	// 窓にドラッグさせると双眼鏡進行表示
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpWindow() {
		// 進行のスイッチ
		if(item.item_state.Contains("Item_binocular_02_u")) {
			// The window opens the binocular view only with Item_binocular_02 applied. Otherwise
			// the tap does nothing.
			UpscreenShow("Up_WindowBinocular", "upscreen", true);		// 双眼
		}
	}


	////////////////////////////////////////////////////////////////////////////////
	// キッチンソース
	////////////////////////////////////////////////////////////////////////////////
	public void OnKitchenSauce() {
		// Init runs every time the sauce view is opened, before UpscreenShow.
		sauceinput.Init();										// 初期化（ファイル→バック保存化）
		UpscreenShow("Up_Sauce", "upscreen", true);				// ソース簡易
	}


	////////////////////////////////////////////////////////////////////////////////
	// 簡易ソースゲット＆キッチン変化
	public void SauceMakeOk() {
		// Blocks input and lets ISauceGet add the sauce after one second.
		ui.tool.top.obj.SetActive(false);							// 共通BarをOFF
		ui.tool.action.obj.SetActive(false);						// 共通Barのボタンをオフ
		up_screen.allblocker.SetActive(true);						// アクセスをオフに
		StartCoroutine(ISauceGet());
	}
	public void SauceMakeNg(int misscnt) {
		// 1回目
		if(misscnt == 1) {
			saucemiss = misscnt;
			TextShow("ステージ05セリフ", 9);						// ソースセリフ（もう１回）
		}
		// 2回間違えた場合
		if(misscnt == 2) {
			saucemiss = misscnt;
			TextShow("ステージ05セリフ", 7);						// ソースセリフ（諦めるんだな）
		}
	}

	// ゲット
	IEnumerator ISauceGet() {
		yield return new WaitForSeconds(1.0f);										// ウェイト
		ui.tool.top.obj.SetActive(true);											// 共通BarをON
		ui.tool.action.obj.SetActive(true);											// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);										// アクセスをオンに
		// The sauce is added after input returns. The kitchen art then changes, and
		// st05col.itemkey is switched on; OnItemRoomKey switches it off again.
		ItemGet("Item_Sauce", true, true);											// アイテム取得
		UpscreenShow("Item_Sauce", "upscreen", false);								// アイテム表示
		TextShow("アイテムゲット時St05", 12);										// セリフ
		// 簡易キッチン変化
		st05.sauceafter.SetActive(true);											// キッチン変化
		st05up.itemsauceafter.SetActive(true);
		st05col.itemkey.SetActive(true);											// 下にあるケース変化
	}


	////////////////////////////////////////////////////////////////////////////////
	// ケースに入っているカギ
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemRoomKey() {
		// st05up.itemkeyafter is switched on while the case key in st05col is switched off,
		// swapping the case for its empty state.
		ItemGet("Item_Key", true, true);										// アイテム取得
		st05up.itemkeyafter.SetActive(true);
		st05col.itemkey.SetActive(false);										// ケースに入っているやつ
		UpscreenShow("Item_Key", "upscreen", false);							// アイテム表示
		TextShow("アイテムゲット時St05", 14);									// セリフ
	}


	////////////////////////////////////////////////////////////////////////////////
	// 次の部屋へ移動
	////////////////////////////////////////////////////////////////////////////////
	public void OnScr06DoorSt05() {
		// 鍵UIが出てない時
		if(!isroomunlock) {
			// Before the unlock, a door tap opens the door view, where OnUpRoomDoor takes the key.
			// Once isroomunlock is set, later taps move directly.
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
			// The whole unlock finishes inside IRoomDoorOpen. No later BackBtnAction step is
			// involved. Without the key applied, a shared hint line plays.
			ItemUse("Item_Key");												// アイテム使用済み
			st05tween.key01.gameObject.SetActive(true);							// カギ表示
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
		AudioController.Play("keyOpen");
		st05tween.key02.PlayForward();										// アイテムぐるぐる
		yield return new WaitForSeconds(1.0f);								// 待ち
		ui.tool.top.obj.SetActive(true);									// 共通BarをON
		ui.tool.action.obj.SetActive(true);									// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);								// アクセスをオンに
		// 拡大表示を閉じる
		UpscreenClose(false);
		isroomunlock = true;
		OnScr06Move();
	}


	////////////////////////////////////////////////////////////////////////////////
	// クッキング
	////////////////////////////////////////////////////////////////////////////////
	public void OnSt05CookObj() {
		// カードドール表
		UpscreenShow("Up_DollUp", "upscreen", true);			// アイテム表示
	}


	////////////////////////////////////////////////////////////////////////////////
	// 肉をゲットする
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemMeet() {
		// Picking up the meat changes the showcase, curtain and window objects, as well as the
		// zoomed and touch copies.
		ItemGet("Item_Meet_01", true, true);					// アイテム取得
		// 双眼鏡関係
		st05.cam1meetafter.SetActive(true);						// ショーケースの肉消去
		st05.cam7meetafter.SetActive(true);						// カーテン開いた
		st05up.windowmeetafter.SetActive(false);				// 窓に設置した肉消去
		// 表裏関係
		st05up.itemmeetafter.SetActive(true);					// 肉設置後に変化
		st05col.itemmeet.SetActive(false);						// 肉消去
		UpscreenShow("Item_Meet_01", "upscreen", false);		// アイテム表示
		TextShow("アイテムゲット時St05", 6);					// セリフ
	}


	////////////////////////////////////////////////////////////////////////////////
	// ロン毛表示
	////////////////////////////////////////////////////////////////////////////////
	public void OnCookFace() {
		UpscreenShow("Up_CookFace", "upscreen", true);			// アイテム表示
	}


	////////////////////////////////////////////////////////////////////////////////
	// スポンジゲット
	////////////////////////////////////////////////////////////////////////////////
	public void OnItemSponge() {
		//双眼の位置にスポンジ表示
		ui.tool.top.obj.SetActive(false);							// 共通BarをOFF
		ui.tool.action.obj.SetActive(false);						// 共通Barのボタンをオフ
		up_screen.allblocker.SetActive(true);						// アクセスをオフに
		StartCoroutine(ISpongeGet());
	}

	IEnumerator ISpongeGet() {
		// スポンジゲット
		yield return new WaitForSeconds(0.5f);									// ウェイト
		st05up.spongeopenup.SetActive(true);									// スポンジ置いたパック
		yield return new WaitForSeconds(1.0f);									// ウェイト
		st05up.spongeoutup.SetActive(true);										// スポンジパック消去
		yield return new WaitForSeconds(1.0f);									// ウェイト
		// The room, window and zoomed sponge states are all set in one step. cookface and
		// itemsponge in st05col are switched off.
		st05.cam7spongeafter.SetActive(true);									// スポンジ置いた双眼鏡
		st05.windsponge.SetActive(true);										// スポンジ置いた窓
		st05up.windsponge.SetActive(true);										// スポンジ置いた双眼鏡
		st05up.spongeopen.SetActive(true);										// スポンジパックオープン
		st05up.spongeout.SetActive(true);										// スポンジパック消去
		st05col.cookface.SetActive(false);										// ロン毛撤去
		st05col.itemsponge.SetActive(false);									// スポンジ当たり判定消去
		ui.tool.top.obj.SetActive(true);										// 共通BarをON
		ui.tool.action.obj.SetActive(true);										// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);									// アクセスをオンに
		// The sponge is added only after input is restored. SpongeUpChange then swaps the view for
		// its overlay before the line plays.
		ItemGet("Item_sponge_01", true, true);									// アイテム取得
		SpongeUpChange();
		TextShow("アイテムゲット時St05", 4);									// セリフ
	}

	/// <summary>
	/// Closes the zoomed view, passing false where KeyUpChange passes true, and shows the sponge
	/// overlay.
	/// </summary>
	private void SpongeUpChange() {
		// 拡大表示を閉じる
		UpscreenClose(false);
		UpscreenShow("Item_sponge_01", "upscreen", false);						// アイテム表示
	}

	////////////////////////////////////////////////////////////////////////////////
	// シンク
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpWaterSt05() {											// コンロの上にあるシンク
		// iswatercommon comes from GameManager. Only when it is true and the dry sponge is applied
		// does the sink give Item_sponge_02. Every other case falls back to the base OnUpWater.
		if(iswatercommon) {
			// スポンジ取得後
			if(item.item_state.Contains("Item_sponge_01_u")) {
				ItemUse("Item_sponge_01");										// アイテム使用済み
				ItemGet("Item_sponge_02", true, true);							// アイテム取得
				UpscreenShow("Item_sponge_02", "upscreen", false);				// アイテム表示
				TextShow("アイテムゲット時St05", 8);							// セリフ
			}
			else {
				OnUpWater();
			}
		}
		else {
			OnUpWater();
		}
	}

	////////////////////////////////////////////////////////////////////////////////
	// フライパンを洗う
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpItemFlypan() {
		// スポンジをきちんとゆすいでいるか
		if(item.item_state.Contains("Item_sponge_02_u")) {
			// There are three outcomes. The wet sponge washes the pan into Item_FryPan_02, the dry
			// sponge gets one hint, and anything else gets another. The wash sound is stopped with
			// a 2-second argument right after it starts.
			AudioController.Play("flypan_wash");
			AudioController.Stop("flypan_wash", 2f);
			ItemUse("Item_sponge_02");									// アイテム使用済み
			ItemUse("Item_FryPan_01");										// アイテム使用済み
			ItemGet("Item_FryPan_02", true, true);							// アイテム取得
			UpscreenClose(true);											// 拡大表示を閉じる
			UpscreenShow("Item_FryPan_02", "upscreen", false);				// アイテム表示
			TextShow("アイテムゲット時St05", 16);							// セリフ
		}
		else if(item.item_state.Contains("Item_sponge_01_u")) {				// スポンジOnの場合
			TextShow("ステージ05セリフ", 5);								// セリフ
		}
		else {
			TextShow("ステージ05セリフ", 3);								// セリフ
		}
	}


	////////////////////////////////////////////////////////////////////////////////
	// 火をつける
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpStoveFire() {
		// 火とフライパンが乗っていない場合
		if(!isfire || !isflyput) {
			// Until both isfire and isflyput are true, the tap opens the stove view, where the pan
			// and switch are handled. After that, only applying Item_Meet_01 does anything.
			UpscreenShow("Up_Stove_Flypan", "upscreen", true);						// フレームとコンロ用語拡大表示ONしながら
		}
		else {
			// カッピカピ肉を使用
			if(item.item_state.Contains("Item_Meet_01_u")) {
				ItemUse("Item_Meet_01");										// アイテム使用済み
				// フライの上に置いた肉表示
				st05up.flyonmeet.SetActive(true);
				// 演出開始
				ui.tool.top.obj.SetActive(false);									// 共通BarをOFF
				ui.tool.action.obj.SetActive(false);								// 共通Barのボタンをオフ
				// This path raises up_screen.blocker, not allblocker, and IMeetFire lowers the
				// same object.
				up_screen.blocker.SetActive(true);									// アクセスをオフに
				AudioController.Play("meet");
				StartCoroutine(IMeetFire());
			}
		}
	}


	////////////////////////////////////////////////////////////////////////////////
	// フライパンをコンロで燃やす
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpStoveConro() {
		// 火を付けた時はコンロにアクセス出来ない
		if(!isflyput) {
			// きれいに洗ったパン
			if(item.item_state.Contains("Item_FryPan_02_u")) {
				// Reached only while isflyput is false and the washed pan is applied, so the pan
				// is placed once.
				ItemUse("Item_FryPan_02");									// アイテム使用済み
				// フライパン移動
				isflyput = true;
				st05.stovefly.SetActive(true);								// コンロの先端に出す為
				st05up.stoveflyback.SetActive(true);						// フライパン表示
				st05up.stovefly.SetActive(true);							// フライパン表示
				// 火がついている場合
				if(isfire) {
					// If the flame is already lit, the combined pan-and-fire art is shown with a
					// white sprite colour and its TweenAlpha disabled. IConloAfter then steps back
					// from the view.
					st05up.stovefirefly.GetComponent<SpriteRenderer>().color = Color.white;
					st05up.stovefirefly.GetComponent<TweenAlpha>().enabled = false;
					st05up.stovefirefly.SetActive(true);					// フライパン表示
					
					// 演出開始
					ui.tool.top.obj.SetActive(false);						// 共通BarをOFF
					ui.tool.action.obj.SetActive(false);					// 共通Barのボタンをオフ
					up_screen.allblocker.SetActive(true);					// アクセスをオフに
					StartCoroutine(IConloAfter());
				}
			}
		}
	}


	////////////////////////////////////////////////////////////////////////////////
	// コンロ画像
	IEnumerator IConloAfter() {
		// Both stove paths start this coroutine once pan and fire are both set. It waits 0.8 s,
		// calls UpscreenBack, then restores input.
		yield return new WaitForSeconds(0.8f);									// 待ち
		UpscreenBack();															// Back
		ui.tool.top.obj.SetActive(true);										// 共通BarをON
		ui.tool.action.obj.SetActive(true);										// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);									// アクセスをオンに
	}

	// フライパンで肉を焼いたら
	IEnumerator IMeetFire() {
		// The fire art shows after 0.8 s, and the meat sound is stopped with a 1.5-second
		// argument. After 1.0 s more, input returns and Item_Meet_02 is added.
		yield return new WaitForSeconds(0.8f);									// 待ち
		// 演出（火表示）
		st05up.meetfire.SetActive(true);
		AudioController.Stop("meet", 1.5f);
		yield return new WaitForSeconds(1.0f);																// 待ち
		ui.tool.top.obj.SetActive(true);										// 共通BarをON
		ui.tool.action.obj.SetActive(true);										// 共通Barのボタンをオン
		up_screen.blocker.SetActive(false);										// アクセスをオンに
		ItemGet("Item_Meet_02", true, true);									// アイテム取得
		UpscreenShow("Item_Meet_02", "upscreen", false);						// アイテム表示
		TextShow("アイテムゲット時St05", 10);									// セリフ
		// 演出関係を外す
		st05up.meetfire.SetActive(false);
		st05up.flyonmeet.SetActive(false);
		st05up.stovefire.SetActive(false);										// 火消し
		st05up.stovefirefly.SetActive(false);									// フライパン消し
		st05up.stoveswitch.SetActive(false);									// スイッチ消し
	}

	////////////////////////////////////////////////////////////////////////////////
	// ガス栓
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpStoveFireSwitch() {
		// Switching off st05col.stoveswitch removes the switch after one use, so isfire is set
		// once. With the pan already placed, the same IConloAfter sequence runs as in
		// OnUpStoveConro.
		AudioController.Play("Conro_switch");
		st05up.stoveswitch.SetActive(true);										// 火画像表示
		st05up.stovefire.SetActive(true);										// 火画像表示
		st05col.stoveswitch.SetActive(false);									// 当たり判定削除
		isfire = true;
		// フライパンがおいてあったらコンロに火をつけた時に起動
		if(isflyput) {
			st05up.stovefirefly.SetActive(true);								// フライパン＋火表示
			// 演出開始
			ui.tool.top.obj.SetActive(false);									// 共通BarをOFF
			ui.tool.action.obj.SetActive(false);								// 共通Barのボタンをオフ
			up_screen.allblocker.SetActive(true);								// アクセスをオフに
			StartCoroutine(IConloAfter());
		}
	}


	////////////////////////////////////////////////////////////////////////////////
	// 肉を焼いたものを仲間に出す（クッキング完了）
	////////////////////////////////////////////////////////////////////////////////
	public void OnUpSt05Cook() {
		// 肉が置いている
		if(item.item_state.Contains("Item_Meet_02_u")) {
			// The meat check comes first, so a tap with both entries present places only the meat.
			// Each branch shows its part, sets its flag, and starts ICookOk only if the other flag
			// is set. For example, placing the sauce first sets issauceput, and the later meat tap
			// finds it set and starts cooking.
			ItemUse("Item_Meet_02");									// アイテム使用済み
			st05.cam07meet.SetActive(true);										// 調理中の画像
			st05up.cookmeet.SetActive(true);									// 調理中の画像
			st05up.windowmeeet.SetActive(true);									// 窓に映る画像
			ismeetput = true;
			// ケチャップとミートおいてある場合
			if(issauceput) {
				// Finished-dish art, the same set as in the sauce branch below.
				st05.cam07dishmeet.SetActive(true);									// 調理開始の画像
				st05up.cookkanse.SetActive(true);									// 調理開始の画像
				st05up.windowmeetsauce.SetActive(true);								// 窓に映る画像
				// 演出開始
				ui.tool.top.obj.SetActive(false);									// 共通BarをOFF
				ui.tool.action.obj.SetActive(false);								// 共通Barのボタンをオフ
				up_screen.allblocker.SetActive(true);								// アクセスをオフに
				StartCoroutine(ICookOk());
			}
		}
		// ソースを入れている
		else if(item.item_state.Contains("Item_Sauce_u")) {
			ItemUse("Item_Sauce");										// アイテム使用済み
			st05up.cooksauce.SetActive(true);									// 調理中の画像
			st05up.windowsauce.SetActive(true);									// 窓に映る画像
			issauceput = true;
			// 火と肉おいてある場合
			if(ismeetput) {
				st05.cam07dishmeet.SetActive(true);									// 調理開始の画像
				st05up.cookkanse.SetActive(true);									// 調理開始の画像
				st05up.windowmeetsauce.SetActive(true);								// 窓に映る画像
				// 演出開始
				ui.tool.top.obj.SetActive(false);									// 共通BarをOFF
				ui.tool.action.obj.SetActive(false);								// 共通Barのボタンをオフ
				up_screen.allblocker.SetActive(true);								// アクセスをオフに
				StartCoroutine(ICookOk());
			}
		}
	}
	

	// クッキング成功したら
	IEnumerator ICookOk() {
		// 演出開始
		yield return new WaitForSeconds(0.8f);								// 待ち
		// Reveal timeline is about 3.6 s: 0.8 s to the cook view, 0.8 s to the laugh, 0.8 s to the
		// good art, then 1.2 s before input returns.
		TextClose();
		UpscreenShow("Up_CookFace", "upscreen", true);						// アイテム表示
		ui.tool.action.obj.SetActive(false);								// 共通Barのボタンをオフ
		yield return new WaitForSeconds(0.8f);								// 待ち
		// 調理開始
		st05up.cookuplaugh.SetActive(true);									// 調理笑顔ON
		yield return new WaitForSeconds(0.8f);								// 待ち
		st05.cam07good.SetActive(true);										// 窓でゴッド調理
		st05up.windowgood.SetActive(true);									// 窓でゴッド調理UP
		st05up.cookupgood.SetActive(true);									// 調理ゴッド
		st05.cookgood.SetActive(true);										// 調理ゴッド共通
		st05up.cookgood.SetActive(true);
		yield return new WaitForSeconds(1.2f);								// 待ち
		ui.tool.top.obj.SetActive(true);									// 共通BarをON
		ui.tool.action.obj.SetActive(true);									// 共通Barのボタンをオン
		up_screen.allblocker.SetActive(false);								// アクセスをオンに
		// The exit key is added after input is restored, and KeyUpChange swaps the cook view for
		// the key overlay. No pickup line follows here.
		ItemGet("Item_Exit_Key", true, true);								// アイテム取得
		KeyUpChange();
	}

	/// <summary>
	/// Closes the current zoomed view, passing true, and shows the exit key overlay.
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
	public class St05Obj {
		/// <summary>
		/// Serializable, so Unity lists these fields in the Inspector under st05. The handlers
		/// switch each entry with SetActive.
		/// </summary>
		public GameObject itemflypan;
		public GameObject cam7meetafter;
		public GameObject cam1meetafter;
		public GameObject stovefly;
		public GameObject cookgood;
		public GameObject windsponge;
		public GameObject sauceafter;
		public GameObject cam7spongeafter;
		public GameObject cam07good;
		public GameObject cam07dishmeet;
		public GameObject cam07meet;
	}

	/// <summary>
	/// Zoomed-view objects. Many are after-state art that the handlers switch on rather than off.
	/// </summary>
	[System.Serializable]
	public class St05UpObj {
		public GameObject itemflypan;
		public GameObject itembinocular;
		public GameObject itembinolock;
		public GameObject itemkeyafter;
		public GameObject itemmeetafter;
		public GameObject spongeopen;
		public GameObject spongeopenup;
		public GameObject spongeout;
		public GameObject spongeoutup;
		public GameObject stovefire;
		public GameObject stovefly;
		public GameObject stovefirefly;
		public GameObject flyonmeet;
		public GameObject meetfire;
		public GameObject stoveswitch;
		public GameObject cookmeet;
		public GameObject cooksauce;
		public GameObject cookkanse;
		public GameObject cooklaugh;
		public GameObject cookuplaugh;
		public GameObject cookgood;
		public GameObject cookupgood;
		public GameObject itemsauceafter;
		public GameObject stoveflyback;
		public GameObject windsponge;
		public GameObject windowgood;
		public GameObject windowmeetafter;
		public GameObject windowmeeet;
		public GameObject windowsauce;
		public GameObject windowmeetsauce;
	}

	/// <summary>
	/// Objects switched off once used, such as the meat, sponge and gas switch.
	/// </summary>
	[System.Serializable]
	public class St05ColObj {
		public GameObject itemkey;
		public GameObject itemmeet;
		public GameObject stoveswitch;
		public GameObject itemsponge;
		public GameObject cookface;
	}

	/// <summary>
	/// key01 only has its GameObject switched on; PlayForward is called on key02.
	/// </summary>
	[System.Serializable]
	public class St05TweenObj {
		public TweenAlpha key01;
		public TweenAlpha key02;
	}
}
