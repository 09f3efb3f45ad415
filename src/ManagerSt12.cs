/*
 * Runs stage 12: UpScreenGimmic dispatches tapped close-up names to texts and coroutines. Tapping
 * the controller close-up plays GimmicHint, a self-restarting coroutine that flashes two red
 * backgrounds in a fixed six-step order. Number buttons feed InputChange, which builds a digit
 * string and, after max (6) presses, hands it to InputCheck. A correct code hides the input device
 * and enables the rack collider. Separately, using item 1 on the hidden child runs GimmicLight,
 * and tapping the revealed child sets clear_flg so the next BackBtnAction calls StageClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * ---コッペリアのガチャ箱---
 * スクリプト名：ManagerSt12
 * 概略：ステージの動作をコントロールする
 * 変更履歴：2019/07/22　新規作成
 */

/// <summary>
/// ステージ１２のマネージャー
/// </summary>
public class ManagerSt12 : GameManager
{
    /// <summary>少し光る赤背景用</summary>
    public GameObject hint_01;
    /// <summary>赤く光る背景</summary>
    public GameObject hint_02;

	/// <summary>入力機構を起動させるボタン</summary>
    public GameObject controller_btn;

    /// <summary>ヒントの表示状態</summary>
    int hint_cnt;

	/// <summary>入力装置</summary>
    public GameObject st12_input;
	/// <summary>飾り用書棚</summary>
    public GameObject bg06_rack;
	/// <summary>アイテムを使った時に発生する光</summary>
    public GameObject st12_light;
	/// <summary>アオイが隠れている暗闇</summary>
    public SpriteRenderer st12_dark;
	/// <summary>アオイ</summary>
	public SpriteRenderer st12_child;
	/// <summary>アオイのアニメーションコンポーネント</summary>
    public Animation st12_anim;

    /// <summary>ステージクリア状態</summary>
    bool clear_flg;
    
	[System.Serializable]
    public struct Input
    {
		/// <summary>入力数</summary>
        public int cnt;
		/// <summary>入力された値</summary>
        public string num;
		/// <summary>入力全ボタン</summary>
	    public GameObject[] sprt;

        public bool tgl;

        /// <summary>入力値を一時格納する</summary>
        public int send;

        //入力数計算用
        /// <summary>入力最大数</summary>
        public int max { get; set; }
    }

    //入力装置用構造体
    public Input input;

    /// <summary>
    /// 初期化
    /// </summary> 
    protected override void Start()
    {
        base.Start();
        //ゲーム開始のテキスト演出
        StartCoroutine("_Start");
        // Set after StartCoroutine, but before any button press can reach InputChange, where cnt
        // is compared with it.
        input.max = 6;
    }

    /// <summary>
    /// ステージ開始演出
    /// </summary>		
    IEnumerator _Start()
    {
        yield return new WaitForSeconds(3.5f);
        
        NGUIExtention.SetActive(Interface.tool.move[0], true);
        NGUIExtention.SetActive(Interface.tool.move[1], true);

        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        StopCoroutine("_Start");
    }

    /// <summary>
    /// アップで特定アクションを起こす時に使う
    /// </summary>
    /// <param name="Name">Up画像の名前</param> 
    public override void UpScreenGimmic(string Name)
    {
        //アップ画像の名前の引き出しから渡された名前が一致したら
        base.UpScreenGimmic(Name);

        switch (Name)
        {
	        case "Item1":
	         	GimmicText("Item01_Get", 0);
	            break;
            case "St12_Controller":
                GimmicText("Gimmic_Controller", 0);
                break;

            case "Up_Controller":               //配線が切れているということを確認する
                //クリックしたらコルーチン発動
                controller_btn.GetComponent<Collider>().enabled = false;

                StartCoroutine("GimmicHint");
                break;

            case "St12_Input":
                GimmicText("Gimmic_Input", 0);
                break;

            case "St12_Child_Dummy":

                //もしアイテム１（懐中電灯）を持っていたら
                if(Item.item_state.Contains("Item1"))
                {
                    Item.UseItemViewDisable(1);
                    
                    AudioController.Play("st12_switch");
                    AudioController.Play("st12_runaway");
                    st12_dark.enabled = false;
                    st12_child.color = new Color(1, 1, 1);

                    StartCoroutine("GimmicLight");
                }
                else
                {
                    Upscreen.Show("TextUp", "TextUp");
                    GimmicText("Gimmic_Light", 3);
                }
                break;

            case "St12_Child":
                // Tapping the visible child sets clear_flg, which BackBtnAction checks before
                // blocking input and calling StageClear.
                clear_flg = true;

                Upscreen.Show("TextUp", "TextUp");
                GimmicText("St12_Clear", 0);
                break;

        }

        //入力数字を押した時
        if (Name.Contains("Input_0"))
        {
            AudioController.Play("btn_input");

            int outval;
            int.TryParse(Name.Replace("Input_0", string.Empty), out outval);

            // Unlike ManagerSt11, presses go through a coroutine so each can dim its button for
            // 0.2 s. outval is the 1-based button number, so "Input_02" gives 2.
            StartCoroutine("InputChange", outval);
        }
    }

    /// <summary>
    /// テキストスクリプトで特定アクションを起こす時に使う
    /// </summary>
    /// <param name="eve">テキストスクリプトからの命令</param>
    public override void TextActction(string eve)
    {
        base.TextActction(eve);
    }

    /// <summary>
    /// でバイスの戻るボタンを押した時の処理
    /// </summary>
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

    //コントローラーの配線に関するヒント演出
    IEnumerator GimmicHint()
    {   
        // Each pass flashes one background red for 0.5 s, restores both to white for 0.5 s, then
        // starts a fresh GimmicHint. hint_cnt values 0 to 5 pick hint_02, hint_01, hint_01,
        // hint_02, hint_02, hint_01 in turn. At 6 the count resets to 0, the button is re-enabled
        // and the chain ends after 2 s.
        if(hint_cnt == 6)
        {
            hint_cnt = 0;
            controller_btn.GetComponent<Collider>().enabled = true;
	        
            yield return new WaitForSeconds(2);
            
        }
        else
        {
            //ふたつ表れたら
            if(hint_cnt == 1 || hint_cnt == 2)
            {
                hint_01.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0);
                hint_cnt += 1;
            }
            else if(hint_cnt == 0 || hint_cnt == 3 || hint_cnt == 4)
            {
                hint_02.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0);
                hint_cnt += 1;
            }
            else if(hint_cnt == 5)
            {
                hint_01.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0);
                hint_cnt += 1;
            }

            yield return new WaitForSeconds(0.5f);
            hint_01.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
            hint_02.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);

            yield return new WaitForSeconds(0.5f);
            StartCoroutine("GimmicHint");
        }

        
    }

        //クリックしたらコルーチン発動
    IEnumerator GimmicLight()
    {
        //操作禁止
        stage_lock = true;

	// The tk2d collider and the in/out buttons are activated with the buttons' components
	// disabled, and ActionBlock(true) stops other actions during the 1.2 s light animation.
	// Afterwards the collider is hidden, ActionBlock is released and the light text is shown.
	Interface.tk2d_collider.SetActive(true);
	NGUIExtention.SetActive(Interface.tool.btn_in, true);
	NGUIExtention.SetActive(Interface.tool.btn_out, true);
        Interface.tool.btn_in.enabled = false;
        Interface.tool.btn_out.enabled = false;
        Interface.ActionBlock(true);//全ての動作を止める。

        st12_light.SetActive(true);
        st12_anim.Play("st12_child_anim");
        yield return new WaitForSeconds(1.2f);        

	Interface.tk2d_collider.SetActive(false);//黒い範囲
        st12_light.SetActive(false);
	    Interface.ActionBlock(false);//全ての動作を止めるのを解除。

        Upscreen.Show("TextUp", "TextUp");
        GimmicText("Gimmic_Light", 0);
    }

    /// <summary>
    /// 画像が変更できる数字入力など。
    /// 変更
    /// </summary>
    /// <param name="num">スタッツの数値</param>
    IEnumerator InputChange(int num)
    {
        // The digit appended to num is this press's own, as a string, so pressing 2 then 1 gives
        // "21" even when the second press comes within the first one's 0.2 s.
        input.send = input.send + num;

        // num is 1-based, so button n is sprt[n-1]. The pressed button is dimmed with its collider
        // off for 0.2 s; afterwards every button is restored to white and enabled, including any
        // pressed during the wait.
        SpriteRenderer sprt = input.sprt[num-1].GetComponent<SpriteRenderer>();
        input.sprt[num-1].GetComponent<Collider>().enabled = false;
        sprt.color = new Color(0.7f, 0.7f, 0.7f);

        yield return new WaitForSeconds(0.2f);

        for(int i = 0 ; i < input.sprt.Length; i++)
        {
            input.sprt[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
            input.sprt[i].GetComponent<Collider>().enabled = true;
        }
        
        // cnt counts completed presses. input.num is a string, so + appends the digit, and presses
        // 2, 1, 1, 2, 2, 1 give "211221". send, an int, is summed and cleared to 0 here.
        input.cnt++;


        input.num = input.num + num;
        input.send = 0;

        //入力数最大値が〇〇なら
        if(input.cnt == input.max)
        {
            StartCoroutine("InputCheck");
            input.cnt = 0;
        }
        yield break;
    }

    //入力チェック
    IEnumerator InputCheck()
    {
        //入力された情報を調べる
        for(int i = 0 ; i < input.sprt.Length; i++)
        {
            // All buttons are disabled before the comparison. On success they stay disabled.
            input.sprt[i].GetComponent<Collider>().enabled = false;
        }

        if (input.num == "211221")
        {
	        AudioController.Play("btn_pinpon");

            //入力が正しいアクションの起動
            InputAction();
        }
        else
        {
	        AudioController.Play("btn_bubuu");

            for(int i = 0 ; i < input.sprt.Length; i++)
            {
                input.sprt[i].GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.5f, 0.5f);
            }

            // On a wrong code the buttons stay red and disabled for 2 s, then return to white and
            // enabled. num is emptied so the next six presses form a fresh code.
            yield return new WaitForSeconds(2.0f);

            for(int i = 0 ; i < input.sprt.Length; i++)
            {
                input.sprt[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
                input.sprt[i].GetComponent<Collider>().enabled = true;
            }

            input.num = string.Empty;
        }
        StopCoroutine("InputCheck");
    }

        //数字版を解除
    public void InputAction()
    {
        // Closes all close-ups, deactivates the input device and makes bg06_rack tappable.
        Upscreen.Close("non");    //アップをすべて消す

        st12_input.SetActive(false);
        bg06_rack.GetComponent<Collider>().enabled = true;
    }
}
