/*
 * Runs a stage built on items and device tilt. Using Item1 on the box swaps it for a second box
 * and sets use_flg. After that, StageUpdate watches the accelerometer on Bg02, and a tilt past
 * -0.5 plays the box animation and makes Item2 tappable. Using Item2 on the keyhole enables the
 * closet. Tapping the closet starts GimmicCloset, which sets clear_flg so the next back press
 * calls StageClear.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt03 : GameManager
{
    public GameObject st03_danbo_01, st03_danbo_02, Item2;
    /// <summary>
    /// use_flg means the tape has been used on the box. danbo_text_flg means the box text is open,
    /// and BackBtnAction clears it.
    /// </summary>
    private bool use_flg, danbo_text_flg;

    public GameObject keyhole, bg03_closet;

    [System.Serializable]
    public struct Katamuki
    {
        public float x;

        /// <summary>
        /// Set once the tilt succeeds, so GimmicDanbo starts only once.
        /// </summary>
        public bool clear { get; set; }
    }

    private bool clear_flg;
    public Katamuki katamuki;

    protected override void Start()
    {
        base.Start();
        StartCoroutine("_Start");
    }

    private IEnumerator _Start()
    {
        yield return new WaitForSeconds(3.5f);
        Interface.tool.move[0].SetActive(true);
        Interface.tool.move[1].SetActive(true);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        StopCoroutine("_Start");
    }

    protected override void StageUpdate()
    {
        // Tilt is checked only after the tape is used, before it succeeds, while the box text is
        // not open, and on Bg02.
        if (use_flg && !katamuki.clear && !danbo_text_flg && Screen.StagetState == StageStat.Stage.Bg02)
        {
            katamuki.x = Input.acceleration.x;
            // For example, a reading of -0.6 passes and -0.4 does not.
            if (katamuki.x < -0.5f)
            {
                katamuki.clear = true;
                StartCoroutine("GimmicDanbo");
            }
        }
    }

    public override void UpScreenGimmic(string Name)
    {
        base.UpScreenGimmic(Name);
        switch (Name)
        {
            case "Item1":
                GimmicText("Item01_Get", 0);
                break;
            case "St03_Danbo_01":
                // Without Item1 the tap does nothing.
                if (Item.item_state.Contains("Item1"))
                {
                    Item.UseItemViewDisable(1);
                    AudioController.Play("st03_tape");
                    st03_danbo_01.SetActive(false);
                    st03_danbo_02.SetActive(true);
                    use_flg = true;
                }
                break;
            case "St03_Danbo_02":
                GimmicText("GimmicDanbo", 0);
                danbo_text_flg = true;
                break;
            case "Item2":
                GimmicText("Item02_Get", 0);
                break;
            case "St03_KeyHole":
                if (Item.item_state.Contains("Item2"))
                {
                    Item.UseItemViewDisable(2);
                    keyhole.GetComponent<Collider>().enabled = false;
                    bg03_closet.GetComponent<Collider>().enabled = true;
                    Upscreen.Show("TextUp", "TextUp");
                    // Both branches use the same text key. Only the second argument differs: 2
                    // here and 0 when Item2 is missing.
                    GimmicText("GimmicHole", 2);
                }
                else
                {
                    Upscreen.Show("TextUp", "TextUp");
                    GimmicText("GimmicHole", 0);
                }
                break;
            case "Bg03_Closet":
                // The keyhole is hidden before the clear sequence. The closet collider is enabled
                // only in the keyhole branch, so this case can only follow it.
                keyhole.SetActive(false);
                StartCoroutine("GimmicCloset");
                break;
            default:
                break;
        }
    }

    public override void TextActction(string eve)
    {
        base.TextActction(eve);
    }

    public override void BackBtnAction()
    {
        base.BackBtnAction();
        // Clear runs before danbo_text_flg is reset, so both can happen on the same back press.
        if (clear_flg)
        {
            Interface.ActionBlock(true);
            StageClear();
        }
        if (danbo_text_flg)
        {
            danbo_text_flg = false;
        }
    }

    public override void BgAction(int num)
    {
        base.BgAction(num);
    }

    private IEnumerator GimmicDanbo()
    {
        // Input is blocked for the 1.5 seconds given to the animation. Then Item2's collider is
        // switched on so Item2 can be tapped.
        Interface.ActionBlock(true);
        st03_danbo_02.GetComponent<Animation>().Play("st03_danbo_anim");
        yield return new WaitForSeconds(1.5f);
        Interface.ActionBlock(false);
        Item2.GetComponent<Collider>().enabled = true;
    }

    private IEnumerator GimmicCloset()
    {
        clear_flg = true;
        Interface.ActionBlock(true);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(1f);
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St03_Clear", 0);
        StopCoroutine("GimmicCloset");
    }
}
