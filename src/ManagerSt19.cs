/*
 * Runs a stage built around a box with nested close-up views, a cork item and a three-digit keypad
 * that opens a door. up_box_01 to up_box_04 are views of the box, and up_flg_01 and up_flg_02
 * record how deep the player has gone, so BackBtnAction steps back one view at a time. Item1 on
 * the cork gives item 2, which turns the handle and swaps in up_box_04. A correct keypad entry
 * enables the door, whose tap sets clear_flg through GimmicSlide; the next back action calls
 * StageClear.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

    public class ManagerSt19 : GameManager
    {
        public GameObject up_box_01;
        public GameObject up_box_02;
        public GameObject up_box_03;
        public GameObject up_box_04;
        /// <summary>
        /// up_flg_01 is set on entering the second box view and up_flg_02 on entering the third or
        /// fourth; BackBtnAction checks the deeper one first.
        /// </summary>
        bool up_flg_01;
        bool up_flg_02;

        /// <summary>
        /// Once the handle has been turned, Up_Box_02 opens the fourth view instead of the third.
        /// </summary>
        bool handle_flg;

        public GameObject cork_dummy;

        public GameObject st19_input;
        public GameObject bg04_door;

        bool clear_flg;
        [Serializable]
        public struct Input
        {
            public int[] num;
            public GameObject[] sprt; //テンキー上部のバー
            public GameObject ok;
            public int max { get; set; }
        }
        public Input input;

        protected override void Start()
        {
            base.Start();
            StartCoroutine("_Start");
            input.max = 5;                              //入力の最大値
        }

        IEnumerator _Start()
        {
            yield return new WaitForSeconds(3.5f);
            Interface.tool.move[0].SetActive(true);
            Interface.tool.move[1].SetActive(true);
            Interface.tk2d_collider.GetComponent<Collider>().enabled = false; //盤面クリック可
            StopCoroutine("_Start");
        }

        //重要度 大: TextScrolltイベント
        public override void UpScreenGimmic(string Name)
        {
            base.UpScreenGimmic(Name);
            switch (Name)
            {
                case "Item1":
                    GimmicText("ItemGet_01", 0);    //アルミのコインみたいなの
                    break;
                // Picking up the memo resets the box to its first view and clears both depth
                // flags, so a later back action doesn't try to restore a box view.
                case "Item3":                       //監督メモ
                    up_box_01.SetActive(true);
                    up_box_02.SetActive(false);
                    up_box_03.SetActive(false);
                    up_box_04.SetActive(false);
                    up_flg_01 = false;
                    up_flg_02 = false;
                    Upscreen.Change("st19_item_memo", "non");
                    GimmicText("ItemGet_03", 0);
                    break;

                //本・箱
                case "St19_Box":        
                    GimmicText("GimmicBox", 0);
                    break;
                case "Up_Box_01":       
                    up_box_01.SetActive(false);
                    up_box_02.SetActive(true);
                    up_flg_01 = true;
                    break;
                case "Up_Box_02":

                    if (!handle_flg)
                    {
                        up_box_02.SetActive(false);
                        up_box_03.SetActive(true);
                    }
                    else
                    {
                        up_box_02.SetActive(false);
                        up_box_04.SetActive(true);
                    }

                    up_flg_02 = true;
                    break;

                //ワイン
                case "St19_Wine":
                    GimmicText("GimmicWine", 0);// ワイン = 赤ワインかー
                    break;
                // Needs Item1 selected: it is used up, item 2 (st19_item_cork) is granted and the
                // cork dummy is hidden; with any other selection nothing happens.
                case "Up_Cork":
                    if (Item.item_state.Contains("Item1"))
                    {
                        Item.UseItemViewDisable(1);
                        Item.ItemGet(2, "st19_item_cork", true);
                        cork_dummy.SetActive(false);
                        GimmicText("ItemGet_02", 0);    //コルク栓欠損
                    }
                    break;

                //ハンドル
                case "St20_Handle":
                    // Needs Item2 selected: the third view is swapped for the fourth and
                    // handle_flg is set; otherwise text index 0 is shown.
                    if (Item.item_state.Contains("Item2"))
                    {
                        Item.UseItemViewDisable(2);
                        up_box_03.SetActive(false);
                        up_box_04.SetActive(true);
                        handle_flg = true;
                        GimmicText("GimmicHandle", 2);  //よく動いた。
                    }
                    else
                    {
                        GimmicText("GimmicHandle", 0);  //大きなハンドル
                    }
                    break;

                //入力
                case "St19_Input":       //張り紙
                    GimmicText("GimmicInput", 0);   //謎の張り紙
                    break;

                //スライド
                case "Bg04_Door":
                    StartCoroutine("GimmicSlide");
                    break;
            }

            if (Name.Contains("Input_0"))
            {
                AudioController.Play("btn_input");
                int num; int.TryParse(Name.Replace("Input_0", string.Empty), out num);
                // Input_02 gives index 1, so it cycles the second digit.
                InputChange(num - 1);
            }
            if (Name == "Btn_Ok")
                StartCoroutine("InputCheck");
                
           
        }

        //重要度 大: テキストの分岐アクション
        public override void TextActction(string eve)
        {
            base.TextActction(eve);
        }

        //重要度:  虫眼鏡の展開処理
        public override void BackBtnAction()
        {
            base.BackBtnAction();

            // Going back from the third or fourth view shows the box upper screen again at the
            // second view and clears only up_flg_02, so one more back is needed to reach the first
            // view.
            if (up_flg_02)
            {
                if (!handle_flg)
                {
                    Upscreen.Show("St19_Box", "Upscreen");
                    up_box_02.SetActive(true);
                    up_box_03.SetActive(false);
                    up_flg_02 = false;
                }
                else
                {
                    Upscreen.Show("St19_Box", "Upscreen");
                    up_box_02.SetActive(true);
                    up_box_04.SetActive(false);
                    up_flg_02 = false;
                }

            }
            else if (up_flg_01)
            {
                Upscreen.Show("St19_Box", "Upscreen");
                up_box_01.SetActive(true);
                up_box_02.SetActive(false);
                up_flg_01 = false;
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

        //テンキー押下
        public void InputChange(int num)
        {
            SpriteManager sprt = input.sprt[num].GetComponent<SpriteManager>();
            //↑の↓の数字を更新
            input.num[num]++;
            //↑の↓の数字の値が最大値になると，0にする
            if (input.num[num] == input.max)
                input.num[num] = 0;
            //入力されたボタンの値を入力
            sprt.Change("tenkey_alpha_0" + input.num[num]);
        }

        //テンキー確認
        IEnumerator InputCheck()
        {
            input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
            yield return new WaitForSeconds(0.1f);
            input.ok.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
            //正解
            if (input.num[0] == 1 && input.num[1] == 3 && input.num[2] == 4)
            {
                AudioController.Play("btn_pinpon");
                input.ok.GetComponent<Collider>().enabled = false;
                for(int i = 0; i < input.sprt.Length; i++)
                {
                    input.sprt[i].GetComponent<Collider>().enabled = false;
                }

                InputAction();
            }//不正解
            else
            {
                AudioController.Play("btn_bubuu");
            }
            StopCoroutine("InputCheck");
                //止める
        }
        //解除した時に発生するアクション
        public void InputAction()
        {
            Upscreen.Close("non");
            st19_input.GetComponent<Collider>().enabled = false;
            bg04_door.GetComponent<Collider>().enabled = true;
        }

        /// <summary>
        /// clear_flg is set at once and the move, menu and board colliders are locked before the
        /// one-second wait; the clear text follows, and the next back action runs StageClear.
        /// </summary>
        IEnumerator GimmicSlide()
        {
            clear_flg = true;
            Interface.tool.move[0].SetActive(false);
            Interface.tool.move[1].SetActive(false);
            Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
            Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
            yield return new WaitForSeconds(1f);
            Upscreen.Show("TextUp", "TextUp");
            GimmicText("St19_Clear", 0);
            StopCoroutine("GimmicSlide");
        }
    }
