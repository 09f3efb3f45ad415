/*
 * Opening scene controller built on GameManager. It starts the opening music, waits one second,
 * then calls OpeningGimmic. Each call reveals Text[cnt] for cnt 0 to 3. At step 4 it fades the
 * music out over two seconds and starts the move to the first stage.
 */
using UnityEngine;
using System.Collections;

public class Opening : GameManager
{

    int cnt;
    public TweenAlpha[] Text;

    //初期化
    protected override void Start()
    {
        base.Start();
        StartCoroutine("_Start");
        AudioController.PlayMusic("openning");
    }

    IEnumerator _Start()
    {
        // The one-second wait delays the first text after the scene starts.
        yield return new WaitForSeconds(1.0f);

        OpeningGimmic();
        StopCoroutine("_Start");
    }

    //自動進行（send message 受取り処理）
    public override void UpScreenGimmic(string Name)
    {
        base.UpScreenGimmic(Name);

        // No names are handled here, so every name falls through to the base handling only.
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

    //  ##########################################################################   //


    public void OpeningGimmic()
    {
        // Steps 0 to 3 enable Text[0] to Text[3], so Text needs at least four entries.
        if (cnt == 0)
        {
            Text[0].enabled = true;
            cnt++;
        }
        else if (cnt == 1)
        {
            Text[1].enabled = true;
            cnt++;
        }
        else if (cnt == 2)
        {
            Text[2].enabled = true;
            cnt++;
        }
        else if (cnt == 3)
        {
            Text[3].enabled = true;
            cnt++;
        }
        else if (cnt == 4)
        {
            AudioController.StopMusic(2.0f);
            // StartCoroutine by name looks up SceneMove on this component and passes "st01" as its
            // argument.
            StartCoroutine("SceneMove", "st01");
        }
    }
}
