/*
 * Drives a stage with three chained puzzles: scooping sand with Item1 gives a memo, scrubbing dust
 * away with Item2 shows a hint, and a nine-bar toggle panel unlocks a rack that leads to the
 * clear. StageUpdate runs the scrub only while the selection is exactly Item2_up, moving through
 * the states empty, scrub_after and scrub_end. Keypad names reach UpScreenGimmic and change the
 * bar states; Btn_Ok starts InputCheck. A correct pattern enables the rack collider, tapping the
 * rack sets clear_flg through GimmicSlide, and BackBtnAction then calls StageClear.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

    public class ManagerSt17 : GameManager
    {
        public GameObject st17_sand;        //攪拌シート(砂)
        public GameObject st17_input;
        public GameObject rack_03;
        public SpriteRenderer st17_dust;

        /// <summary>
        /// Set only in GimmicSlide; BackBtnAction turns it into StageClear.
        /// </summary>
        bool clear_flg;
        
        [Serializable]
        public struct Tenkey
        {
            public int[] num;
            public GameObject[] sprt;
            public GameObject ok;
            /// <summary>
            /// An auto property, so Unity does not serialize it; Start sets it to 2, which makes
            /// each bar a two-state toggle.
            /// </summary>
            public int max { get; set; }
        }
        public Tenkey input;
        
        [Serializable]
        struct Scrub
        {
            public Vector2 Start_Pos;
            public Vector2 Direction_Pos;
            public Vector2 End_Pos;
            public string scrub_flg { get; set; }
        }

        [SerializeField]
        Scrub scrub;

        protected override void Start()
        {
            base.Start();
            StartCoroutine("_Start");
            input.max = 2;                              //入力の最大値
            // scrub_flg is a property and is not serialized either, so it has to start as empty
            // here for StageUpdate to run _Scrub.
            scrub.scrub_flg = string.Empty;             //scrubフラグの初期化
        }

        IEnumerator _Start()
        {
            yield return new WaitForSeconds(3.5f);
            Interface.tool.move[0].SetActive(true);
            Interface.tool.move[1].SetActive(true);
            Interface.tk2d_collider.GetComponent<Collider>().enabled = false; //盤面クリック可
            StopCoroutine("_Start");
        }

        protected override void StageUpdate()
        {
            //アイテム２で擦る事が出来る
            if (Item.item_state == "Item2_up")
            {
                if (scrub.scrub_flg == string.Empty)
                {
                    _Scrub();
                }
                else if (scrub.scrub_flg == "scrub_after")
                {
                    ScrubAfter();
                }
                else if (scrub.scrub_flg == "scrub_end")
                {
                   
                }
            }
        }

        //重要度 大: TextScrolltイベント
        public override void UpScreenGimmic(string Name)
        {
            base.UpScreenGimmic(Name);
            switch (Name)
            {
                case "Item1":
                    GimmicText("ItemGet_01", 0);
                    break;

                //砂山
                case "St17_Sand":
                    // With Item1 the spoon is used up, the sand hidden and item 2 (the memo)
                    // granted; without it the sand text index 0 is shown.
                    if (Item.item_state.Contains("Item1"))
                    {
                        AudioController.Play("st17_scoop");
                        Item.UseItemViewDisable(1);   //使用アイテム（ティースプーン）
                        st17_sand.SetActive(false);
                        Item.ItemGet(2, "st17_item_memo", true);
                        Upscreen.Change("st17_item_memo", "non");   //メモの画像
                        GimmicText("ItemGet_02", 0);
                    }
                    else
                    {
                        Upscreen.Show("TextUp", "TextUp");
                        GimmicText("GimmicSand", 0);                //砂山の調査
                    }
                    break;

                //入力
                case "St17_Input":              //テンキー入力
                    GimmicText("Gimmic_Input", 0);
                    break;

                //スライド
                case "Bg01_Rack_03":
                    StartCoroutine("GimmicSlide");
                    break;

                //ダスト
                case "Up_Dust":
                    GimmicText("Gimmic_Memo", 0); //ちょっと埃をかぶってる
                    break;
            }

            // Keypad objects are named Input_0 plus a digit; for example Input_03 becomes "3",
            // then 3, then bar index 2.
            if (Name.Contains("Input_0"))
            {
                AudioController.Play("btn_input");
                int num; int.TryParse(Name.Replace("Input_0", string.Empty), out num);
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

        //重要度:  虫眼鏡の展開処理・メモ力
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
        public void InputChange(int num)
        {
            //選択されたバーを取得
            SpriteRenderer sprt = input.sprt[num].GetComponent<SpriteRenderer>();
            //入力場所を更新
            input.num[num]++;

            // With max 2 the state goes 0, 1, 0 again, so each press flips the bar between dark
            // grey (0) and red (1).
            if (input.num[num] == input.max)
                input.num[num] = 0;

            if (input.num[num] == 0)
                sprt.color = new Color(16f / 255f, 16f / 255f, 16f / 255f);
            else if (input.num[num] == 1)
                sprt.color = new Color(1f, 0f, 0f);
        }

        //テンキー押下確認
        IEnumerator InputCheck()
        {
            input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f,0.7f,0.7f);
            yield return new WaitForSeconds(0.1f);

            input.ok.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f);
            //正解
            if (input.num[0] == 0 && input.num[1] == 1 && input.num[2] == 0 && input.num[3] == 1 && input.num[4] == 1 && input.num[5] == 1 && input.num[6] == 0 && input.num[7] == 1 && input.num[8] == 0)
            {
                AudioController.Play("btn_pinpon");
                input.ok.GetComponent<Collider>().enabled = false;
                for (int i = 0; i < input.sprt.Length; i++)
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
            st17_input.GetComponent<Collider>().enabled = false;
            rack_03.GetComponent<Collider>().enabled = true;
        }

        IEnumerator GimmicSlide()
        {
            // clear_flg is set before the one-second wait, so a back action during the wait
            // already clears the stage.
            clear_flg = true;
            Interface.tool.move[0].SetActive(false);
            Interface.tool.move[1].SetActive(false);
            Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
            // The move arrows, the menu collider and the board collider are all set back from
            // their _Start state, so the player can't leave the scene while the clear text is
            // pending.
            Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
            yield return new WaitForSeconds(1f);
            Upscreen.Show("TextUp", "TextUp");
            GimmicText("St17_Clear", 0);
            StopCoroutine("GimmicSlide");
        }

        //scrubスクラブ中
        private void _Scrub()
        {
            // Only single-finger touches count, and only when the ray from that touch hits a
            // collider tagged Touch.
            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.tag == "Touch")
                {
                    switch (touch.phase)
                    {
                        //----------------        
                        case TouchPhase.Began: 
                            //現局点が原点
                            scrub.Start_Pos = touch.position;
                            break;

                        //----------------  
                        case TouchPhase.Moved:
                            //現在の力を持っている指の座標-曲線が始まる座標＝方向
                            scrub.Direction_Pos = touch.position - scrub.Start_Pos;

                            ScrubAction();  //sprite処理
                            break;

                        //----------------  終了位置
                        case TouchPhase.Ended:
                            // Ending a touch clears the start and offset, so the next gesture
                            // starts from zero.
                            scrub.Start_Pos = new Vector2(0, 0);
                            scrub.Direction_Pos = new Vector2(0, 0);
                            scrub.End_Pos = touch.position;
                            break;
                    }
                }
            }
        }

        //アクション処理
        private void ScrubAction()
        {

            //右右右
            if (scrub.Direction_Pos.x > 50.0f)
            {
                // The drag length scales the Lerp toward 0: a 200 pixel drag right gives t 0.2, so
                // alpha 1 becomes 0.8 on that frame and keeps dropping while the finger moves;
                // Mathf.Lerp clamps t at 1 from 1000 pixels.
                float alpha = Mathf.Lerp(st17_dust.color.a, 0, scrub.Direction_Pos.x * 0.001f);
                st17_dust.SetColor(alpha);
            }
            //左左左
            else if (scrub.Direction_Pos.x < -50.0f)
            {
                float alpha = Mathf.Lerp(st17_dust.color.a, 0, scrub.Direction_Pos.x * -0.001f);
                st17_dust.SetColor(alpha);
            }
            //上上上
            else if (scrub.Direction_Pos.y > 50.0f)
            {
                float alpha = Mathf.Lerp(st17_dust.color.a, 0, scrub.Direction_Pos.y * 0.001f);
                st17_dust.SetColor(alpha);
            }
            //下下下
            else if (scrub.Direction_Pos.y < -50.0f)
            {
                float alpha = Mathf.Lerp(st17_dust.color.a, 0, scrub.Direction_Pos.y * -0.001f);
                st17_dust.SetColor(alpha);
            }

            else if (st17_dust.color.a < 0.3f)
            {
                GimmicText("Gimmic_Memo", 2);

                scrub.scrub_flg = "scrub_after";
                st17_dust.gameObject.SetActive(false);
            } 
        }
        //掃除後のアクション処理
        private void ScrubAfter()
        {
            // Lerp by Time.deltaTime / 0.5 removes a fraction of the remaining alpha each frame,
            // about 3 percent at 60 frames per second, so the fade slows down as it nears 0.
            float alpha = Mathf.Lerp(st17_dust.color.a, 0, Time.deltaTime / 0.5f);
            st17_dust.SetColor(alpha);
            // After the line above alpha only falls, so "scrub_end" is reached once it is nearly 0.
            if (st17_dust.color.a < 0.01f)
            {
                scrub.scrub_flg = "scrub_end";
            }
        }
    }
