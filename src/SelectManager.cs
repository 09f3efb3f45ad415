/*
 * Builds the stage select screen and loads the chosen stage. Start hides several ad formats, shows
 * another, and unlocks buttons from saved progress. A button's name gives its stage number, which
 * StageSelect turns into a two-digit scene name after the fade-out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SelectManager : GameManager
{

    public GameObject[] StageActive, StageClear, StageBtn;

    protected override void Start()
    {
        base.Start();
        Singleton<AdManager>.Instance.NendBannerHide("");
        Singleton<AdManager>.Instance.IconHide();
        Singleton<AdManager>.Instance.RectangleHide("");
        Singleton<AdManager>.Instance.GoodAdShow();
        StageBtn[0].SetActive(true);

        // A saved key "StageNo{i+1}" marks stage i+1 as cleared: its clear mark is shown and the
        // next stage's button is unlocked. The i < 24 check stops at the 25th stage, which has no
        // following button.
        for (int i = 0; i < 25; i++)
        {
            if (PlayerPrefs.HasKey("StageNo" + (i + 1)))
            {
                StageClear[i].GetComponent<UISprite>().enabled = true;
                if (i < 24)
                {
                    StageBtn[i + 1].SetActive(true);
                }
            }
        }
    }

    public override void UpScreenGimmic(string Name)
    {
        base.UpScreenGimmic(Name);
        switch (Name)
        {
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
    }

    public override void BgAction(int num)
    {
        base.BgAction(num);
    }

    public void PreStageSelect(GameObject obj)
    {
        int num;
        int.TryParse(obj.name.Replace("Select_Btn_", string.Empty), out num);
        StartCoroutine("StageSelect", num);
    }

    private IEnumerator StageSelect(int stage_num)
    {
        // For example, stage 7 gives ten 0 and one 7, loading "st07". Stage 12 loads "st12".
        var ten = stage_num / 10 % 10;
        var one = stage_num / 1 % 10;
        var fade = Interface.StageFadeOut();
        AudioController.Play("btn_imp");
        yield return StartCoroutine(fade);
        SceneManager.LoadScene("st" + ten + one);
        StopCoroutine("StageSelect");
    }
}
