/*
 * Runs a stage where a hint and a six-press code open the door. Using "Item2" on the hint fades
 * the hint in and sets hint_flg, which lets ItemAction switch the memo item's text. Each keypad
 * press flashes its button, appends the button's zero-based index to input.num and counts the
 * press. On the sixth press, InputCheck compares the whole string. A match closes the keypad and
 * enables the door. A mismatch tints every button red for two seconds, then clears the string.
 * Tapping the door sets clear_flg for the back button.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Manager st08.
/// </summary>
public class ManagerSt08 : GameManager
{
    /// <summary>
    /// ヒント.
    /// </summary>
    public GameObject st08_hint;
    /// <summary>
    /// フラグヒント.
    /// </summary>
    private bool hint_flg;

    /// <summary>
    /// テンキー.
    /// </summary>
    public GameObject st08_input;
    /// <summary>
    /// Bg06_ドアオブジェクト.
    /// </summary>
    public GameObject bg06_door;

    /// <summary>
    /// フラグクリア.
    /// </summary>
    private bool clear_flg;

    /// <summary>
    /// テンキー種類.
    /// </summary>
    public Input input;
    /// <summary>
    /// Keypad state. cnt counts presses since the last check, num is the string of pressed indices,
    /// sprt holds the buttons, and max is the press count that triggers a check.
    /// </summary>
    [System.Serializable]
    public struct Input
    {
        public int cnt;
        public string num;
        public GameObject[] sprt;
        public int max { get; set; }
    }

    protected override void Start()
    {
        base.Start();
        StartCoroutine("_Start");

        // Six presses complete one code attempt.
        input.max = 6;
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
            case "Item1": GimmicText("Item01_Get", 0); break;
            case "Item2": GimmicText("Item02_Get", 0); break;

            case "St08_Input": GimmicText("Gimmic_Input", 0); break;
            case "St08_Hint":
                // The hint appears only while "Item2" is held.
                if (Item.item_state.Contains("Item2"))
                {
                    AudioController.Play("st08_pen");
                    Item.UseItemViewDisable(2);

                    StartCoroutine("GimmicHint");
                }
                break;

            case "Bg06_Door":
                StartCoroutine("GimmicOpen");
                break;

            default: break;
        }

        // "Input_01" parses to 1, and index 0 is passed on. The button index, not its label, is
        // appended to the code string.
        if (Name.Contains("Input_0"))
        {
            AudioController.Play("btn_input");
            int num = 0;
            int.TryParse(Name.Replace("Input_0", string.Empty), out num);

            StartCoroutine("InputChange", num - 1);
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

    /// <summary>
    /// Fades the hint in over one second with input blocked. After two seconds it restores input,
    /// hides the move arrows and records hint_flg before showing the hint text.
    /// </summary>
    private IEnumerator GimmicHint()
    {
        SpriteRenderer sprt = st08_hint.GetComponent<SpriteRenderer>();
        IEnumerator anim = FadeIn(sprt, 1.0f);
        StartCoroutine(anim);

        Interface.tool.upscreen_close.SetActive(false);
        Interface.ActionBlock(true);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(2);
        Interface.ActionBlock(false);
        NGUIExtention.SetActive(Interface.tool.move[0], false);
        NGUIExtention.SetActive(Interface.tool.move[1], false);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        Interface.tool.upscreen_close.SetActive(false);
        hint_flg = true;

        StopCoroutine("GimmicHint");
        StopCoroutine("FadeIn");
        GimmicText("Gimmic_Hint", 0);
    }

    /// <summary>
    /// Changes the memo item's text only after the hint is revealed and while "st08_item_memo" is
    /// on the upper screen.
    /// </summary>
    public override void ItemAction()
    {
        if (hint_flg && Upscreen.NowUpStr == "st08_item_memo")
        {
            Serifu.SelectEvent("st08_item_memo", "item");
            Serifu.TextChange(2);
        }
    }

    /// <summary>
    /// Flashes the pressed button for 0.1 seconds, then records the press. Once six have been
    /// recorded, it starts InputCheck and resets cnt to zero.
    /// </summary>
    private IEnumerator InputChange(int num)
    {
        SpriteRenderer sprt = input.sprt[num].GetComponent<SpriteRenderer>();
        sprt.color = new Color(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(0.1f);
        sprt.color = new Color(1.0f, 1.0f, 1.0f);

        input.cnt++;
        input.num += num;
        if (input.cnt == input.max)
        {
            StartCoroutine("InputCheck");
            input.cnt = 0;
        }

        yield break;
    }
    private IEnumerator InputCheck()
    {
        for (int i = 0; i < input.sprt.Length; i++)
        {
            input.sprt[i].GetComponent<Collider>().enabled = false;
        }

        // For example, pressing Input_01, Input_02, Input_02, Input_01, Input_02, Input_02 builds
        // "011011" and is accepted.
        if (input.num == "011011")
        {
            AudioController.Play("btn_pinpon");
            InputAction();
        }
        else
        {
            AudioController.Play("btn_bubuu");
            for (int i = 0; i < input.sprt.Length; i++)
            {
                input.sprt[i].GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.5f, 0.5f);
            }
            yield return new WaitForSeconds(2);
            for (int i = 0; i < input.sprt.Length; i++)
            {
                input.sprt[i].GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);
                input.sprt[i].GetComponent<Collider>().enabled = true;
            }

            // Only a wrong entry clears the string. The buttons are re-enabled just before this,
            // so a fresh six-press attempt can begin.
            input.num = string.Empty;
        }

        StopCoroutine("InputCheck");
    }

    public void InputAction()
    {
        Upscreen.Close("non");
        st08_input.GetComponent<Collider>().enabled = false;
        bg06_door.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Sets clear_flg, locks the move arrows and menu, and shows the clear text after one second.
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
        GimmicText("St08_Clear", 0);

        StopCoroutine("GimmicOpen");
    }
}
