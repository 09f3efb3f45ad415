/*
 * Title screen controller built on GameManager. Start plays the title music, shows the ActPackage
 * panel when EnableDisplay allows it, and lights up the collection icons the player has unlocked
 * in PlayerPrefs. The button handlers play a sound and switch between the two collection pages.
 * The start and select handlers hide the escape banner, then hand the scene change to Btn.
 */
using UnityEngine;

public class TitleManager : GameManager
{
    public ActPackage actpackage;
   
    public AdEscapeBaner escape;
    
    public CollectionSet collection;

    /// <summary>
    /// Groups the collection UI. chara and obj hold one icon per stage, with index 0 for stage 1,
    /// so each array needs at least 25 entries.
    /// </summary>
    [System.Serializable]
    public struct CollectionSet
    {
        public UI2DSprite[] chara;
        public UI2DSprite[] obj;
        public GameObject Page_01;
        public GameObject Page_02;
        public GameObject base_obj;
    }
  

    //初期化
    protected override void Start()
    {
        base.Start();
        AudioController.PlayMusic("bse");
        if (actpackage.EnableDisplay()) actpackage.Display();

        // Unlocked icons are set to opaque white. Locked icons keep whatever color the scene gives
        // them.
        for (int i = 0; i < 25; i++)
        {
            // A character icon unlocks once a "StageNo" key for that stage exists, which is the
            // key StageSave writes.
            if (PlayerPrefs.HasKey("StageNo" + (i + 1)))
            {
                collection.chara[i].color = new Color(1, 1, 1, 1);
            }
            // Items 14 and 15 (indices 13 and 14) unlock as a pair. Both light up only when both
            // Collection_14 and Collection_15 are "get".
            if (i == 13 || i == 14)
            {
                if (PlayerPrefs.GetString("Collection_14", "not") == "get" && PlayerPrefs.GetString("Collection_15", "not") == "get")
                {
                    collection.obj[i].color = new Color(1, 1, 1, 1);
                }
            }
            else
            {
                // A missing key defaults to "not", so an unset item stays as it is.
                if (PlayerPrefs.GetString("Collection_" + (i + 1), "not") == "get")
                {
                    collection.obj[i].color = new Color(1, 1, 1, 1);
                }
            }
        }
    }

    //自動進行（send message 受取り処理）
    public override void UpScreenGimmic(string Name)
    {
        base.UpScreenGimmic(Name);

        switch (Name)
        {

            default:
                break;
        }
    }



    //テキストアクション
    public override void TextActction(string eve)
    {
        base.TextActction(eve);
    }

    //戻るボタンアクション
    public override void BackBtnAction()
    {
        base.BackBtnAction();
    }

    //センサー処理からの処理（演出）
    public override void BgAction(int num)
    {
        base.BgAction(num);
    }


    //##########################################################################################################//

    //説明
    public void PreClose()
    {
        AudioController.Play("btn_close");
        actpackage.Close();
    }

    //コレクション
    public void PreCollection()
    {
        AudioController.Play("btn_tap");
        collection.base_obj.SetActive(true);
        collection.Page_01.SetActive(true);
        // The escape banner stays hidden while the collection is open, and Collection_Home shows
        // it again.
        escape.Hide();
    }

    public void Collection_Next()
    {
        AudioController.Play("btn_tap");
        collection.Page_01.SetActive(false);
        collection.Page_02.SetActive(true);
    }

    public void Collection_Back()
    {
        AudioController.Play("btn_tap");
        collection.Page_01.SetActive(true);
        collection.Page_02.SetActive(false);
    }

    public void Collection_Home()
    {
        AudioController.Play("btn_close");
        collection.base_obj.SetActive(false);
        // Closing hides both pages, so the next PreCollection starts on page one.
        collection.Page_01.SetActive(false);
        collection.Page_02.SetActive(false);
        escape.Show();
    }


    //スタートボタン
    public void Title_Start()
    {
        escape.Hide();
        Btn.GoStart();
    }


    //セレクトボタン
    public void Title_Select()
    {
        escape.Hide();

        Btn.GoSelect();
    }
}
