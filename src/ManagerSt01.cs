/*
 * Runs the first stage. After a 3.5-second wait it shows the intro text with the tap button shown
 * and the upper-screen close button hidden. The first back press opens a two-page tutorial, which
 * PageNext, PageBack and PageClose step through. Tapping St01_Towel_01 swaps the towel sprites and
 * starts GimmicTowel, which fades the second towel out and sets clear_flg. The next back press
 * after that runs StageClear.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt01 : GameManager
{
    [System.Serializable]
    public struct Tuto
    {
        public GameObject obj, Pg1, Pg2;
        /// <summary>
        /// Set on the first back press, so the tutorial opens only once.
        /// </summary>
        public bool flg;
    }

    public Tuto tuto;

    public GameObject towel_01, towel_02;

    /// <summary>
    /// Set when the towel fade finishes. BackBtnAction reads it to trigger StageClear.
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
        Upscreen.Show("TextUp", "TextUp");
        Interface.tool.btn_tap.SetActive(true);
        Interface.tool.upscreen_close.SetActive(false);
        GimmicText("St01_Intro", 0);
        // The full-screen tk2d collider is switched off here, on again while the tutorial is open,
        // and off again by PageClose.
        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        StopCoroutine("_Start");
    }

    public override void UpScreenGimmic(string Name)
    {
        base.UpScreenGimmic(Name);
        switch (Name)
        {
            case "St01_Towel_01":
                AudioController.Play("st01_towel");
                towel_01.SetActive(false);
                towel_02.SetActive(true);
                StartCoroutine("GimmicTowel");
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
        if (!tuto.flg)
        {
            // The lower banner and the top and bottom toolbars are hidden while the tutorial is
            // shown. PageClose restores all three.
            Singleton<AdManager>.Instance.BannerHide("下段バナー");
            Interface.tool.top.SetActive(false);
            Interface.tool.bottom.SetActive(false);
            Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
            tuto.obj.SetActive(true);
            tuto.Pg1.SetActive(true);
            tuto.flg = true;
        }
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

    public void PageNext()
    {
        AudioController.Play("btn_tap");
        tuto.Pg1.SetActive(false);
        tuto.Pg2.SetActive(true);
    }

    public void PageBack()
    {
        AudioController.Play("btn_tap");
        tuto.Pg1.SetActive(true);
        tuto.Pg2.SetActive(false);
    }

    public void PageClose()
    {
        AudioController.Play("btn_close");
        Singleton<AdManager>.Instance.BannerShow("下段バナー");
        Interface.tool.top.SetActive(true);
        Interface.tool.bottom.SetActive(true);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        // Closing the tutorial also lifts the action block, so input is open again once the pages
        // are hidden.
        Interface.ActionBlock(false);
        tuto.Pg1.SetActive(false);
        tuto.Pg2.SetActive(false);
        tuto.obj.SetActive(false);
    }

    private IEnumerator GimmicTowel()
    {
        Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
        Interface.ActionBlock(true);
        // The enumerator is run with yield return, so GimmicTowel resumes only after the
        // one-second fade completes.
        var fade = FadeOut(towel_02.GetComponent<SpriteRenderer>(), 1.0f);
        yield return StartCoroutine(fade);
        StopCoroutine(fade);
        clear_flg = true;
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St01_Clear", 0);
        StopCoroutine("GimmicTowel");
    }
}
