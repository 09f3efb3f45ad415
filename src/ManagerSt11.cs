/*
 * Runs stage 11 as a GameManager subclass: UpScreenGimmic receives the name of each tapped
 * close-up object and dispatches it to texts, coroutines or the number panel. Tapping the black
 * cat five times swaps it for the second cat. Each panel cell toggles between off and lit, and
 * Btn_Ok runs InputCheck against one fixed pattern over the first seven cells. A correct pattern
 * makes the closet tappable, and GimmicSlide then sets clear_flg. The next BackBtnAction call with
 * clear_flg set calls Interface.ActionBlock(true) and StageClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * ---コッペリアのガチャ箱---
 * スクリプト名：ManagerSt11
 * 概略：ステージの動作をコントロールする
 * 変更履歴：2019/07/22　新規作成
 */

/// <summary>
/// ステージ１１のマネージャー
/// </summary>
public class ManagerSt11 : GameManager
{
    /// <summary>ねこをタップカウント用</summary>
    int cat_cnt;

	/// <summary>黒猫</summary>
    public GameObject Cat_01;
	/// <summary>透明な猫</summary>
    public GameObject Cat_02;
	/// <summary>黒猫のアニメーションコンポーネント</summary>
    public Animation Cat_anim;

	/// <summary>入力装置</summary>
    public GameObject st11_input;
	/// <summary>クローゼットの扉の背景</summary>
    public GameObject bg03_closet;

    /// <summary>ステージクリア状態</summary>
    bool clear_flg;
    
	[System.Serializable]
    public struct Input
    {
        //数字入力用配列
        public int[] num;
        //数字フレーム入力用配列
	    public GameObject[] sprt;
        //入力確認ボタン
        public GameObject ok;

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
    }

    /// <summary>
    /// ステージ開始演出
    /// </summary>		
    IEnumerator _Start()
    {
        // Set before the coroutine's first yield, so it already holds 2 when Start returns; with
        // max 2, each panel cell only takes the values 0 and 1 in InputChange.
        input.max = 2;

        // The move buttons are shown and the tk2d collider disabled only after this 3.5 s wait.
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
            case "St11_Photo":
                GimmicText("Gimmic_Photo", 0);
                break;
            case "St11_Cat_01":

                //クリックしたらコルーチン発動
                StartCoroutine("GimmicCat");
                break;

            case "St11_Cat_02":
                GimmicText("Gimmic_Hint", 0);
                break;

            case "St11_Input":
                GimmicText("Gimmic_Input", 0);
                break;

            case "Bg03_Closet":

                //クリックしたらコルーチン発動
                StartCoroutine("GimmicSlide");
                break;
        }

        //入力数字を押した時
        if(Name.Contains("Input_0"))
        {
	        AudioController.Play("btn_input");

            int outval;
            int.TryParse(Name.Replace("Input_0", string.Empty), out outval);

            InputChange(outval - 1);
        }

        //入力完了（Ok）バタンを押した時
        if(Name == "Btn_Ok")
        {
            StartCoroutine("InputCheck");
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

    //ゲームオブジェクトの猫をクリックした時の処理
    IEnumerator GimmicCat()
    {
        // The tap is counted before the animation. The collider is off for the 1.2 s clip so a tap
        // can't start a second overlapping run. The == 5 test fires on the fifth tap, hiding
        // Cat_01 and showing Cat_02.
        cat_cnt++;

        Cat_01.GetComponent<Collider>().enabled = false;
        Cat_anim.Play("st11_cat_anim");
        yield return new WaitForSeconds(1.2f);
        Cat_01.GetComponent<Collider>().enabled = true;

        if(cat_cnt == 5)
        {
            Cat_01.SetActive(false);
            Cat_02.SetActive(true);
        }
        
        StopCoroutine("GimmicCat");
    }
    
    /// <summary>
    /// 画像が変更できる数字入力など。
    /// 変更
    /// </summary>
    /// <param name="num">スタッツの数値</param>
    public void InputChange(int num)
    {
        // Each press adds 1 and paints the cell green (CHECK); when the count reaches max (2) it
        // wraps to 0 and the colour reverts to white. Example: a cell at 0 goes to 1 and turns
        // green; pressed again it reaches 2 == max, drops to 0 and turns white.
        Color DEFAULT = new Color(1, 1, 1);

        //ここで一旦比較用変数に代入
        Color CHECK = new Color(100/ 255f, 1, 100/ 255f);
        input.num[num]++;

	    input.sprt[num].GetComponent<SpriteRenderer>().color = CHECK;

        if(input.num[num] == input.max)
        {
            input.num[num] = 0;
            input.sprt[num].GetComponent<SpriteRenderer>().color    = DEFAULT;
        }
    }

    //入力チェック
    IEnumerator InputCheck()
    {
        //ボタンを押したら押したように表現する
        input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
        
        // The OK button stays grey for 0.1 s as press feedback before the cells are read.
        yield return new WaitForSeconds(0.1f);

        //ボタンがおしたら離したように表現する
        input.ok.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);

        //入力された情報を調べる
        if (input.num[0] == 0 && input.num[1] == 1 && input.num[2] == 0 && input.num[3] == 0 && input.num[4] == 1 && input.num[5] == 0 && input.num[6] == 1)
        {
	        // The pattern matched with cells 1, 4 and 6 lit and cells 0, 2, 3 and 5 off. The OK
	        // and cell colliders are then disabled so the solved panel can't be changed.
	        AudioController.Play("btn_pinpon");

            //入力不可
            input.ok.GetComponent<Collider>().enabled = false;

            for(int i = 0 ; i < input.sprt.Length; i++)
            {
                input.sprt[i].GetComponent<Collider>().enabled = false;
            }

            //入力が正しいアクションの起動
            InputAction();
        }
        else
        {
	        AudioController.Play("btn_bubuu");
        }
        StopCoroutine("InputCheck");
    }
    
    //数字版を解除
    public void InputAction()
    {
        // Closes the close-ups and shows text index 2. It then disables the panel's collider and
        // enables bg03_closet's, which the "Bg03_Closet" case answers with GimmicSlide.
        Upscreen.Close("non");    //アップをすべて消す

        Upscreen.Show("TextUp", "TextUp");
        GimmicText("Gimmic_Input",2 );
        st11_input.GetComponent<Collider>().enabled = false;
        bg03_closet.GetComponent<Collider>().enabled = true;
    }
    
	/// <summary>クローゼットの扉を動かす。ステージクリア</summary>
    IEnumerator GimmicSlide()
    {
        // clear_flg is set first, so BackBtnAction can end the stage from here on. The move
        // buttons and menu are disabled and the tk2d collider is re-enabled before the clear text
        // appears after 1 s.
        clear_flg = true;

        NGUIExtention.SetActive(Interface.tool.move[0], false);   //アラジンパート：左右移動ボタン
        NGUIExtention.SetActive(Interface.tool.move[1], false);   //アラジンパート：左右移動ボタン
        Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;

        yield return new WaitForSeconds(1.0f);
        
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St11_Clear", 0);

        //コルーチンストップ
        StopCoroutine("GimmicSlide");
    }
}
