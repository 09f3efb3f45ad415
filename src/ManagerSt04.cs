/*
 * Runs a stage with one item. Tapping Up_Seat gives item 1, the coin, and hides the seat. Using
 * Item1 on the keyhole enables the rack collider, and tapping the rack hides the keyhole and hand
 * and starts GimmicShoes. That coroutine sets clear_flg, so the next back press calls StageClear.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt04 : GameManager
{
    public GameObject st04_seat, st04_hand, st04_keyhole;
    public GameObject rack_03;

    private  bool clear_flg;

    protected override void Start()
    {
        base.Start();
        StartCoroutine("_Start");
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
            // Both chocolate objects show the same text.
            case "St04_Choco_01":
                Upscreen.Show("TextUp", "TextUp");
                GimmicText("Gimmic_Choco", 0);        
                break;
            case "St04_Choco_02":
                Upscreen.Show("TextUp", "TextUp");
                GimmicText("Gimmic_Choco", 0); 
                break;
            case "St04_Hand":
                Upscreen.Show("TextUp", "TextUp");
                GimmicText("Gimmic_Hand", 0);
                break;
            case "St04_Seat":
                GimmicText("Gimmic_Seat", 0);
                break;
            case "Up_Seat":
                AudioController.Play("st04_seat");
                // Registers the coin as item 1, then switches the upper screen to st04_item_coin
                // before showing the pickup text.
                Item.ItemGet(1, "st04_item_coin", true);
                Upscreen.Change("st04_item_coin", "non");
                GimmicText("ItemGet01", 0);
                // The seat is hidden so this pickup case runs only once.
                st04_seat.SetActive(false);
                break;
            case "St04_KeyHole":
                if (Item.item_state.Contains("Item1"))
                {
                    Item.UseItemViewDisable(1);
                    Upscreen.Show("TextUp", "TextUp");
                    GimmicText("Gimmic_Hole", 2);
                    // Disabling the keyhole collider and enabling rack_03's fixes the order: the
                    // rack can be opened only after the key is used.
                    st04_keyhole.GetComponent<Collider>().enabled = false;
                    rack_03.GetComponent<Collider>().enabled = true;
                }
                else
                {
                    Upscreen.Show("TextUp", "TextUp");
                    GimmicText("Gimmic_Hole", 0);
                }
                break;
            case "Bg01_Rack_03":
                st04_keyhole.SetActive(false);
                st04_hand.SetActive(false);
                StartCoroutine("GimmicShoes");
                break;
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

    private IEnumerator GimmicShoes()
    {
        clear_flg = true;
        Interface.ActionBlock(true);
        // Actions are blocked and the full-screen tk2d collider is enabled before the one-second
        // wait. This is the same sequence the other stages use before their clear text.
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(1f);
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St04_Clear", 0);
        StopCoroutine("GimmicShoes");
    }
}
