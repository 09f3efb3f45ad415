/*
 * Runs a stage where electronic control stays locked until a seven-press keypad code is entered.
 * Key presses build the input string one digit at a time in InputChange, and after the seventh
 * press InputCheck compares it with the stored code. A match unlocks com.ec_lock and enables the
 * slide rack, whose tap sets clear_flg; BackBtnAction then calls StageClear. Using Item2 on the TV
 * through UpTVAnimation turns on the screen and com.bg03_tvflg, which the Bg03_TV tap checks.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

    public class ManagerSt18 : GameManager
    {
        public GameObject st18_screen;
        public GameObject st02_input;
        public GameObject bg02_slide;
        [Serializable]
        public struct Input
        {
            public int cnt;
            public string num;
            public GameObject[] sprt;
            public int max { get; set; }
        }
        public Input input;

        bool clear_flg;

        protected override void Start()
        {
            base.Start();
            // Stays locked until InputAction runs after the correct code.
            com.ec_lock = true;                 //EC(RAD)操作不可
            StartCoroutine("_Start");
            // max is a property and is not serialized, so the seven-press length is set here.
            input.max = 7;                              //入力の最大値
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
                //メダル
                case "Item1":
                    GimmicText("ItemGet_01", 0);        //ちょっと角のが取れた
                    break;

                //ISO5005-1000
                case "Item2":
                    GimmicText("ItemGet_02", 0);        //「ISO5005−1000．．」
                    break;

                //テレビ
                case "Bg03_TV":
                    // The TV text shows only after UpTVAnimation has set bg03_tvflg; before that a
                    // tap does nothing here.
                    if (com.bg03_tvflg)
                    GimmicText("Gimmic_TV", 0);         //スクリーンに進捗が映し出されていた
                    break;

                //アルベドラーゼの書
                case "St18_Hint_Dummy":
                    // With Item1 selected the hint gets its own upper screen and text index 0;
                    // otherwise text index 2 is shown in the text screen.
                    if (Item.item_state.Contains("Item1"))
                    {
                        Upscreen.Show("St18_Hint", "Upscreen");
                        GimmicText("Gimmic_Hint", 0);   //表面をなぞったときが反応した
                    }
                    else
                    {
                        Upscreen.Show("TextUp", "TextUp");
                        GimmicText("Gimmic_Hint", 2);   //ようわからん資料
                    }
                    break;

                //スライド
                case "Bg02_Rack_03_Slide":
                    StartCoroutine("GimmicSlide");
                    break;

                //入力
                case "St18_Input":
                    GimmicText("Gimmic_Input", 0);      //テンキー入力
                    break;
            }

            if (Name.Contains("Input_0"))
            {
                AudioController.Play("btn_input");
                int num; int.TryParse(Name.Replace("Input_0", string.Empty), out num);
                // The zero-based key index is passed to the coroutine, so Input_01 adds the digit
                // "0" to the entry.
                StartCoroutine("InputChange", num - 1);
            }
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
        IEnumerator InputChange(int num)
        {
            SpriteRenderer sprt = input.sprt[num].GetComponent<SpriteRenderer>();
            sprt.color = new Color(0.7f, 0.7f, 0.7f);
            yield return new WaitForSeconds(0.1f);
            sprt.color = new Color(1f, 1f, 1f);
            input.cnt++;
            // The index is appended as text, so pressing Input_01, Input_02 and Input_04 gives
            // "013".
            input.num = input.num + num;
            // The count is reset right after InputCheck is started, so a new seven-press round can
            // begin once the keys are enabled again.
            if (input.cnt == input.max)
            {
                StartCoroutine("InputCheck");
                input.cnt = 0;
            }
            yield break;
        }
        //テンキー押下確認
        IEnumerator InputCheck()
        {
            // Every key is disabled before the comparison, so no press can change input.num while
            // it is being checked.
            for (int i = 0; i < input.sprt.Length; i++)
                input.sprt[i].GetComponent<Collider>().enabled = false;

            if (input.num == "1032040")
            {  
                AudioController.Play("btn_pinpon");
                InputAction();
            }
            else
            {
                AudioController.Play("btn_bubuu");
                // On a wrong code the keys turn pink for two seconds, then go back to white and
                // take taps again.
                for (int i = 0; i < input.sprt.Length; i++)
                    input.sprt[i].GetComponent<SpriteRenderer>().color = new Color(1f, 0.5f, 0.5f);
                yield return new WaitForSeconds(2f);
                for (int i = 0; i < input.sprt.Length; i++)
                {
                    input.sprt[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
                    input.sprt[i].GetComponent<Collider>().enabled = true;
                }
                // The entry is cleared only on a wrong code, after the two-second wait; a correct
                // code leaves the keys disabled.
                input.num = string.Empty;
            }
            StopCoroutine("InputCheck");
        }

        public void InputAction()
        {
            Upscreen.Close("non");
            com.ec_lock = false;               // 電気制御ロック
            st02_input.GetComponent<Collider>().enabled = false;
            bg02_slide.GetComponent<Collider>().enabled = true;
        }

        protected override void UpTVAnimation()
        {
            // Runs once: it needs bg03_tvflg unset and Item2 selected, uses up Item2, shows the
            // screen object and sets the flag that the Bg03_TV tap checks.
            if (!com.bg03_tvflg && Item.item_state.Contains("Item2"))
            {
                Item.UseItemViewDisable(2);
                GimmicText("Gimmic_TV", 0);          //少年が到達したことが示された
                st18_screen.SetActive(true);
                com.bg03_tvflg = true;
            }
        }

        IEnumerator GimmicSlide()
        {
            clear_flg = true;
            Interface.tool.move[0].SetActive(false);
            Interface.tool.move[1].SetActive(false);
            Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
            Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
            yield return new WaitForSeconds(1.5f);
            Upscreen.Show("TextUp", "TextUp");
            GimmicText("St18_Clear", 0);
            StopCoroutine("GimmicSlide");
        }
    }
