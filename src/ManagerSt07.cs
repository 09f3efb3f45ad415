/*
 * Runs a short stage with one gate. Picking up "Item1" hides the stick dummy. Using that item on
 * the slippers swaps the slipper objects and sets shoes_flg. Until shoes_flg is set, tapping the
 * box only shows a hint. Once it is set, the box swaps to its second object and GimmicOpen sets
 * clear_flg, so the next back-button press calls StageClear. As in the other stages, a 3.5 second
 * delayed start shows the move arrows.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Manager st07.
/// </summary>
public class ManagerSt07 : GameManager
{
    /// <summary>
    /// 棒ダミー.
    /// </summary>
    public GameObject stick_dummy;
    /// <summary>
    /// スリッパ開始.
    /// </summary>
    public GameObject st06_shoes_01;
    /// <summary>
    /// スリッパ終了.
    /// </summary>
    public GameObject st06_shoes_02;
    /// <summary>
    /// フラグ靴.
    /// </summary>
    private bool shoes_flg;

    /// <summary>
    /// St07_Obj_01
    /// </summary>
    public GameObject st06_obj_01;
    /// <summary>
    /// St07_Obj_02
    /// </summary>
    public GameObject st06_obj_02;

    /// <summary>
    /// フラグクリア.
    /// </summary>
    private bool clear_flg;

    protected override void Start()
    {
        base.Start();
        StartCoroutine("_Start");
    }
    private IEnumerator _Start()
    {
        yield return new WaitForSeconds(3.5f);
        NGUIExtention.SetActive(Interface.tool.move[0], true);
        NGUIExtention.SetActive(Interface.tool.move[1], true);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        this.StopCoroutine("_Start");
    }
    public override void UpScreenGimmic(string Name)
    {
        base.UpScreenGimmic(Name);

        switch (Name)
        {
            case "Item1":
                GimmicText("Item1_Get", 0);
                stick_dummy.SetActive(false);
                break;
            // Swaps the slipper objects only when "Item1" is held. Otherwise it opens the text
            // screen with the slipper hint.
            case "St07_Shoes_01":
                if (Item.item_state.Contains("Item1"))
                {
                    Item.UseItemViewDisable(1);
                    st06_shoes_01.SetActive(false);
                    st06_shoes_02.SetActive(true);
                    shoes_flg = true;
                }
                else
                {
                    Upscreen.Show("TextUp", "TextUp");
                    GimmicText("Gimmic_Shoes", 0);
                }
                break;
            case "St07_Obj_01":
                // The box stays shut, showing a hint, until shoes_flg is true. After that, a tap
                // swaps the box objects and starts the clear sequence.
                if (!shoes_flg)
                {
                    Upscreen.Show("TextUp", "TextUp");
                    GimmicText("Gimmic_Box", 0);
                }
                else
                {
                    st06_obj_01.SetActive(false);
                    st06_obj_02.SetActive(true);
                    StartCoroutine("GimmicOpen");
                }
                break;

            default: break;
        }
    }
    public override void TextActction(string eve)
    {
        base.TextActction(eve);
    }
    /// <summary>
    /// Calls StageClear only after GimmicOpen has set clear_flg. Input is blocked first so that
    /// nothing else can be tapped while the stage ends.
    /// </summary>
    public override void BackBtnAction()
    {
        base.BackBtnAction();

        if (clear_flg)
        {
            Interface.ActionBlock(true);
            StageClear();
        }

    }

    public override void BgAction(int num)
    {
        base.BgAction(num);
    }

    /// <summary>
    /// Sets clear_flg immediately, hides the move arrows, disables the menu collider and enables
    /// the tk2d collider. One second later it shows the clear text.
    /// </summary>
    private IEnumerator GimmicOpen()
    {
        clear_flg = true;
        NGUIExtention.SetActive(Interface.tool.move[0], false);
        NGUIExtention.SetActive(Interface.tool.move[1], false);
        Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(1);
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St07_Clear", 0);

        StopCoroutine("GimmicOpen");
    }
}
