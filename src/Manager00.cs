/*
 * Stage manager that mostly defers to the GameManager base. After base startup it shows the move
 * tool. Its gimmick, location and tap hooks call the base, then switch on a name or number with
 * only empty default cases. GetDummy marks one item as obtained in both 2D and 3D and shows it on
 * the upper screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Manager00 : GameManager
{

    protected override IEnumerator Start()
    {
        // Waiting on base.Start first makes the tool activation below happen after the base setup
        // completes.
        yield return StartCoroutine( base.Start() );

        ui.tool.move.obj.SetActive(true);
    }

    protected override void StageUpdate ()
    {
    }

    protected override void Gimmic ( Transform obj3d = null, Transform obj2d = null )
    {
        base.Gimmic ( obj3d, obj2d );
        string Item3d = string.Empty;
        string Item2d = string.Empty;

        if ( obj3d != null )
        {
            Item3d = obj3d.name;
            switch (Item3d)
            {
                default:
                break;
            }
        }
        else
        {
        }

        if ( obj2d != null )
        {
            Item2d = obj2d.name;
        }
    }

    public override void LocationEvent( int screen_num )
    {
        switch ( screen_num )
        {
            default:
            break;
        }
    }

    //テキスト窓を表示していない時にタップしたらここが呼ばれる。必要に応じて作る。
    public override void TapBtnAction( string text_gimmic="")
    {
        // The base always receives an empty string, whatever argument was passed; the switch then
        // reads ui.text.text_gimmic instead.
        base.TapBtnAction (string.Empty);
        switch( ui.text.text_gimmic )
        {
            default:
                break;
        }
    }

    //戻るボタンを押した時に呼ばれる。戻る処理が必要な場合は適宜作る。
    public override void BackBtnAction()
    {
        base.BackBtnAction();
    }

    //GetDummy呼ばれたら、アイテムを２Dと３Dの両方からゲット状態にする。
    public void GetDummy()
    {
        ItemGet ( "duck" , true , true );
        UpscreenShow ( "duck" , "upscreen" , true );
    }
}
