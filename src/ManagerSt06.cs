/*
 * Runs one escape stage through a chain of gated puzzles. A tap name reaches UpScreenGimmic, which
 * either shows text or starts a coroutine. The smoke can only be cleared while "Item1" is held.
 * Clearing it sets smoke_flg, which changes the mirror text. The keypad has one wheel per digit:
 * each tap advances a wheel through 0 to max-1, and Btn_Ok compares the wheels. A match closes the
 * keypad and enables the door collider. Tapping the door sets clear_flg, and the next back-button
 * press then calls StageClear.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Manager st06.
/// </summary>
public class ManagerSt06 : GameManager
{
    /// <summary>
    /// 煙.
    /// </summary>
    public GameObject st06_smoke;

    /// <summary>
    /// ダミー煙.
    /// </summary>
    public GameObject st06_smoke_dummy;

    /// <summary>
    /// テンキー.
    /// </summary>
    public GameObject st06_input;

    /// <summary>
    /// Bg05_ドアオブジェクト.
    /// </summary>
    public GameObject bg05_door;

    /// <summary>
    /// フラグ煙.
    /// </summary>
    private bool smoke_flg;

    /// <summary>
    /// フラグクリア.
    /// </summary>
    private bool clear_flg;

    /// <summary>
    /// テンキー種類.
    /// </summary>
    public Input input;
    /// <summary>
    /// Keypad state. num holds the current value of each wheel and sprt holds the matching wheel
    /// objects, with the same index in both. ok is the confirm button, and max is the wrap point
    /// set in Start.
    /// </summary>
    [System.Serializable]
    public struct Input
    {
        public int[] num;
        public GameObject[] sprt;
        public GameObject ok;
        public int max { get; set; }
    }

    protected override void Start()
    {
        base.Start();
        StartCoroutine("_Start");

        // With max at 10, InputChange cycles each wheel through 0 to 9.
        input.max = 10;
    }
    /// <summary>
    /// Waits 3.5 seconds after the stage starts, then shows both move arrows and switches off the
    /// tk2d collider so taps reach the scene.
    /// </summary>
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
            // Clearing the smoke needs "Item1" in the item state. Without it, the tap does nothing
            // beyond the base handling.
            case "St06_Smoke":
                if (Item.item_state.Contains("Item1"))
                {
                    AudioController.Play("st06_swipe");
                    Item.UseItemViewDisable(1);

                    StartCoroutine("GimmicSmoke");
                }
                break;
            case "Bg05_Mirror":
                // The mirror shows text index 0 while the smoke is present and index 2 once
                // GimmicSmoke has set smoke_flg.
                if (!smoke_flg)
                {
                    GimmicText("Gimmic_Mirror", 0);
                }
                else
                {
                    GimmicText("Gimmic_Mirror", 2);
                }
                break;
            case "Bg05_Door":
                StartCoroutine("GimmicOpen");
                break;

            case "St06_Input": GimmicText("Gimmic_Input", 0); break;

            default: break;
        }

        // Wheel buttons are matched by name. For "Input_03", removing "Input_0" leaves "3", which
        // parses to 3 and becomes wheel index 2.
        if (Name.Contains("Input_0"))
        {
            AudioController.Play("btn_input");
            int num = 0;
            int.TryParse(Name.Replace("Input_0", string.Empty), out num);

            InputChange(num - 1);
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

        // clear_flg is set only by GimmicOpen, so the stage ends only on the first back press
        // after the door has been used.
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
    /// Advances one wheel and redraws its sprite. For example, a wheel at 9 goes to 10, which
    /// equals max, so it resets to 0 and shows "tenkey_alpha_00".
    /// </summary>
    public void InputChange(int num)
    {
        SpriteManager spm = input.sprt[num].GetComponent<SpriteManager>();

        input.num[num]++;

        if (input.num[num] == input.max)
        {
            input.num[num] = 0;
        }

        spm.Change("tenkey_alpha_0" + input.num[num]);
    }

    private IEnumerator InputCheck()
    {
        // 暗転
        input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(0.1f);
        input.ok.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);

        // Success requires the four wheels to read 1, 0, 4, 2. Any other entry only flashes the OK
        // button and leaves the wheels active.
        if (input.num[0] == 1 && input.num[1] == 0 && input.num[2] == 4 && input.num[3] == 2)
        {
            // Disabling the OK collider and every wheel collider freezes the accepted code before
            // InputAction opens the door.
            input.ok.GetComponent<Collider>().enabled = false;
            for (int i = 0; i < input.sprt.Length; i++)
            {
                input.sprt[i].GetComponent<Collider>().enabled = false;
            }

            InputAction();
        }

        StopCoroutine("InputCheck");
    }

    public void InputAction()
    {
        Upscreen.Close("non");
        st06_input.GetComponent<Collider>().enabled = false;
        bg05_door.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Fades out the smoke over one second. During that time, input is blocked and the tk2d
    /// collider is on. After two seconds it unblocks input, hides the move arrows, removes both
    /// smoke objects, sets smoke_flg and shows the cleared-mirror text.
    /// </summary>
    private IEnumerator GimmicSmoke()
    {
        SpriteRenderer sprt = st06_smoke.GetComponent<SpriteRenderer>();
        IEnumerator anim = FadeOut(sprt, 1.0f);
        StartCoroutine(anim);

        Interface.ActionBlock(true);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(2);
        Interface.ActionBlock(false);
        NGUIExtention.SetActive(Interface.tool.move[0], false);
        NGUIExtention.SetActive(Interface.tool.move[1], false);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        st06_smoke.SetActive(false);
        st06_smoke_dummy.SetActive(false);
        smoke_flg = true;

        StopCoroutine("GimmicSmoke");
        StopCoroutine("FadeOut");
        GimmicText("Gimmic_Mirror", 2);
    }
    /// <summary>
    /// Sets clear_flg first, so that the back button ends the stage from here on. It then locks the
    /// move arrows and the menu, and shows the clear text after one second.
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
        GimmicText("St06_Clear", 0);

        StopCoroutine("GimmicOpen");
    }
}
