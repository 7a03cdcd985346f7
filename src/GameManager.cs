/*
 * Shared MonoBehaviour base for the stage and ending managers. Start shows only the first view,
 * empties the item boxes, sets the tool panels, then waits for the save system to load the current
 * stage. Each frame, Update sends a mouse press through both cameras into Gimmic and then calls
 * StageUpdate. Subclasses override Gimmic, LocationEvent, TapBtnAction, BackBtnAction and
 * StartMenuClose, and use the shared parts: view moves across two rooms, a stack of up-screens
 * with one passing display over it, text events loaded from Resources with a log, the held items
 * and their selection, the kitchen doors, the clear and joint panels, and scene loads by stage
 * number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of every stage and ending: views and rooms, up-screens, text and its log, item boxes, the
/// stage menu, the common kitchen objects, the clear and joint panels, scene moves and menus.
/// </summary>
public abstract class GameManager : MonoBehaviour
{
    [Header("共通")]
    public UIObj ui;
    public ScreenObj screen;
    public UpScreenObj up_screen;
    public ItemObj item;
    public BtnManager btn;
    public GameObject main_camera;
    public CommonObj common;
    public SimpleSaveSystem save_system;

    /// <summary>
    /// Kept only by OnUpWater, which flips it and shows the water object to match; subclasses can
    /// read it.
    /// </summary>
    protected bool iswatercommon;

    /// <summary>最初の部屋のビュー数（6番にドア）。7番からが次の部屋。</summary>
    const int first_room_views = 6;
    /// <summary>
    /// Index into screen.views of the one active view. It starts at 0, and LocationEvent gets it
    /// plus one.
    /// </summary>
    int view_num;

    /// <summary>
    /// An object is in here at most once, because UpscreenShow with is_back removes it before
    /// adding it again at the end.
    /// </summary>
    List<GameObject> upscreens = new List<GameObject>();    // 戻るで戻れる段
    /// <summary>
    /// When set, this is the top display over the stack and is dropped on the next back; it is
    /// never pushed onto upscreens.
    /// </summary>
    GameObject upscreen_pass;                                // 通りすがりの表示（アイテム、テキスト背景）

    /// <summary>
    /// Null while no text is shown, which makes TextChange ignore taps.
    /// </summary>
    TextEvent text_event;
    int text_index;
    /// <summary>
    /// Lines are only ever appended here, so the backlog holds every logged line since this manager
    /// was created.
    /// </summary>
    List<string> text_log = new List<string>();

    /// <summary>
    /// The final step waits until save_system.LoadGame for the current stage finishes, so the
    /// coroutine ends after the saved state is loaded.
    /// </summary>
    protected virtual IEnumerator Start()
    {
        for (int i = 0; i < screen.views.Count; i++)
        {
            screen.views[i].SetActive(i == 0);
        }
        item.items.Clear();
        ItemBoxUpdate();
        ui.text.window.SetActive(false);
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(false);
        ui.tool.move.obj.SetActive(false);
        ui.stfullblocker.SetActive(true);

        yield return StartCoroutine(save_system.LoadGame(GameEngine.stage_num));
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Transform obj3d = null;
            Transform obj2d = null;
            RaycastHit hit;
            // Each camera casts on its own from the pointer, and a miss leaves that transform
            // null. Gimmic can therefore get one hit, both, or neither.
            if (Physics.Raycast(main_camera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit)) obj3d = hit.transform;
            Camera ui_camera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
            if (Physics.Raycast(ui_camera.ScreenPointToRay(Input.mousePosition), out hit)) obj2d = hit.transform;
            Gimmic(obj3d, obj2d);
        }
        // Runs every frame after any tap has been handled.
        StageUpdate();
    }

    protected abstract void StageUpdate();

    protected virtual void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
    }

    public virtual void LocationEvent(int screen_num)
    {
    }

    ////////////////////////////////////////////////////////////////////////////////
    // 視点移動
    ////////////////////////////////////////////////////////////////////////////////
    public void LocationMove(string direction)
    {
        // Views 0 to 5 form the first room and 6 onward the next. For example, from view 2 (first
        // 0, count 6, num 2) left gives 1 and right gives 3. With 9 views, from view 8 (first 6,
        // count 3, num 2) right wraps to num 0, which is view 6.
        int first = view_num < first_room_views ? 0 : first_room_views;
        int count = view_num < first_room_views ? first_room_views : screen.views.Count - first_room_views;
        int num = view_num - first;

        // Adding count before subtracting keeps the value non-negative, since C# % of -1 is -1.
        // Left from num 0 of 6 gives 5.
        if (direction == "left") num = (num + count - 1) % count;
        else if (direction == "right") num = (num + 1) % count;
        else num = -first;       // 正面: 最初の部屋の1番へ（次の部屋からの戻り道）

        ViewChange(first + num);
    }

    // 6番のドアから次の部屋へ
    public void OnScr06Move()
    {
        ViewChange(first_room_views);
    }

    void ViewChange(int num)
    {
        // Hides the old view only when it changes, so choosing the current view keeps it shown but
        // still fires LocationEvent again.
        if (num != view_num) screen.views[view_num].SetActive(false);
        view_num = num;
        screen.views[view_num].SetActive(true);
        // Subclasses get a view number counted from 1, so view 6, the next room's first, arrives
        // as 7.
        LocationEvent(view_num + 1);
    }

    ////////////////////////////////////////////////////////////////////////////////
    // 拡大表示
    ////////////////////////////////////////////////////////////////////////////////
    GameObject UpscreenTop()
    {
        // The passing display, when there is one, sits above the whole stack.
        if (upscreen_pass != null) return upscreen_pass;
        return upscreens.Count > 0 ? upscreens[upscreens.Count - 1] : null;
    }

    public void UpscreenShow(string name, string parent, bool is_back = false)
    {
        // name must be a direct child of the object named parent; the upscreen's children are
        // found this way.
        GameObject obj = GameObject.Find(parent).transform.Find(name).gameObject;
        GameObject top = UpscreenTop();
        // Only the visible top is hidden, because everything below it is already hidden.
        if (top != null && top != obj) top.SetActive(false);

        upscreen_pass = null;
        // A back-able screen is moved to the stack's end and any passing display is dropped (it
        // was hidden just above). Otherwise obj becomes the passing display and the stack stays
        // unchanged beneath it.
        if (is_back)
        {
            upscreens.Remove(obj);
            upscreens.Add(obj);
        }
        else
        {
            upscreen_pass = obj;
        }
        obj.SetActive(true);
        // The move tool stays hidden while any up-screen is up. UpscreenBack or UpscreenClose
        // restores it once none is left.
        ui.tool.move.obj.SetActive(false);
    }

    public void UpscreenBack()
    {
        GameObject top = UpscreenTop();
        if (top == null) return;
        top.SetActive(false);
        // Pops the passing display first, otherwise the stack's last entry. With stack [A] and
        // passing P, the first back shows A again; the second empties everything and shows the
        // move tool.
        if (upscreen_pass != null) upscreen_pass = null;
        else upscreens.RemoveAt(upscreens.Count - 1);

        top = UpscreenTop();
        if (top != null) top.SetActive(true);
        else ui.tool.move.obj.SetActive(true);
    }

    // all: すべて閉じる　false: 一番上だけ
    public void UpscreenClose(bool all = true)
    {
        if (!all)
        {
            UpscreenBack();
            return;
        }
        // Only the top needs hiding, because the rest were hidden when it was shown.
        GameObject top = UpscreenTop();
        if (top != null) top.SetActive(false);
        upscreen_pass = null;
        upscreens.Clear();
        ui.tool.move.obj.SetActive(true);
    }

    ////////////////////////////////////////////////////////////////////////////////
    // テキスト
    ////////////////////////////////////////////////////////////////////////////////
    public void TextShow(string event_name, int index = 0)
    {
        // The event name also becomes the current text gimmick, which TapBtnAction can replace.
        text_event = Resources.Load<TextEvent>("TextEvent/" + event_name);
        text_index = index;
        ui.text.text_gimmic = event_name;
        ui.text.window.SetActive(true);
        TextLine();
    }

    // タップで次の行へ
    public void TextChange()
    {
        if (text_event == null) return;
        text_index++;
        TextLine();
    }

    void TextLine()
    {
        // The event ends at its last entry or at the first empty text. With entries "a", "", "b",
        // TextShow from 0 shows a and closes on the next tap, while TextShow from 2 shows b.
        if (text_index >= text_event.parameters.Count || string.IsNullOrEmpty(text_event.parameters[text_index].text))
        {
            TextClose();
            return;
        }
        TextParameter param = text_event.parameters[text_index];
        ui.text.label.color = param.text_color;
        ui.text.label.text = param.text;
        // Only events marked text_log add their lines to the backlog.
        if (text_event.text_log) text_log.Add(param.text);
    }

    public void TextClose()
    {
        text_event = null;
        ui.text.window.SetActive(false);
    }

    public virtual void TapBtnAction(string text_gimmic = "")
    {
        // An empty argument keeps the gimmick set by the last TextShow; subclasses add the actual
        // response.
        if (!string.IsNullOrEmpty(text_gimmic)) ui.text.text_gimmic = text_gimmic;
    }

    public virtual void BackBtnAction()
    {
        TextClose();
    }

    public void BackLogShow()
    {
        ui.backlog_label.text = string.Join("\n", text_log);
        ui.backlog.SetActive(true);
    }

    public void BackLogClose()
    {
        ui.backlog.SetActive(false);
    }

    ////////////////////////////////////////////////////////////////////////////////
    // アイテム
    ////////////////////////////////////////////////////////////////////////////////
    public void ItemGet(string name, bool is_box = true, bool is_release = true)
    {
        // With is_box false nothing is added to the list, yet the item can still become selected
        // below. Nothing stops duplicates, since names are appended without a check.
        if (is_box)
        {
            item.items.Add(name);
            ItemBoxUpdate();
        }
        // item_state is empty when nothing is selected, or the item name plus _u when that item is
        // selected.
        item.item_state = is_release ? string.Empty : name + "_u";
    }

    public void ItemUse(string name)
    {
        // List.Remove drops only the first matching name, and the boxes are redrawn only if one
        // was found.
        if (item.items.Remove(name)) ItemBoxUpdate();
        if (item.item_state == name + "_u") item.item_state = string.Empty;
    }

    // 選択中のアイテムのボックスなら拡大表示
    public void ItemSelect(int num)
    {
        if (num < 0 || num >= item.items.Count) return;
        string name = item.items[num];
        // The first tap on a box selects its item. A second tap on the same box opens the item's
        // own up-screen, found under upscreen by the item name, as a back-able screen.
        if (item.item_state == name + "_u")
        {
            UpscreenShow(name, "upscreen", true);
        }
        else
        {
            item.item_state = name + "_u";
        }
    }

    void ItemBoxUpdate()
    {
        // Box i shows the sprite Item/name of item i. Boxes past the item count are blanked, and
        // items past the box count have no box.
        for (int i = 0; i < item.boxes.Count; i++)
        {
            item.boxes[i].sprite = i < item.items.Count ? Resources.Load<Sprite>("Item/" + item.items[i]) : null;
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    // ステージメニュー・共通オブジェクト
    ////////////////////////////////////////////////////////////////////////////////
    public virtual void StartMenuClose()
    {
        // stmenu is indexed from 0 while stage_num counts from 1, so stage 3 closes stmenu[2].
        ui.stmenu[GameEngine.stage_num - 1].SetActive(false);
        ui.stfullcourse.SetActive(false);
        screen.blocker.SetActive(false);
        ui.tool.move.obj.SetActive(true);
    }

    public void OnUpWater()
    {
        AudioController.Play("water");
        iswatercommon = !iswatercommon;
        common.water.SetActive(iswatercommon);
    }

    public void OnWhiteBoard()
    {
        UpscreenShow("Up_WhiteBoard", "upscreen", true);
    }

    public void OnStove()
    {
        // The open-door object is hidden first, so the stove up-screen always starts with its door
        // shut.
        common.stovedoor.SetActive(false);
        UpscreenShow("Up_Stove", "upscreen", true);
    }

    public void OnUpStoveDoor()
    {
        DoorChange(common.stovedoor, "Lid");
    }

    public void OnUpKitShelf()
    {
        DoorChange(common.kitshelf, "Closet_Open");
    }

    public void OnUpRefLeft()
    {
        DoorChange(common.refleft, "Lid");
    }

    public void OnUpRefRight()
    {
        DoorChange(common.refright, "Lid");
    }

    void DoorChange(GameObject open, string sound)
    {
        AudioController.Play(sound);
        // Flips the open object from its own current state and plays the sound for both opening
        // and closing.
        open.SetActive(!open.activeSelf);
    }

    ////////////////////////////////////////////////////////////////////////////////
    // クリア・シーン移動
    ////////////////////////////////////////////////////////////////////////////////
    public void OnUpExitDoor()
    {
        // Passes only while the exit key is the selected item, whose state is Item_Exit_Key_u.
        if (item.item_state.Contains("Item_Exit_Key_u"))
        {
            ItemUse("Item_Exit_Key");
            AudioController.Play("keyOpen");
            ui.clear.SetActive(true);
        }
        else
        {
            TextShow("共通セリフ", 0);
        }
    }

    // クリアボタンの後：ジョイントパネルへ。BtnClearのロックを外す
    public IEnumerator ShowJoint()
    {
        // Both this and SceneMove are iterators and do nothing unless run with StartCoroutine.
        // Inside, each step waits for its fade to end.
        yield return StartCoroutine(ui.fade.FadeOut());
        ui.clear.SetActive(false);
        ui.joint.SetActive(true);
        yield return StartCoroutine(ui.fade.FadeIn());
        // The buttons unlock only after the fade-in ends, so a tap during the fade is not taken.
        btn.system_limiter = false;
    }

    // Next: 次のステージ　Retry: このステージ　それ以外: その名前のシーン
    public IEnumerator SceneMove(string mode)
    {
        yield return StartCoroutine(ui.fade.FadeOut());
        if (mode == "Next") GameEngine.stage_num++;
        // Next first raises stage_num, so stage 3 loads Stage04, while Retry reloads Stage03. Any
        // other mode, such as a result scene's name, is loaded as given.
        if (mode == "Next" || mode == "Retry") mode = "Stage" + GameEngine.stage_num.ToString("00");
        SceneManager.LoadScene(mode);
    }

    ////////////////////////////////////////////////////////////////////////////////
    // メニュー
    ////////////////////////////////////////////////////////////////////////////////
    public void MenuShow()
    {
        ui.menu.SetActive(true);
    }

    public void MenuClose()
    {
        ui.menu.SetActive(false);
    }

    public void HintMenuShow()
    {
        ui.hintmenu.SetActive(true);
        // The hint view is set up for the current stage each time the menu opens.
        ui.hint.Init(GameEngine.stage_num);
        ui.hint.Show();
    }

    public void HintMenuClose()
    {
        ui.hint.Hide();
        ui.hintmenu.SetActive(false);
    }

    [System.Serializable]
    public class ToolObj
    {
        public GameObject obj;
    }

    [System.Serializable]
    public class ToolsObj
    {
        public ToolObj top;
        public ToolObj action;
        public ToolObj move;
    }

    [System.Serializable]
    public class TextObj
    {
        public GameObject window;
        public UILabel label;
        public string text_gimmic;
    }

    // 全画面のTweenAlphaで暗転・明転
    [System.Serializable]
    public class FadeObj
    {
        public TweenAlpha fade_panel;

        /// <summary>
        /// Both fades set the tween's duration and then wait for that long. FadeOut leaves the
        /// panel active and covering, and FadeIn deactivates it once it has played back.
        /// </summary>
        public IEnumerator FadeOut(float duration = 1.0f)
        {
            fade_panel.gameObject.SetActive(true);
            fade_panel.duration = duration;
            fade_panel.PlayForward();
            yield return new WaitForSeconds(duration);
        }

        public IEnumerator FadeIn(float duration = 1.0f)
        {
            fade_panel.duration = duration;
            fade_panel.PlayReverse();
            yield return new WaitForSeconds(duration);
            fade_panel.gameObject.SetActive(false);
        }
    }

    [System.Serializable]
    public class UIObj
    {
        public ToolsObj tool;
        public GameObject stfullcourse;
        public List<GameObject> stmenu;
        public GameObject stfullblocker;
        public FadeObj fade;
        public TextObj text;
        public GameObject menu;
        public GameObject hintmenu;
        public HintWebView hint;
        public GameObject backlog;
        public UILabel backlog_label;
        public GameObject clear;
        public GameObject joint;
    }

    [System.Serializable]
    public class ScreenObj
    {
        public GameObject blocker;
        public List<GameObject> views;
    }

    [System.Serializable]
    public class UpScreenObj
    {
        public GameObject allblocker;
        public GameObject blocker;
    }

    [System.Serializable]
    public class ItemObj
    {
        public string item_state;
        public List<SpriteRenderer> boxes;
        public List<string> items = new List<string>();
    }

    // 共通キッチン：開いた状態のオブジェクト
    [System.Serializable]
    public class CommonObj
    {
        public GameObject water;
        public GameObject stovedoor;
        public GameObject kitshelf;
        public GameObject refleft;
        public GameObject refright;
    }
}
