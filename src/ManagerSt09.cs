/*
 * Runs a stage with two locks. The three memo pickups set one flag each. Once all three flags are
 * set, tapping a memo while another memo item is still held consumes items 1 to 3 and grants item
 * 5. Using "Item4" on the keyhole enables the Bg04 door, and tapping that door sets clear_flg, so
 * the next back-button press calls StageClear. A separate keypad of four wheels (0 to 9) checks
 * its code on Btn_Ok. A match disables the keypad and enables the bg01_door02 collider.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Manager st09.
/// </summary>
public class ManagerSt09 : GameManager
{
    /// <summary>
    /// テンキー.
    /// </summary>
    public GameObject st09_input;
    /// <summary>
    /// Bg01_ドアオブジェクト.
    /// </summary>
    public GameObject bg01_door02;

    /// <summary>
    /// Collider target for the key. The keyhole case disables it once "Item4" is used.
    /// </summary>
    public GameObject st09_keyhole;
    /// <summary>
    /// Disabled until the key is used. Its tap name, "Bg04_Door", starts GimmicOpen.
    /// </summary>
    public GameObject Bg04_Door;

    /// <summary>
    /// フラグクリア.
    /// </summary>
    private bool clear_flg;

    /// <summary>
    /// メモフラグ1.
    /// </summary>
    private bool memo_flg01;
    /// <summary>
    /// メモフラグ2.
    /// </summary>
    private bool memo_flg02;
    /// <summary>
    /// メモフラグ3.
    /// </summary>
    private bool memo_flg03;

    /// <summary>
    /// テンキー種類.
    /// </summary>
    public Input input;
    /// <summary>
    /// Keypad state, following the same pattern as the other stages: wheel values in num, wheel
    /// objects in sprt at the same index, the OK button, and the wrap value max.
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

        input.max = 10;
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
            // Picking up a memo sets its flag before showing the pickup text.
            case "Item1": memo_flg01 = true; GimmicText("Item01_Get", 0); break;
            case "Item2": memo_flg02 = true; GimmicText("Item02_Get", 0); break;
            case "Item3": memo_flg03 = true; GimmicText("Item03_Get", 0); break;

            case "St09_Input": GimmicText("Gimmic_Input", 0); break;

            case "Item4": GimmicText("Item04_Get", 0); break;
            // With "Item4" held, this shows the success text, consumes item 4, and swaps the
            // active collider from the keyhole to the Bg04 door. Without it, only the hint text is
            // shown.
            case "St09_KeyHole":
                if (Item.item_state.Contains("Item4"))
                {
                    Upscreen.Show("TextUp", "TextUp");
                    GimmicText("Gimmic_Hole", 2);

                    Item.UseItemViewDisable(4);
                    st09_keyhole.GetComponent<Collider>().enabled = false;
                    Bg04_Door.GetComponent<Collider>().enabled = true;
                }
                else
                {
                    Upscreen.Show("TextUp", "TextUp");
                    GimmicText("Gimmic_Hole", 0);
                }
                break;

            case "Up_Memo_01":
                // Merging needs all three memo pickups. It also needs at least one of the other
                // two memos still in the item state. For example, tapping Up_Memo_01 while holding
                // "Item3" succeeds, but tapping it while holding only "Item1" shows the plain memo
                // text.
                if (memo_flg01 && memo_flg02 && memo_flg03)
                {
                    if (Item.item_state.Contains("Item2") || Item.item_state.Contains("Item3"))
                    {
                        Item.UseItemViewDisable(1);
                        Item.UseItemViewDisable(2);
                        Item.UseItemViewDisable(3);
                        // Items 1 to 3 are consumed together, and the combined memo is given as
                        // item 5.
                        Item.ItemGet(5, "st09_item_memo_04", true);
                        GimmicText("Item05_Get", 0);
                    }
                    else
                    {
                        GimmicText("Gimmic_Memo", 0);
                    }
                }
                else
                {
                    GimmicText("Gimmic_Memo", 0);
                }

                break;
            case "Up_Memo_02":
                if (memo_flg01 && memo_flg02 && memo_flg03)
                {
                    if (Item.item_state.Contains("Item1") || Item.item_state.Contains("Item3"))
                    {
                        Item.UseItemViewDisable(1);
                        Item.UseItemViewDisable(2);
                        Item.UseItemViewDisable(3);
                        Item.ItemGet(5, "st09_item_memo_04", true);
                        GimmicText("Item05_Get", 0);
                    }
                    else
                    {
                        GimmicText("Gimmic_Memo", 0);
                    }
                }
                else
                {
                    GimmicText("Gimmic_Memo", 0);
                }
                break;
            case "Up_Memo_03":
                if (memo_flg01 && memo_flg02 && memo_flg03)
                {
                    if (Item.item_state.Contains("Item1") || Item.item_state.Contains("Item2"))
                    {
                        Item.UseItemViewDisable(1);
                        Item.UseItemViewDisable(2);
                        Item.UseItemViewDisable(3);
                        Item.ItemGet(5, "st09_item_memo_04", true);
                        GimmicText("Item05_Get", 0);
                    }
                    else
                    {
                        GimmicText("Gimmic_Memo", 0);
                    }
                }
                else
                {
                    GimmicText("Gimmic_Memo", 0);
                }
                break;

            case "Bg04_Door":
                StartCoroutine("GimmicOpen");
                break;

            default: break;
        }

        // "Input_04" becomes 4, which is wheel index 3.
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
    /// Advances one wheel and wraps it at max. A wheel at 9 becomes 0 and shows "tenkey_num_00".
    /// </summary>
    public void InputChange(int num)
    {
        SpriteManager spm = input.sprt[num].GetComponent<SpriteManager>();

        input.num[num]++;

        if (input.num[num] == input.max)
        {
            input.num[num] = 0;
        }

        spm.Change("tenkey_num_0" + input.num[num]);
    }

    private IEnumerator InputCheck()
    {
        // 暗転
        input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(0.1f);
        input.ok.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);

        // The wheels must read 8, 6, 4, 3. A match plays the correct chime and freezes the OK
        // button and all wheels. Any other entry plays the error sound and leaves the wheels as
        // they are.
        if (input.num[0] == 8 && input.num[1] == 6 && input.num[2] == 4 && input.num[3] == 3)
        {
            AudioController.Play("btn_pinpon");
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

        StopCoroutine("InputCheck");
    }

    /// <summary>
    /// Closes the upper screen, disables the keypad object and enables the bg01_door02 collider.
    /// </summary>
    public void InputAction()
    {
        Upscreen.Close("non");
        st09_input.GetComponent<Collider>().enabled = false;
        bg01_door02.GetComponent<Collider>().enabled = true;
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
        GimmicText("St09_Clear", 0);

        StopCoroutine("GimmicOpen");
    }
}
