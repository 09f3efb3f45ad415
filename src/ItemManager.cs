/*
 * Runs a four-slot item bar: ItemGet records a picked-up item, shows its sprite in the first free
 * slot and stores its id in box_state, and UseItem routes slot taps to SingleItemSelect. Tapping a
 * slot selects it, tapping it again opens the item's close-up through GM.Upscreen, and a further
 * tap clears the selection; item_state and pre_state carry this between taps. Init must fill GM
 * and both sprite arrays before the other methods use them.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour {

	[SerializeField]GameManager GM;

	void Start()
	{
		item_state = "";
        // The short delay hides every slot sprite after this Start has returned rather than during
        // it.
        Invoke("ActiveFalse", 0.002f);
       
	}

	public string item_state
	{ get; set; }

	//使用アイテムステート
	int pre_state;

	//所持/獲得アイテムカウント
	int item_cnt;

	public bool itemup_flg
	{ get; set; }

	//使用アイテムフォーカス
	[SerializeField]UISprite[] UseItemSprite = new UISprite[4];
	[SerializeField]UISprite[] ItemUseFocus = new UISprite[4]; //FocusSprite

	//現在のFocus*/*i*/*t*/*e*/*m* ←こういう事
	int[] box_state = new int[4];
	
	List<string> item_sprt = new List<string>();

	int ItemSelectMode;
	
	public void Push1()
	{
		UseItem(1);
	}

	public void Push2()
	{
		UseItem(2);
	}

	public void Push3()
	{
		UseItem(3);
	}

	public void Push4()
	{
		UseItem(4);
	}

	public void Push5()
	{
		UseItem(5);
	}

	/*
	 * IDでItemを取得
	 */
	public void ItemGet(int num, string name, bool mode = true)
	{
		//所持アイテム名を保存
		item_sprt.Add(name);

		//アイテムを格納するカウント
		item_cnt++;
		AudioController.Play("item_get");

		for (int i = 0; i < UseItemSprite.Length; i++)
		{
            // Takes the first disabled slot; when all four are enabled, the item is still counted
            // and named but not displayed.
            if (!UseItemSprite[i].enabled && i < UseItemSprite.Length)
			{
				UseItemSprite[i].enabled = true;
				UseItemSprite[i].spriteName = name;

				//boxの中身を更新
				box_state[i] = num;
				ItemResize(UseItemSprite[i]);
                break;
			}
		}
		// The situation "ItemItemUp" matches none of the branches in Upscreen.Show, so only its
		// common setup and positioning run.
		if( mode ){
			GM.Upscreen.Close();
			GM.Upscreen.Close();
			GM.Upscreen.Show(name, "ItemItemUp");
		}
	}

	/// <summary>
	/// Scales the sprite so its longer native side becomes 52 with its shape kept, e.g. 100×40
	/// becomes 52 wide and about 21 high, then frees the aspect again so later size changes are not
	/// locked.
	/// </summary>
	void ItemResize(UISprite sprt)
	{
		sprt.MakePixelPerfect();
		float y = sprt.localSize.y;
		float x = sprt.localSize.x;

		//比較
		if( y > x ){
			sprt.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
			sprt.height = 52;
			sprt.keepAspectRatio = UIWidget.AspectRatioSource.Free;
		}else{
			sprt.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
			sprt.width = 52;
			sprt.keepAspectRatio = UIWidget.AspectRatioSource.Free;
		}

		//ボックスコライダのサイズをスプライトに合わせる
		sprt.GetComponent<BoxCollider2D>().size = new Vector3(64,67);
	}

	public void UseItem(int UseItemNum)
	{
		//UseItemNum is UseItem *FrameNum*
		if ( ItemSelectMode == 0 ){
			SingleItemSelect(UseItemNum);
		}
	}

	void SingleItemSelect(int ItemFrame)
	{
		if (pre_state != ItemFrame) {
			AudioController.Play("item_select");
			ItemSelectReset(ItemFrame);
			ItemUseFocus[ItemFrame - 1].spriteName = "tool_item_on";
			// With box_state[1] = 7, tapping frame 2 sets item_state to "Item7_use".
			item_state = "Item" + box_state[ItemFrame - 1] + "_use";
			pre_state = ItemFrame;

		} else if (item_state.Contains("_use") == true && pre_state == ItemFrame) {
			string name = UseItemSprite [ItemFrame - 1].GetAtlasSprite ().name;
			GM.Upscreen.Close ();
			GM.Upscreen.Show (name, "ItemUp");

			ItemSelectReset (ItemFrame);
			ItemUseFocus [ItemFrame - 1].spriteName = "tool_item_on";
			item_state = "Item" + box_state [ItemFrame - 1] + "_up";
			pre_state = ItemFrame;
		} else if ((item_state.Contains("_up") == true && pre_state == ItemFrame) || GM.Upscreen.state) {
			AudioController.Play ("item_select");
			ItemSelectReset (ItemFrame);
			pre_state = 0;
		}

    }

	public void ItemSelectReset(int framenum)
	{
		item_state = "";
		for( int i = 0; i < 4; i++ ){
			ItemUseFocus[i].spriteName = "tool_item_off";
		}
	}
	
	public void UseItemViewDisable(int num)
	{
		// Every slot holding that id is cleared, not just the first.
		for( int i = 0; i < 4; i ++ ){
			if( box_state[i] == num ){
				ItemUseFocus[i].spriteName = "tool_item_off";
				UseItemSprite[i].enabled = false;
				item_state = "";
				pre_state = 0;
			}
		}
	}

	public void ActiveFalse()
	{
		for( int i = 0; i < UseItemSprite.Length; i++ )
		{
			UseItemSprite[i].enabled = false;
		}
	}

	public void Init()
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();

		for (int i = 0; i < UseItemSprite.Length; i++) {
			
			ItemUseFocus[i] = GameObject.Find("UseItemBox" + (i + 1)).GetComponent<UISprite>();
			UseItemSprite[i] = GameObject.Find("UseItem" + (i + 1)).GetComponent<UISprite>();
		}
		
	}
}
