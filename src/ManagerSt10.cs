/*
 * Runs a stage where a rotating dial opens a sliding rack. Both note taps toggle the two books
 * between closed and open, and the back button returns them to closed. Using "Item1" on the water
 * consumes it and grants item 2. Each dial tap turns a wheel 45 degrees and counts the step modulo
 * 8, and Btn_Ok checks the three wheel counts. A match closes the keypad, clears com.ec_lock and
 * enables the slide. Tapping the slide sets clear_flg, so the next back-button press calls
 * StageClear.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Manager st10.
/// </summary>
public class ManagerSt10 : GameManager
{
    /// <summary>
    /// 本９.
    /// </summary>
    public GameObject book_01;
    /// <summary>
    /// 本１０.
    /// </summary>
    public GameObject book_02;
    /// <summary>
    /// 本９開く.
    /// </summary>
    public GameObject book_01_open;
    /// <summary>
    /// 本１０開く.
    /// </summary>
    public GameObject book_02_open;
    /// <summary>
    /// フラグ本.
    /// </summary>
    private bool book_tgl;

    /// <summary>
    /// テンキー.
    /// </summary>
    public GameObject st10_input;
    /// <summary>
    /// Bg02_スライドオブジェクト.
    /// </summary>
    public GameObject bg02_slide;

    /// <summary>
    /// フラグクリア.
    /// </summary>
    private bool clear_flg;

    /// <summary>
    /// テンキー種類.
    /// </summary>
    public Input input;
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
        // com.ec_lock is set here and cleared only in InputAction.
        com.ec_lock = true;
        StartCoroutine("_Start");

        // Eight steps of 45 degrees make a full turn, so each wheel count stays in the range 0 to
        // 7.
        input.max = 8;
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

            // Both notes call GimmicBook, so tapping either one flips both books together.
            case "Up_Note_01": GimmicBook(); break;
            case "Up_Note_02": GimmicBook(); break;

            case "St10_Water":
                // With "Item1" held, this consumes it and grants item 2. Without it, only the
                // water hint is shown.
                if (Item.item_state.Contains("Item1"))
                {
                    AudioController.Play("st10_water");

                    Item.UseItemViewDisable(1);
                    Item.ItemGet(2, "st10_item_note_02", true);
                    GimmicText("Item02_Get", 0);
                }
                else
                {
                    Upscreen.Show("TextUp", "TextUp");
                    GimmicText("Gimmic_Water", 0);
                }
                break;

            case "Bg02_Rack_03_Slide":
                StartCoroutine("GimmicSlide");
                break;

            case "St10_Input": GimmicText("Gimmic_Input", 0); break;

            default: break;
        }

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

        // Leaving the view always restores the closed books, so book_tgl is false whenever the
        // next view opens.
        if (book_tgl)
        {
            book_01.SetActive(true);
            book_02.SetActive(true);
            book_01_open.SetActive(false);
            book_02_open.SetActive(false);
            book_tgl = false;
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

    /// <summary>
    /// Toggles book_tgl and shows either the closed pair or the open pair, never a mix of the two.
    /// </summary>
    public void GimmicBook()
    {
        if (!book_tgl)
        {
            book_01.SetActive(false);
            book_02.SetActive(false);
            book_01_open.SetActive(true);
            book_02_open.SetActive(true);
            book_tgl = true;
        }
        else
        {
            book_01.SetActive(true);
            book_02.SetActive(true);
            book_01_open.SetActive(false);
            book_02_open.SetActive(false);
            book_tgl = false;
        }
    }

    /// <summary>
    /// Adds 45 degrees to the wheel's z rotation and counts one step. For example, the eighth step
    /// makes the count 8, which equals max, so the count becomes 0 and z is set back to 0.
    /// </summary>
    public void InputChange(int num)
    {
        float x = input.sprt[num].transform.localEulerAngles.x;
        float y = input.sprt[num].transform.localEulerAngles.y;
        float z = input.sprt[num].transform.localEulerAngles.z;

        input.num[num]++;
        input.sprt[num].transform.localEulerAngles = new Vector3(x, y, z + 45);

        if (input.num[num] == input.max)
        {
            input.num[num] = 0;
            input.sprt[num].transform.localEulerAngles = new Vector3(x, y, 0);
        }
    }

    private IEnumerator InputCheck()
    {
        input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(0.1f);
        input.ok.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);

        // Each wheel accepts two counts four steps apart, meaning the same angle or one turned by
        // 180 degrees. Wheel 0 accepts 1 or 5, wheel 1 accepts 0 or 4, and wheel 2 accepts 2 or 6.
        // Any failing wheel plays the error sound.
        if (input.num[0] == 1 || input.num[0] == 5)
        {
            if (input.num[1] == 0 || input.num[1] == 4)
            {
                if (input.num[2] == 2 || input.num[2] == 6)
                {
                    AudioController.Play("btn_pinpon");
                    // Disabling the OK button and every wheel collider locks the accepted dial in
                    // place.
                    input.ok.GetComponent<Collider>().enabled = false;
                    for (int i = 0; i < input.sprt.Length; i++)
                    {
                        input.sprt[i].GetComponent<Collider>().enabled = false;
                    }

                    InputAction();
                }
                else
                {
                    AudioController.Play("btn_bubuu");
                }
            }
            else
            {
                AudioController.Play("btn_bubuu");
            }
        }
        else
        {
            AudioController.Play("btn_bubuu");
        }

        StopCoroutine("InputCheck");
    }

    /// <summary>
    /// Closes the upper screen, clears com.ec_lock, disables the keypad object and enables the
    /// slide collider.
    /// </summary>
    public void InputAction()
    {
        Upscreen.Close("non");
        com.ec_lock = false;
        st10_input.GetComponent<Collider>().enabled = false;
        bg02_slide.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Sets clear_flg, locks the move arrows and menu, and waits 1.5 seconds before showing the
    /// clear text.
    /// </summary>
    private IEnumerator GimmicSlide()
    {
        clear_flg = true;
        NGUIExtention.SetActive(Interface.tool.move[0], false);
        NGUIExtention.SetActive(Interface.tool.move[1], false);
        Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(1.5f);
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St10_Clear", 0);

        StopCoroutine("GimmicSlide");
    }
}
