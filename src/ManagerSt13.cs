/*
 * Runs stage 13 through item-gated taps in UpScreenGimmic, with no number panel. The pin gained
 * from the name close-up clears the dust, which sets dust_flg and enables the screw. The screw
 * then needs item 2 and dust_flg to start the music box animation. Item 4 on the keyhole enables
 * bg01_rack_03. After a first talk with the child, holding item 5 sets clear_flg, so the next
 * BackBtnAction blocks input and calls StageClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * ---コッペリアのガチャ箱---
 * スクリプト名：ManagerSt13
 * 概略：ステージの動作をコントロールする
 * 変更履歴：2019/07/25　新規作成
 */

/// <summary>
/// ステージ１３のマネージャー
/// </summary>
public class ManagerSt13 : GameManager
{

	/// <summary>ゴミ</summary>
    public GameObject st13_dust;
	/// <summary>ネジ</summary>
    public GameObject st13_screw;
	/// <summary>オルゴールのアニメーションコンポーネント</summary>
    public Animation st13_musicbox;

	/// <summary>ゴミを取り除く作業を既に行っているかを記録する</summary>
    bool dust_flg;
	/// <summary>アオイとの会話を既に行っているかを記録する</summary>
	bool talk_flg;
    /// <summary>ステージクリア状態</summary>
    bool clear_flg;

	/// <summary>"鍵穴"</summary>
    public GameObject st13_keyhole;
    /// <summary>書棚を見るとアイテム５って書いてまあす</summary>
    public GameObject bg01_rack_03;
    
    /// <summary>
    /// 初期化
    /// </summary> 
    protected override void Start()
    {
        base.Start();
        StartCoroutine("_Start");
    }

    /// <summary>
    /// ステージ開始演出
    /// </summary>		
    IEnumerator _Start()
    {
        yield return new WaitForSeconds(3.5f);

        // Unlike stages 11 and 12, the intro here opens a text close-up instead of showing the
        // move buttons.
        Upscreen.Show("TextUp", "TextUp");
        GimmicText("St13_Intro", 0);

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
            case "St13_Child":
            	//最初に話した時
            	if(!talk_flg)
            	{
            		Upscreen.Show("TextUp", "TextUp");
	         		GimmicText("Gimmic_Child", 0);
	      			talk_flg = true;
	      		}
	      		else if(Item.item_state.Contains("Item5"))
            	{
            		Item.UseItemViewDisable(5);

            		Upscreen.Show("TextUp", "TextUp");
	         		GimmicText("St13_Clear", 0);
	      			clear_flg = true;
            	}
            	else
            	{
            		Upscreen.Show("TextUp", "TextUp");
	         		GimmicText("Gimmic_Child", 10); //手に入れていなかったら
            	}
         		break;
         		
         	//アイテム１：懐中電球(配線)
            case "Item1":
         		GimmicText("Item1_Get", 0);
            	break;

         	//アイテム２：窓用錠
            case "Item2":
            	GimmicText("Item2_Get", 0);
            	break;

         	//アイテム３：黄金のスターピン
            case "Up_Name":
            	// Tapping the name close-up trades item 1 for item 3. Item 1's view is disabled,
            	// item 3 is granted with "st13_item_pin", and the close-up is changed to that
            	// image.
            	Item.UseItemViewDisable(1);
           		Item.ItemGet(3, "st13_item_pin", true);
            	Upscreen.Change("st13_item_pin", "non");
            	GimmicText("Item3_Get", 0);
            	break;

         	//アイテム４：小さなかぎ
            case "Item4":
            	Upscreen.Change("st3_item_key", "non");
            	GimmicText("Item4_Get", 0);
         		break;

			//アイテム５：薔薇型ブローチ
            case "Item5":
            	GimmicText("Item5_Get", 0);
            	break;

			//オルゴール
			case "St13_MusicBox":
	         	GimmicText("Gimmic_Music", 0);
	         	break;

			//配線を上げるゴミ
            case "St13_Dust":
            	// With item 3, its view is disabled, the dust is hidden and the screw collider is
            	// enabled. dust_flg records this for the screw step.
            	if(Item.item_state.Contains("Item3"))
            	{
            		Item.UseItemViewDisable(3);
            		GimmicText("Gimmic_Dust", 2);
             		st13_dust.SetActive(false);

            		st13_screw.GetComponent<Collider>().enabled = true;
            		dust_flg = true;
            	}
            	else
            	{
            		GimmicText("Gimmic_Dust", 0);
            	}
            	break;

            //配線をつなぐためのネジ穴
            case "St13_Screw":
            	// The screw needs both item 2 and the cleared dust. The screw sprite is then shown
            	// and its collider disabled, so the music box animation starts only once. If the
            	// dust is cleared but item 2 is missing, neither branch runs and nothing is shown.
            	if(Item.item_state.Contains("Item2") && dust_flg)
            	{
            		Item.UseItemViewDisable(2);
            		GimmicText("Gimmic_MusicBox", 2);
            		
            		st13_screw.GetComponent<SpriteRenderer>().enabled = true;
            		st13_screw.GetComponent<Collider>().enabled = false;
            		st13_musicbox.Play("st13_musicbox_anim");
				}
            	else if(!dust_flg)
            	{
            		GimmicText("Gimmic_Screw", 0);
            	}
            	break;
            
            case "St13_KeyHole":
            	// Item 4 disables the keyhole collider and enables bg01_rack_03's. Without it,
            	// only text index 0 appears.
            	if(Item.item_state.Contains("Item4"))
            	{
            		Item.UseItemViewDisable(4);
            		st13_keyhole.GetComponent<Collider>().enabled = false;

            		bg01_rack_03.GetComponent<Collider>().enabled = true;

            		Upscreen.Show("TextUp", "TextUp");
            		GimmicText("GimmicHole", 2);
            	}
            	else
            	{
            		Upscreen.Show("TextUp", "TextUp");
	         		GimmicText("GimmicHole", 0);
            	}
            
				break;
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

        // clear_flg is set only by the child case with item 5; until then back only runs the base
        // behaviour.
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
}
