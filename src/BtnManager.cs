/*
 * Button handlers for the UI. Each public method plays a sound effect through AudioController,
 * then passes the action to the serialized GameManager, whose Screen, Upscreen and Interface
 * members do the actual work. Navigation handlers start GameManager.SceneMove as a coroutine on
 * this component, so a move only runs while this object stays active.
 */
using UnityEngine;
using StageStat;

/// <summary>
/// ボタン
/// </summary>
public class BtnManager : MonoBehaviour
{
    //ゲームマネージャー
    [SerializeField]
    GameManager GM = null;
    //アップスクリーン名
    public string upscreen_name{ get; set; }

    /// <summary>
    /// 左移動
    /// </summary>
    public void PreLeftMove()
    {
        AudioController.Play ("btn_move");
        GM.Screen.LeftMove ();
    }

    /// <summary>
    /// 右移動
    /// </summary>
    public void PreRightMove()
    {
        AudioController.Play ("btn_move");
        GM.Screen.RightMove ();
    }

    /// <summary>
    /// 昼から夜
    /// </summary>
    public void PreOut()
    {
        AudioController.Play ("btn_move");
        // Warps straight to the "Bg08" background, and PreIn uses "Bg01" for the trip back; both
        // names match the constants in StageStat.Stage.
        GM.Screen.StageWarp ("Bg08");
    }

    /// <summary>
    /// 夜から昼
    /// </summary>
    public void PreIn()
    {
        AudioController.Play ("btn_move");
        GM.Screen.StageWarp ("Bg01");
    }


    /// <summary>
    /// 会話決定ボタン
    /// </summary>
    public void PreTapBtn()
    {
        AudioController.Play ("btn_tap");
        GM.SerifuChange();
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    public void PreBackBtn()
    {
        AudioController.Play("btn_close");
        GM.Upscreen.Close(upscreen_name);
    }

    /// <summary>
    /// メニュー出現
    /// </summary>
    public void PreMenuOpen()
    {
        AudioController.Play("btn_menu");
        GM.Interface.MenuOn ();
    }

    /// <summary>
    /// メニュー締まう
    /// </summary>
    public void PreMenuClose()
    {
        AudioController.Play("btn_close");
        GM.Interface.MenuOff ();
    }

    /// <summary>
    /// ヒント出現
    /// </summary>
    public void PreHintOpen()
    {
        AudioController.Play("btn_menu");
        GM.Interface.HintOn();
    }

    /// <summary>
    /// ヒント締まう
    /// </summary>
    public void PreHintClose()
    {
        AudioController.Play("btn_close");
        GM.Interface.HintOff ();
    }

    /// <summary>
    /// スタート
    /// </summary>
    public void GoStart()
    {
        AudioController.Play("btn_imp");
        // Unlike the other scene moves, this one stops the music (passing 3.0f) and does not hide
        // the rectangle ad.
        AudioController.StopMusic(3.0f);
        StartCoroutine (GM.SceneMove ("opening"));
    }

    /// <summary>
    /// ホーム
    /// </summary>
    public void GoHome()
    {
        AudioController.Play("btn_imp");
        // The rectangle ad is hidden only when ads are enabled, and before the scene change
        // starts.
        if(AdManager.IsAd){AdManager.Instance.RectangleHide();}
        StartCoroutine (GM.SceneMove ("title"));
    }

    /// <summary>
    /// 項目選択
    /// </summary>
    public void GoSelect()
    {
        AudioController.Play ("btn_imp");
        if(AdManager.IsAd){AdManager.Instance.RectangleHide();}
        StartCoroutine (GM.SceneMove ("StageSelect"));
    }

    /// <summary>
    /// 次のステージ
    /// </summary>
    public void GoNext()
    {
        AudioController.Play ("btn_imp");
        if(AdManager.IsAd){AdManager.Instance.RectangleHide();}
        StartCoroutine (GM.SceneMove ("next"));
    }

    /// <summary>
    /// リトライ
    /// </summary>
    public void GoRetry()
    {
        AudioController.Play ("btn_imp");
        if(AdManager.IsAd){AdManager.Instance.RectangleHide();}
        StartCoroutine (GM.SceneMove ("retry"));
    }

    /// <summary>
    /// Plays the clear sound and asks GameManager to show the joint screen, with no scene move
    /// here.
    /// </summary>
    public void GoClear()
    {
        AudioController.Play("btn_clear");
        GM.GoJoint ();
    }
}
