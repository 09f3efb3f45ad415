/*
 * Runs stage 15: UpScreenGimmic handles item exchanges and a panel of six cells, each shown by one
 * of two or three images in its own array, sprt1 to sprt6. Each number press calls InputChange to
 * advance that cell and then InputCheck at once. The panel therefore opens as soon as the cells
 * reach the target states, with no OK button. Opening activates the Item4 object. Holding item 4
 * when tapping the child sets clear_flg, which the next BackBtnAction turns into StageClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * ---コッペリアのガチャ箱---
 * スクリプト名：ManagerSt15
 * 概略：ステージの動作をコントロールする
 * 変更履歴：2019/07/29　新規作成
 */

/// <summary>
/// ステージ１５のマネージャー
/// </summary>
public class ManagerSt15 : GameManager
{
    /// <summary>
    /// num holds each cell's current image index. sprt lists the cell buttons whose colliders
    /// InputCheck disables, and sprt1 to sprt6 hold the images of cells 0 to 5.
    /// </summary>
    [System.Serializable]
    public struct Tenkey
    {
        //数字入力用配列
        public int[] num;
        //数字フレーム入力用配列
	    public GameObject[] sprt;
	    public GameObject[] sprt1;
	    public GameObject[] sprt2;
	    public GameObject[] sprt3;
	    public GameObject[] sprt4;
	    public GameObject[] sprt5;
	    public GameObject[] sprt6;

        /// <summary>入力最大数</summary>
        public int max { get; set; }
    }

	/// <summary>額縁</summary>
    public GameObject st15_insect;
	/// <summary>羽</summary>
    public GameObject wing01;
	/// <summary>羽</summary>
    public GameObject wing02;
	/// <summary>開いたフレームと額縁</summary>
    public GameObject open01;
	/// <summary>開いたフレームと額縁</summary>
    public GameObject open02;
	/// <summary>びん封の網</summary>
    public GameObject Item4;

    //テンキー用
    public Tenkey input;

    /// <summary>ステージクリア状態</summary>
    bool clear_flg;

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
        
        //ゲーム開始のテキスト演出
        StartCoroutine("_Start");
    }

    /// <summary>
    /// ステージ開始演出
    /// </summary> 
    IEnumerator _Start()
    {
        yield return new WaitForSeconds(3.5f);

        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St15_Intro", 0);

        // PlayerPrefs gives "not" when Collection_15 is unset; only a saved "get" activates
        // collection_14 here.
        if (PlayerPrefs.GetString("Collection_15", "not") == "get")
        {
            collection_14.SetActive(true);
        }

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
	        //アオイ
            case "St15_Child":
	      		// Item 4 sets clear_flg, shows text index 2 and disables the item view; without
	      		// it, only index 0 is shown.
	      		if(Item.item_state.Contains("Item4"))
            	{
      				clear_flg = true;

                    Upscreen.Show("TextUp", "TextUp");
					GimmicText("GimmicChild", 2);

					Item.UseItemViewDisable(4);
            	}
            	else
            	{
                    Upscreen.Show("TextUp", "TextUp");
	         		GimmicText("GimmicChild", 0);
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

            case "Item4":
	         	GimmicText("Item04_Get", 0);
                Upscreen.Change("st15_item_brush", "non");
                Item.UseItemViewDisable(6);
                break;

            case "Item6":
                break;




            case "Up_Stick":
                
                // Up_Stick with item 2 and Up_Magnet with item 3 do the same work: item views 2
                // and 3 are both disabled and item 5 is granted as "st15_item_stick".
                if(Item.item_state.Contains("Item2"))
                {
                    Item.UseItemViewDisable(2);
                    Item.UseItemViewDisable(3);

                    Upscreen.Change("st15_item_stick", "non");
                    Item.ItemGet(5, "st15_item_stick", true);
	         		GimmicText("Item05_Get", 0);
                }
                break;
                
            case "Up_Magnet":
                if(Item.item_state.Contains("Item3"))
                {
                    Item.UseItemViewDisable(2);
                    Item.UseItemViewDisable(3);

                    Upscreen.Change("st15_item_stick", "non");
                    Item.ItemGet(5, "st15_item_stick", true);
	         		GimmicText("Item05_Get", 0);
                }
                break;

            //インセクト
            case "St15_Insect":
                // Item 5 is traded for item 6 ("st15_item_insect") and the st15_insect object is
                // deactivated.
                if(Item.item_state.Contains("Item5"))
                {
                    GimmicText("Item06_Get", 0);

                    Item.UseItemViewDisable(5);
                    Item.ItemGet(6, "st15_item_insect", true);

                    st15_insect.SetActive(false);
                }
                else
                {
                    Upscreen.Show("TextUp", "TextUp");
	         		GimmicText("Item06_Get", 2);
                }
         		break;

            case "Collection_14":
                collection_15.SetActive(true);
                break;
        }
        
        if (Name.Contains("Input_0"))
        {
            AudioController.Play("btn_input");
            int outval;
            int.TryParse(Name.Replace("Input_0", string.Empty), out outval);
            // Every press is followed by InputCheck, so the solved state is detected on the press
            // that reaches it.
            InputChange(outval - 1);
            InputCheck();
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

        // clear_flg is set only in the child case with item 4.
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
        //01番目のスプライトの画像を変更
        if(num == 0)
        {
            //しているのは0.5番目なら
            if(input.num[num] == 0)
            {
                // Cells 0, 2, 3 and 5 toggle between two images: state 0 shows image 0 and state 1
                // shows image 1, and a press flips both the image and num. An index outside 0 to 5
                // matches no branch and changes nothing.
                input.sprt1[0].SetActive(false);
                input.sprt1[1].SetActive(true);
                input.num[num]++;
            }
            //今が1番目なら
            else if(input.num[num] == 1)
            {
                input.sprt1[0].SetActive(true);
                input.sprt1[1].SetActive(false);
                input.num[num] = 0;
            }
        }

        
        //02番目のスプライトの画像を変更
        if(num == 1)
        {
            //今が0番目なら
            if(input.num[num] == 0)
            {
                // Cells 1 and 4 cycle through three images, 0 to 1 to 2 and back to 0, with
                // exactly one image active at a time. A third press returns the cell to state 0.
                input.sprt2[0].SetActive(false);
                input.sprt2[1].SetActive(true);
                input.sprt2[2].SetActive(false);
                input.num[num]++;
            }
            //しているのは1番か2番目なら
            else if(input.num[num] == 1)
            {
                input.sprt2[0].SetActive(false);
                input.sprt2[1].SetActive(false);
                input.sprt2[2].SetActive(true);
                input.num[num]++;
            }
            else if(input.num[num] == 2)
            {
                input.sprt2[0].SetActive(true);
                input.sprt2[1].SetActive(false);
                input.sprt2[2].SetActive(false);
                input.num[num] = 0;
            }
        }

        //03番目のスプライトの画像を変更
        if(num == 2)
        {
            //しているのは0番目なら
            if(input.num[num] == 0)
            {
                input.sprt3[0].SetActive(false);
                input.sprt3[1].SetActive(true);
                
                input.num[num]++;
            }
            //今が1番目なら
            else if(input.num[num] == 1)
            {
                input.sprt3[0].SetActive(true);
                input.sprt3[1].SetActive(false);
                

                input.num[num] = 0;
            }
        }

        //04番目のスプライトの画像を変更
        if(num == 3)
        {
            //しているのは0.5番目なら
            if(input.num[num] == 0)
            {
                input.sprt4[0].SetActive(false);
                input.sprt4[1].SetActive(true);
                
                input.num[num]++;
            }
            //今が1番目なら
            else if(input.num[num] == 1)
            {
                input.sprt4[0].SetActive(true);
                input.sprt4[1].SetActive(false);
                
                input.num[num] = 0;
            }
        }

        //05番目のスプライトの画像を変更
        if(num == 4)
        {
            //しているのは0番目なら
            if(input.num[num] == 0)
            {
                // Same three-step cycle as cell 1, using sprt5.
                input.sprt5[0].SetActive(false);
                input.sprt5[1].SetActive(true);
                input.sprt5[2].SetActive(false);
                input.num[num]++;
            }
            //しているのは1番目か2番目なら
            else if(input.num[num] == 1)
            {
                input.sprt5[0].SetActive(false);
                input.sprt5[1].SetActive(false);
                input.sprt5[2].SetActive(true);

                input.num[num]++;
            }
            //今が2番目なら
            else if(input.num[num] == 2)
            {
                input.sprt5[0].SetActive(true);
                input.sprt5[1].SetActive(false);
                input.sprt5[2].SetActive(false);

                input.num[num] = 0;
            }
        }

        //06番目のスプライトの画像を変更
        if(num == 5)
        {
            //しているのは0.5番目なら
            if(input.num[num] == 0)
            {
                // Same two-image toggle as cell 0, using sprt6.
                input.sprt6[0].SetActive(false);
                input.sprt6[1].SetActive(true);
                
                input.num[num]++;
            }
            //今が1番目なら
            else if(input.num[num] == 1)
            {
                input.sprt6[0].SetActive(true);
                input.sprt6[1].SetActive(false);
                
                input.num[num] = 0;
            }
        }

    }

    //入力チェック
    private void InputCheck()
    {
        //入力された情報を調べる
        if (input.num[0] == 1 && input.num[1] == 0 && input.num[2] == 1 && input.num[3] == 0 && input.num[4] == 0 && input.num[5] == 0)
        {
            // The target is states 1, 0, 1, 0, 0, 0. Example: from all cells at 0, pressing
            // Input_01 and Input_03 once each gives [1, 0, 1, 0, 0, 0] and opens the panel. The
            // cell colliders are then disabled so the states stay fixed.
            for(int i = 0 ; i < input.sprt.Length; i++)
            {
                input.sprt[i].GetComponent<Collider>().enabled = false;
            }
            InputAction();
        }
    }

    //数字版を解除
    public void InputAction()
    {
        // Plays the open sound and text, replaces both wings with the open frames, and activates
        // Item4, the object whose tap reaches the "Item4" case.
        AudioController.Play("st15_open");

        GimmicText("GimmicOpen", 0);

        wing01.SetActive(false);
        wing02.SetActive(false);
        open01.SetActive(true);
        open02.SetActive(true);
        Item4.SetActive(true);
    }
}
