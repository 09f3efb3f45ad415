/*
 * Runs the puzzle flow for one stage as a GameManager subclass, reacting to the names of tapped
 * objects passed to UpScreenGimmic. Most names show a text entry; some trade the selected item for
 * a new one, toggle paired objects or start a short tap animation. Tapping the head fifteen times
 * uncovers the doll's body. Giving Item5 to the child sets clear_flg, and the stage only clears in
 * BackBtnAction, so the clear waits until the closing back action after that text. Item.item_state
 * is matched with Contains, so one string holds the current selection.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

    public class ManagerSt16 : GameManager
    {
        public GameObject st16_deter_01;
        public GameObject st16_deter_02;
        public GameObject st16_doll;
        public GameObject st16_head;
        public GameObject st16_dummy;
        public GameObject st16_body;
        public GameObject st16_Hand_01;
        public GameObject st16_Hand_02;

        /// <summary>
        /// Counts head taps across all GimmicHead runs and is never reset, so the body reveal
        /// happens on exactly the fifteenth tap.
        /// </summary>
        int tap_cnt;
        
        /// <summary>
        /// Set only by the Item5 branch of St16_Child and read by BackBtnAction, which turns it
        /// into StageClear.
        /// </summary>
        bool clear_flg;

        protected override void Start()
        {
            base.Start();
            StartCoroutine("_Start");
        }

        IEnumerator _Start()
        {
            // The 3.5 second wait comes before the intro text, so the text shows after the base
            // Start setup has had time to run.
            yield return new WaitForSeconds(3.5f);
            Upscreen.Show("TextUp", "TextUp");
            GimmicText("St16_Intro", 0);
            Interface.tk2d_collider.GetComponent<Collider>().enabled = false; //盤面クリック可
            StopCoroutine("_Start");
        }

        public override void UpScreenGimmic(string Name)
        {
            base.UpScreenGimmic(Name);
            switch (Name)
            {
                case "Item1":
                    GimmicText("ItemGet_01", 0);
                    break;
                case "Item2":
                    GimmicText("ItemGet_02", 0);
                    break;
                case "Item3":
                    GimmicText("ItemGet_03", 0);
                    break;
                case "Item5":
                    GimmicText("ItemGet_05", 0);
                    // Besides the item text, this records the stage collection in PlayerPrefs
                    // under Collection_16 and queues the shared Collection dialogue.
                    PlayerPrefs.SetString("Collection_16", "get");//コレクション
                    Serifu.SelectEvent("Collection", "cmn");
                    Serifu.TextChange(0);
                    break;
                // The two detergent objects are flipped in opposite directions, so tapping either
                // one swaps which of the pair is visible.
                case "Up_Detergent_01":
                    st16_deter_01.SetActive(false);
                    st16_deter_02.SetActive(true);
                    break;
                case "Up_Detergent_02":
                    st16_deter_01.SetActive(true);
                    st16_deter_02.SetActive(false);
                    break;
                case "St16_Doll":
                    GimmicText("GimmicDoll", 0);
                    break;
                case "Up_Head":
                    StartCoroutine("GimmicHead");
                    break;
                case "Up_Doll":
                    // Needs Item3 selected: it is used up, the doll is hidden and item 4
                    // (st16_item_glass) is granted and shown in the upper screen; with any other
                    // selection nothing happens.
                    if (Item.item_state.Contains("Item3"))
                    {
                        Item.UseItemViewDisable(3);
                        st16_doll.SetActive(false);
                        Item.ItemGet(4, "st16_item_glass", true);
                        Upscreen.Change("st16_item_glass", "non");
                        GimmicText("ItemGet_04", 0);
                    }
                    break;
                case "Up_Hand_01":
                    StartCoroutine("GimmicHand_01");
                    break;
                case "Up_Hand_02":
                    StartCoroutine("GimmicHand_02");
                    break;
                case "St16_Dummy_Grass":
                    // Order matters, because a selection containing Item4 must get text index 4
                    // before the Item3 test can match; with neither item, index 0 is shown.
                    if (Item.item_state.Contains("Item4"))
                    {
                        Upscreen.Show("St16_Grass", "Upscreen");
                        GimmicText("GimmicGrass", 4);
                    } else if (Item.item_state.Contains("Item3"))
                    {
                        Upscreen.Show("TextUp", "TextUp");
                        GimmicText("GimmicGrass", 2);
                    }
                    else
                    {
                        Upscreen.Show("TextUp", "TextUp");
                        GimmicText("GimmicGrass", 0);
                    }
                    break;
                case "St16_Child":
                    // Only Item5 selected reaches the clear path; the item view is disabled after
                    // the text is started.
                    if (Item.item_state.Contains("Item5"))
                    {
                        clear_flg = true;
                        Upscreen.Show("TextUp", "TextUp");
                        GimmicText("GimmicChild", 2);
                        Item.UseItemViewDisable(5);
                    }
                    else
                    {
                        Upscreen.Show("TextUp", "TextUp");
                        GimmicText("GimmicChild", 0);
                    }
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

            // clear_flg is checked after the base back handling, so input is blocked and
            // StageClear runs on the first back action once the child has taken Item5.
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

        IEnumerator GimmicHead()
        {
               // Dips the head to y 1.12 and raises it to 1.22 after 0.1 seconds; x and z are
               // kept, so only the height bobs.
               st16_head.transform.localPosition = new Vector3(st16_head.transform.localPosition.x, 1.12f, st16_head.transform.localPosition.z);
               yield return new WaitForSeconds(0.1f);
               st16_head.transform.localPosition = new Vector3(st16_head.transform.localPosition.x, 1.22f, st16_head.transform.localPosition.z);
               tap_cnt++;
               AudioController.Play("st16_tap");
               
               // On the fifteenth tap the head and dummy are hidden and the body collider is
               // turned on, which makes the body tappable from then on.
               if (tap_cnt == 15)
               {
                   GimmicText("GimmicDoll", 2);
                   st16_head.SetActive(false);
                   st16_dummy.SetActive(false);
                   st16_body.GetComponent<Collider>().enabled = true;
               }
            StopCoroutine("GimmicHead");
            
        }

        /// <summary>
        /// Both hand coroutines play the tap sound, drop the hand to y 0 and lift it back to 0.2
        /// after 0.1 seconds, with no effect on game state.
        /// </summary>
        IEnumerator GimmicHand_01()
        {
            AudioController.Play("st16_tap");
            st16_Hand_01.transform.localPosition = new Vector3(st16_Hand_01.transform.localPosition.x, 0f,st16_Hand_01.transform.localPosition.z);
            yield return new WaitForSeconds(0.1f);
            st16_Hand_01.transform.localPosition = new Vector3(st16_Hand_01.transform.localPosition.x, 0.2f,st16_Hand_01.transform.localPosition.z);
            StopCoroutine("GimmicHand_01");
        }

        IEnumerator GimmicHand_02()
        {
            AudioController.Play("st16_tap");
            st16_Hand_02.transform.localPosition = new Vector3(st16_Hand_02.transform.localPosition.x, 0f, st16_Hand_02.transform.localPosition.z);
            yield return new WaitForSeconds(0.1f);
            st16_Hand_02.transform.localPosition = new Vector3(st16_Hand_02.transform.localPosition.x, 0.2f, st16_Hand_02.transform.localPosition.z);
            StopCoroutine("GimmicHand_02");
        }
    }
