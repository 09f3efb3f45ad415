/*
 * Runs stage 14: UpScreenGimmic handles item and child taps plus a tenkey whose cells each cycle
 * through six colours, checked when Btn_Ok is pressed. Start sets com.ec_lock, and only
 * InputAction, reached through a correct code, clears it. InputAction also enables bg02_slide and
 * the Item2 object's collider. StageUpdate polls the accelerometer while item_state is "Item1_up"
 * to play the stick animation once. Item 3 brought to the child after the first talk sets
 * clear_flg, and the next BackBtnAction then calls StageClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * ---コッペリアのガチャ箱---
 * スクリプト名：ManagerSt14
 * 概略：ステージの動作をコントロールする
 * 変更履歴：2019/07/26　新規作成
 */

/// <summary>
/// ステージ１４のマネージャー
/// </summary>
public class ManagerSt14 : GameManager
{
	/// <summary>
	/// clear stops the tilt trigger from firing again once it has played.
	/// </summary>
	[System.Serializable]
    public struct Katamuki
    {
    	//スマホの傾き判別用
    	public float y;

    	//初期傾きを変更した時用
        public bool clear { get; set; }
    }

    /// <summary>
    /// num holds one state per cell, from 0 to max-1, and sprt holds the cell objects whose colour
    /// shows that state.
    /// </summary>
    [System.Serializable]
    public struct Tenkey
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

	/// <summary>アオイと会話をしたかしないかを保存</summary>
	bool talk_flg;

	/// <summary>
	/// レバーをずらす動きをするアニメーションコンポーネント
	/// </summary>
    public Animation st14_anim;
	/// <summary>入力装置</summary>
    public GameObject st14_input;
	/// <summary>シータ部屋にある書棚(入り口)</summary>
    public GameObject bg02_slide;
	/// <summary>シータ部屋にある段ボール箱</summary>
    public GameObject st14_danbo_01;
	/// <summary>シータ部屋にある段ボール箱</summary>
    public GameObject st14_danbo_02;
	/// <summary>シータ部屋にあるアイテム６</summary>
    public GameObject Item2;

    /// <summary>ステージクリア状態</summary>
    bool clear_flg;

    //スマホ傾き用
    public Katamuki katamuki;

    //テンキー用
    public Tenkey input;

    /// <summary>コレクション１４</summary>
    public GameObject collection_14;
    /// <summary>コレクション１５</summary>
    public GameObject collection_15;

    /// <summary>
    /// 初期化
    /// </summary> 
    protected override void Start()
    {
        base.Start();
        
        // Set before the intro and cleared only by InputAction once the code is entered.
        com.ec_lock = true;

        //ゲーム開始のテキスト演出
        StartCoroutine("_Start");
        input.max = 6;
    }

    /// <summary>
    /// ステージ開始演出
    /// </summary>		
    IEnumerator _Start()
    {
        yield return new WaitForSeconds(3.5f);

        NGUIExtention.SetActive(Interface.tool.move[0], true);   //アラジンパート：左右移動ボタン
        NGUIExtention.SetActive(Interface.tool.move[1], true);   //アラジンパート：左右移動ボタン

        // PlayerPrefs returns "not" when the key is absent, so collection_15 appears only after
        // "get" has been saved under Collection_15.
        if (PlayerPrefs.GetString("Collection_15", "not") == "get")
        {
            collection_15.SetActive(true);
        }

        Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
        StopCoroutine("_Start");
    }
    
    protected override void StageUpdate()
    {
	    //1階段ボール箱にある鉛筆削りを使って違うアイテムを取った時の処理
        if(Item.item_state == "Item1_up" && !katamuki.clear)
        {
        	//スマホの傾きを読む
            katamuki.y = UnityEngine.Input.acceleration.y;

            // Reads acceleration.y on every update until it exceeds 0.8. A reading of 0.85, for
            // example, plays st14_stick_anim and sets clear so it can't trigger twice. The outer
            // check needs item_state to equal "Item1_up" exactly.
            if(katamuki.y > 0.8f)
            {
            	st14_anim.Play("st14_stick_anim");
            	katamuki.clear = true;

			GimmicText("Item01_Another", 0);
            }
        }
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
         	case "St14_Child":
            	// The first tap always gives talk index 0. Later taps give index 9 and set
            	// clear_flg when item 3 is held, otherwise index 7.
            	if(!talk_flg)
            	{
                    Upscreen.Show("TextUp", "TextUp");
	         		GimmicText("GimmicChild", 0);
	      			talk_flg = true;
	      		}
	      		else if(Item.item_state.Contains("Item3"))
            	{
					Item.UseItemViewDisable(3);

	      			clear_flg = true;

                    Upscreen.Show("TextUp", "TextUp");
					GimmicText("GimmicChild", 9);
            	}
            	else
            	{
                    Upscreen.Show("TextUp", "TextUp");
	         		GimmicText("GimmicChild", 7);
            	}
         		break;
        	///////////////////// アイテム ////////////////////
            case "Item1":
	         	GimmicText("Item01_Get", 0);
                break;

            case "Item2":
	         	GimmicText("Item02_Get", 0);
                break;

            case "Item3":
	         	GimmicText("Item03_Get", 0);
                break;

            //鉛筆削りに差し込んでいた爪楊枝に関する描写
            case "Up_Stick":
	         	GimmicText("Item01_Another", 0);
                break;
                
            case "St14_Input":
	         	GimmicText("Gimmic_Input", 0);
                break;

            case "St14_Danbo_01":
                // With item 2, its view is disabled and the first box is replaced by the second;
                // otherwise text index 2 is shown.
                if(Item.item_state.Contains("Item2"))
                {
                    Item.UseItemViewDisable(2);
                    st14_danbo_01.SetActive(false);
                    st14_danbo_02.SetActive(true);
                }
                else
                {
                    Upscreen.Show("TextUp", "TextUp");
	         		GimmicText("Gimmic_Input", 2);
                }
                break;

            case "Collection_14":
            	collection_14.SetActive(true);
            	break;
        }
        
        //入力数字を押した時
        if(Name.Contains("Input_0"))
        {
	        AudioController.Play("btn_input");

            int outval;
            // A button named "Input_04" yields 4, so InputChange gets index 3.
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
    
        /// <summary>
    /// テンキーの画像スプライトの色を変更変更
    /// </summary>
    /// <param name="num">テンキーの入力回数</param>
    public void InputChange(int num)
    {
        // Advances the cell's state by one, wrapping at max (6) back to 0, then paints it one of
        // six fixed colours chosen by state. Example: state 5 goes to 6 == max, drops to 0 and is
        // painted (1, 0, 0). The colour is set only on a press, so an untouched cell keeps its
        // scene colour.
        SpriteRenderer sprt = input.sprt[num].GetComponent<SpriteRenderer>();

        input.num[num]++;


        //入力数が入力外の数に入ったら
        if(input.num[num] == input.max)
        {
            input.num[num] = 0;
        }
            
        if (input.num[num] == 0)
        {
            sprt.color = new Color(1.0f, 0    , 0);
        }
        else if (input.num[num] == 1)
        {
            sprt.color = new Color(0  , 0    , 0);     
        }
        else if (input.num[num] == 2)
        {
            sprt.color = new Color(0  , 1.0f , 0   );       
        }
        else if (input.num[num] == 3)
        {    
            sprt.color = new Color(1.0f, 0.6470588235294118f, 1.0f);
        }
        else if (input.num[num] == 4)
        {
            sprt.color = new Color(1.0f, 0.6470588235294118f, 0   );     
        }
        else if (input.num[num] == 5)
        {
            sprt.color = new Color(0.5019607843137255f, 0   , 1.0f);
        }
    }

    IEnumerator InputCheck()
    {
        //ボタンを押したら押したように表現する
        input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
        
        // The OK button stays grey for 0.1 s before the cells are read.
        yield return new WaitForSeconds(0.1f);

        //ボタンがおしたら離したように表現する
        input.ok.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);

        //入力された情報を調べる
        if (input.num[0] == 3 && input.num[1] == 0 && input.num[2] == 2 && input.num[3] == 5)
        {
	        // A correct entry needs cells 0 to 3 at states 3, 0, 2 and 5. The OK button and every
	        // cell are then disabled so the entry can't change.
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
        // Besides closing close-ups, this lifts the com.ec_lock set in Start. It also disables the
        // input device and enables bg02_slide and the Item2 object so they can be tapped.
        Upscreen.Close("non");    //アップをすべて消す

        com.ec_lock = false;

        st14_input.GetComponent<Collider>().enabled = false;

        bg02_slide.GetComponent<Collider>().enabled = true;      //スライドの起動

        Item2.GetComponent<Collider>().enabled = true;
    }

    //クローゼットの扉を動かす。ステージクリア
    IEnumerator GimmicSlide()
    {
        clear_flg = true;

        NGUIExtention.SetActive(Interface.tool.move[0], false);   //アラジンパート：左右移動ボタン
        NGUIExtention.SetActive(Interface.tool.move[1], false);   //アラジンパート：左右移動ボタン
        Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
        Interface.tk2d_collider.GetComponent<Collider>().enabled = true;

        yield return new WaitForSeconds(1.5f);
        
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St02_Clear", 0);

        //コルーチンストップ
        StopCoroutine("GimmicSlide");
    }
}
