/*
 * Plays the ending sequence as a state machine driven by a counter. Start starts the opening
 * music, and one second later _Start makes the first OpeningGimmic call. Each later call runs the
 * step that cnt selects: it enables text fades, ending images, a screen fade, the result display
 * and finally the three buttons. Step 5 hands off to InvokeAction01, which switches to the ending
 * track and advances cnt itself after a one-second delay.
 */
using UnityEngine;
using System.Collections;

public class Ending_02 : GameManager
{
    /// <summary>
    /// Current step of OpeningGimmic, starting at 0. It reaches 18 after the last step, and from
    /// then on calls do nothing.
    /// </summary>
    private int cnt;
    /// <summary>
    /// OpeningGimmic indexes this from 0 through 9, so it needs at least ten entries.
    /// </summary>
    public TweenAlpha[] Text;

    public GameObject Ending;
    public TweenAlpha Result;
    public GameObject Btn_Base01;
    public GameObject Btn_Base02;
    public GameObject Btn_Base03;

    public TweenAlpha ending_01,ending_02,ending_03;

    public TweenAlpha ending_obj_01, ending_obj_02;

    public TweenPosition Fade_01;
    
    public TweenPosition Fade_02;
    
    public TweenAlpha Fade_03;
    
    protected override void Start ()
	{
        base.Start();
        StartCoroutine("_Start");
        AudioController.PlayMusic("openning");
	}

    private IEnumerator _Start()
    {
        yield return new WaitForSeconds(1f);
        OpeningGimmic();
        StopCoroutine("_Start");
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

    /// <summary>
    /// Steps 0–3, 6–7, 9–10 and 12–13 each enable one text tween in array order, so the ten texts
    /// appear in four groups separated by the ending images.
    /// </summary>
    public void OpeningGimmic()
    {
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
            AudioController.StopMusic(0.2f);
            ending_01.enabled = true; 
            cnt++;
        }
        else if (cnt == 5)
        {
            // cnt is not advanced here. InvokeAction01 advances it to 6 after the one-second
            // delay.
            Invoke("InvokeAction01",1f);
        }
        else if (cnt == 6)
        {
            Text[4].enabled = true;
            cnt++;
        }
        else if (cnt == 7)
        {
            Text[5].enabled = true;
            cnt++;
        }
        else if (cnt == 8)
        {
            ending_02.enabled = true;
            ending_obj_02.enabled = true; 
            cnt++;
        }
        else if (cnt == 9)
        {
            Text[6].enabled = true;
            cnt++;
        }
        else if (cnt == 10)
        {
            Text[7].enabled = true;
            cnt++;
        }
        else if (cnt == 11)
        {
            ending_03.enabled = true;
            cnt++;
        }
        else if (cnt == 12)
        {
            Text[8].enabled = true;
            cnt++;
        }
        else if (cnt == 13)
        {
            Text[9].enabled = true;
            cnt++;
        }
        else if (cnt == 14)
        {
            Fade_01.enabled = true; 
            Fade_02.enabled = true; 
            Fade_03.enabled = true; 
            cnt++;
        }
        else if (cnt == 15)
        {
            // Step 15 does no work of its own. It advances and recurses, so the same call enables
            // the Result tween as step 16.
            cnt++;
            OpeningGimmic();
        }
        else if (cnt == 16)
        {
            Result.enabled = true; 
            cnt++;
        }
        else if (cnt == 17)
        {
            Btn_Base01.SetActive(true);
            Btn_Base02.SetActive(true);
            Btn_Base03.SetActive(true);
            cnt++;
        }
    }

    private void InvokeAction01()
    {
        AudioController.PlayMusic("ending");
        ending_obj_01.enabled = true;
        cnt++;
    }
}
