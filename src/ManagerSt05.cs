/*
 * Runs a four-digit code stage. Taps on Input_0N objects cycle the Nth digit from 0 to 9, and
 * Btn_Ok runs InputCheck, which accepts 3, 5, 9, 9. A correct code freezes the keypad, closes the
 * panel and enables the door. Tapping the door starts GimmicOpen, which plays the child animation
 * and sets clear_flg, so the next back press calls StageClear. The TV text is shown on tap only
 * when com.bg03_tvflg is set.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt05 : GameManager
{
    public GameObject st05_screen, st05_input, bg07_door;
    public Animation st05_child;
    [System.Serializable]
    public struct Input
    {
        public int[] num;
        public GameObject[] sprt;
        public GameObject ok;
        public int max { get; set; }
    }

    private bool clear_flg;
    public Input input;

    protected override void Start()
    {
        base.Start();
        StartCoroutine("_Start");
        // Ten symbols per slot, so each slot holds a digit from 0 to 9.
        input.max = 10;
    }

    private IEnumerator _Start()
    {
        yield return new WaitForSeconds(3.5f);
        Interface.tool.move[0].SetActive(true);
        Interface.tool.move[1].SetActive(true);
        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        StopCoroutine("_Start");
    }

    public override void UpScreenGimmic(string Name)
    {
        base.UpScreenGimmic(Name);
        switch (Name)
        {
            case "Bg03_TV":
                if (com.bg03_tvflg)
                {
                    GimmicText("Gimmic_TV", 0);
                }
                break;
            case "Item1":
                GimmicText("Item01_Get", 0);                
                break;
            case "St05_Input":
                GimmicText("Gimmic_Input", 0);
                break;
            case "Bg07_Door":
                StartCoroutine("GimmicOpen");
                break;
            default:
                break;
        }
        if (Name.Contains("Input_0"))
        {
            AudioController.Play("btn_input");
            int i;
            // "Input_01" parses to 1 and updates slot index 0. The prefix check sits outside the
            // switch, so it runs regardless of which case matched.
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
            st05_screen.SetActive(true);
            com.bg03_tvflg = true;
        }
    }

    /// <summary>
    /// With max 10, a slot at 9 goes to 10, wraps to 0 and shows "tenkey_num_00". A slot at 2
    /// becomes 3 and shows "tenkey_num_03".
    /// </summary>
    public void InputChange(int num)
    {
        var s = input.sprt[num].GetComponent<SpriteManager>();
        input.num[num]++;
        if (input.num[num] == input.max)
        {
            input.num[num] = 0;
        }
        s.Change("tenkey_num_0" + input.num[num]);
    }

    private IEnumerator InputCheck()
    {
        // Dimmed for 0.1 seconds as press feedback before the check runs.
        input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(0.1f);
        input.ok.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        // Only slots 0 to 3 are compared. On a match the OK collider and every slot collider are
        // disabled, so the accepted code stays fixed.
        if (input.num[0] == 3 && input.num[1] == 5 && input.num[2] == 9 && input.num[3] == 9)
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
        st05_input.GetComponent<Collider>().enabled = false;
        // The door collider is enabled here, after the code is accepted.
        bg07_door.GetComponent<Collider>().enabled = true;
    }

    private IEnumerator GimmicOpen()
    {
        // clear_flg is set at the start of the coroutine, so a back press during the 1.5-second
        // animation wait already calls StageClear.
        clear_flg = true;
        Interface.tool.move[0].SetActive(false);
        Interface.tool.move[1].SetActive(false);
        Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;        
        st05_child.Play("st05_child_anim");
        yield return new WaitForSeconds(1.5f);
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St05_Clear", 0);
        StopCoroutine("GimmicOpen");
    }
}
