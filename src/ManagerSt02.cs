/*
 * Runs a code-entry stage. Start sets com.ec_lock, sets the symbol range to six and, on first
 * visit, shows the TV. Taps on Input_0N objects cycle the Nth slot, and Btn_Ok runs InputCheck. A
 * correct code freezes the keypad, closes the panel, clears ec_lock and enables the sliding rack.
 * Tapping the rack starts GimmicSlide, which sets clear_flg so the next back press calls
 * StageClear.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt02 : GameManager
{
    public GameObject st02_screen, st02_input, bg02_slide;
    [System.Serializable]
    public struct Input
    {
        public int[] num;
        public GameObject[] sprt;
        public GameObject ok;
        /// <summary>
        /// Number of symbols each slot cycles through before wrapping to 0. Start sets it to 6.
        /// </summary>
        public int max { get; set; }
    }

    private bool clear_flg;
    public Input input;

    protected override void Start()
    {
        base.Start();
        com.ec_lock = true;
        StartCoroutine("_Start");
        input.max = 6;
        UpTVAnimation();
    }

    private IEnumerator _Start()
    {
        yield return new WaitForSeconds(3.5f);
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St02_Intro", 0);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        StopCoroutine("_Start");
    }

    public override void UpScreenGimmic(string Name)
    {
        base.UpScreenGimmic(Name);
        switch (Name)
        {
            case "Bg03_TV":
                // The TV text is repeated on tap only once UpTVAnimation has set the shared flag.
                if (com.bg03_tvflg)
                {
                    GimmicText("Gimmic_TV", 0);
                }
                break;
            case "St02_Input":
                GimmicText("Gimmic_Input", 0);
                break;
            case "Bg02_Rack_03_Slide":
                StartCoroutine("GimmicSlide");
                break;
            default:
                break;
        }
        // Handled outside the switch. A name such as "Input_03" loses its "Input_0" prefix, parses
        // to 3 and updates slot index 2.
        if (Name.Contains("Input_0"))
        {
            AudioController.Play("btn_input");
            int i;
            int.TryParse(Name.Replace("Input_0", string.Empty), out i);
            InputChange(i - 1);
        }
        if (Name == "Btn_Ok")
        {
            StartCoroutine("InputCheck");
        }
    }

    public override void TextActction(string eve)
    {
        base.TextActction(eve);
    }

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

    protected override void UpTVAnimation()
    {
        if (!com.bg03_tvflg)
        {
            GimmicText("Gimmic_TV", 0);
            st02_screen.SetActive(true);
            com.bg03_tvflg = true;
        }
    }

    /// <summary>
    /// Cycles one slot. With max 6, a value of 5 becomes 6, wraps to 0, and the sprite
    /// "tenkey_kana_00" is shown.
    /// </summary>
    public void InputChange(int num)
    {
        var s = input.sprt[num].GetComponent<SpriteManager>();
        input.num[num]++;
        if (input.num[num] == input.max)
        {
            input.num[num] = 0;
        }
        s.Change("tenkey_kana_0" + input.num[num]);
    }

    private IEnumerator InputCheck()
    {
        // The OK button is dimmed for 0.1 seconds as press feedback before the code is checked.
        input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(0.1f);
        input.ok.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        // Only the first four slots are compared, against 1, 3, 2 and 5. On a match the OK
        // collider and every slot collider are disabled, so the code cannot be changed.
        if (input.num[0] == 1 && input.num[1] == 3 && input.num[2] == 2 && input.num[3] == 5)
        {
            AudioController.Play("btn_pinpon");
            input.ok.GetComponent<Collider>().enabled = false;
            for (var i = 0; i < input.sprt.Length; i++)
            {
                input.sprt[i].GetComponent<Collider>().enabled = false;
            }
            InputAction();
        }
        else
        {
            AudioController.Play("btn_bubuu");
        }
        StopCoroutine("InputCheck");
    }

    public void InputAction()
    {
        Upscreen.Close("non");
        com.ec_lock = false;
        st02_input.GetComponent<Collider>().enabled = false;
        bg02_slide.GetComponent<Collider>().enabled = true;
    }

    private IEnumerator GimmicSlide()
    {
        clear_flg = true;
        Interface.tool.move[0].SetActive(false);
        Interface.tool.move[1].SetActive(false);
        Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(1.5f);
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St02_Clear", 0);
        StopCoroutine("GimmicSlide");
    }
}
