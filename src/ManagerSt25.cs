/*
 * Runs a stage where three medals (Item2, Item3, Item4) must go into three slots in a set order.
 * UpScreenGimmic routes each tapped name. The mold needs Item1 to be cut, and cutting it enables
 * the slot panel. Each slot tap either places a held medal or gives back the one already in it. OK
 * checks the order, opens the panel and can reveal a collection piece once every earlier piece is
 * stored in PlayerPrefs. Tapping the child sets clear_flg, and the next BackBtnAction then calls
 * StageClear.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt25 : GameManager {

	/// <summary>
	/// Set when Item2 or Item3 is picked up, so the next back press reopens the bag view once and
	/// then clears the flag.
	/// </summary>
	bool bag_up;
	public GameObject mold;
	public GameObject st25_input;
	public GameObject st25_open;
	public GameObject Input_01;
	/// <summary>
	/// Each slot string names the item it holds; an empty string means the slot is vacant.
	/// </summary>
	string input01_item;
	public GameObject Input_02;
	string input02_item;
	public GameObject Input_03;
	string input03_item;
	public GameObject input_ok;
	bool clear_flg;
	/// <summary>
	/// Running total that CollectionCheck adds to.
	/// </summary>
	int cnt;

	public GameObject collection_25;

	protected override void Start () {
		base.Start();
		StartCoroutine("_Start");
		// All slots start empty, which is the state every GimmicInput method tests before placing
		// a medal.
		input01_item = string.Empty;
		input02_item = string.Empty;
		input03_item = string.Empty;
	}

	IEnumerator _Start(){
		yield return new WaitForSeconds (3.5f);
		Upscreen.Show ("TextUp", "TextUp");
		GimmicText ("St25_Intro", 0);
		Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
		StopCoroutine("_Start");
	}



	public override void UpScreenGimmic(string Name){

		base.UpScreenGimmic (Name);

		switch (Name) {

		case "Item1" : 
			GimmicText ("Item01_Get", 0);
			break;
		case "Item2" : 
			GimmicText ("Item02_Get", 0);
			bag_up = true;
			break;
		case "Item3" : 
			GimmicText ("Item03_Get", 0);
			bag_up = true;
			break;
		case "Item4" : 
			GimmicText ("Item04_Get", 0);
			break;
		case "Item5" : 
			GimmicText ("Item05_Get", 0);
			// Marks this stage's piece as obtained, using the same key form that CollectionCheck
			// reads for earlier stages.
			PlayerPrefs.SetString ("Collection_25", "get");
			break;
		case "St25_Bag" :
			GimmicText ("GimmicBag", 0);
			break;
		case "St25_Mold" :
			// Without Item1 only the hint text shows. With it, the mold is removed and the slot
			// panel becomes tappable.
			if (Item.item_state.Contains ("Item1")) {
				AudioController.Play ("st25_cut");
				Upscreen.Show ("TextUp","TextUp");
				GimmicText ("GimmicMold", 2);
				mold.SetActive (false);
				st25_input.GetComponent<Collider> ().enabled = true;
			} else {
				Upscreen.Show ("TextUp","TextUp");
				GimmicText ("GimmicMold", 0);
			}
			break;
		case "St25_Input" :
			GimmicText ("St25_Input", 0);
			break;
		case "Input_01" :
			GimmicInput01 ();
			break;
		case "Input_02" :
			GimmicInput02 ();
			break;
		case "Input_03" :
			GimmicInput03 ();
			break;
		case "St25_Child" :
			// clear_flg is set whether or not Item5 is held. Only when Item5 is held is it used
			// and ending_tgl set.
			clear_flg = true;
			if (Item.item_state.Contains ("Item5")) {
				Item.UseItemViewDisable (5);
				ending_tgl = true;
			}
			Upscreen.Show ("TextUp","TextUp");
			GimmicText ("St25_Clear", 0);
			break;
		default:
			break;
		}
		if (Name == "Btn_Ok") {
			StartCoroutine("InputCheck");
		}
	}

	public override void TextActction (string eve){

		base.TextActction (eve);
	}



	public override void BackBtnAction(){

		base.BackBtnAction ();
		if (bag_up) {
			// Reopens the bag view after the pickup text is dismissed, then clears bag_up so this
			// happens once.
			Upscreen.Show ("St25_Bag","Upscreen");
			GimmicText ("GimmicBag", 0);
			bag_up = false;
		}
		if (clear_flg) {
			Interface.ActionBlock(true);
			StageClear ();
		}
	}

	public override void BgAction (int num)
	{
		base.BgAction (num);
	}

	/// <summary>
	/// Toggles slot 1. If the slot is empty, the first held medal in the order Item2, Item3, Item4
	/// is used and drawn there. If it is filled, that medal goes back to the inventory through
	/// ItemGet and the slot empties. Holding Item3 and Item4 with an empty slot places Item3. With
	/// nothing held and an empty slot, nothing happens.
	/// </summary>
	void GimmicInput01(){
		if (Item.item_state.Contains ("Item2") && input01_item == string.Empty) {
			Item.UseItemViewDisable (2);
			Input_01.GetComponent<SpriteManager> ().Change ("st25_item_medal_01");
			Input_01.GetComponent<SpriteRenderer> ().enabled = true;
			input01_item = "Item2";
		} else if (Item.item_state.Contains ("Item3") && input01_item == string.Empty) {
			Item.UseItemViewDisable (3);
			Input_01.GetComponent<SpriteManager> ().Change ("st25_item_medal_02");
			Input_01.GetComponent<SpriteRenderer> ().enabled = true;
			input01_item = "Item3";
		} else if (Item.item_state.Contains ("Item4") && input01_item == string.Empty) {
			Item.UseItemViewDisable (4);
			Input_01.GetComponent<SpriteManager> ().Change ("st25_item_medal_03");
			Input_01.GetComponent<SpriteRenderer> ().enabled = true;
			input01_item = "Item4";
		} else if (input01_item == "Item2") {
			GimmicText ("Item02_Get", 0);
			Input_01.GetComponent<SpriteRenderer> ().enabled = false;
			Item.ItemGet (2, "st25_item_medal_01", false);
			input01_item = string.Empty;
		} else if (input01_item == "Item3") {
			GimmicText ("Item03_Get", 0);
			Input_01.GetComponent<SpriteRenderer> ().enabled = false;
			Item.ItemGet (3, "st25_item_medal_02", false);
			input01_item = string.Empty;
		} else if (input01_item == "Item4") {
			GimmicText ("Item04_Get", 0);
			Input_01.GetComponent<SpriteRenderer> ().enabled = false;
			Item.ItemGet (4, "st25_item_medal_03", false);
			input01_item = string.Empty;
		}
	}


	/// <summary>
	/// Same toggle as GimmicInput01, applied to slot 2 and its own string.
	/// </summary>
	void GimmicInput02(){
		if (Item.item_state.Contains ("Item2") && input02_item == string.Empty) {
			Item.UseItemViewDisable (2);
			Input_02.GetComponent<SpriteManager> ().Change ("st25_item_medal_01");
			Input_02.GetComponent<SpriteRenderer> ().enabled = true;
			input02_item = "Item2";
		} else if (Item.item_state.Contains ("Item3") && input02_item == string.Empty) {
			Item.UseItemViewDisable (3);
			Input_02.GetComponent<SpriteManager> ().Change ("st25_item_medal_02");
			Input_02.GetComponent<SpriteRenderer> ().enabled = true;
			input02_item = "Item3";
		} else if (Item.item_state.Contains ("Item4") && input02_item == string.Empty) {
			Item.UseItemViewDisable (4);
			Input_02.GetComponent<SpriteManager> ().Change ("st25_item_medal_03");
			Input_02.GetComponent<SpriteRenderer> ().enabled = true;
			input02_item = "Item4";
		} else if (input02_item == "Item2") {
			GimmicText ("Item02_Get", 0);
			Input_02.GetComponent<SpriteRenderer> ().enabled = false;
			Item.ItemGet (2, "st25_item_medal_01", false);
			input02_item = string.Empty;
		} else if (input02_item == "Item3") {
			GimmicText ("Item03_Get", 0);
			Input_02.GetComponent<SpriteRenderer> ().enabled = false;
			Item.ItemGet (3, "st25_item_medal_02", false);
			input02_item = string.Empty;
		} else if (input02_item == "Item4") {
			GimmicText ("Item04_Get", 0);
			Input_02.GetComponent<SpriteRenderer> ().enabled = false;
			Item.ItemGet (4, "st25_item_medal_03", false);
			input02_item = string.Empty;
		}
	}

	/// <summary>
	/// Same toggle as GimmicInput01, applied to slot 3 and its own string.
	/// </summary>
	void GimmicInput03(){
		if (Item.item_state.Contains ("Item2") && input03_item == string.Empty) {
			Item.UseItemViewDisable (2);
			Input_03.GetComponent<SpriteManager> ().Change ("st25_item_medal_01");
			Input_03.GetComponent<SpriteRenderer> ().enabled = true;
			input03_item = "Item2";
		} else if (Item.item_state.Contains ("Item3") && input03_item == string.Empty) {
			Item.UseItemViewDisable (3);
			Input_03.GetComponent<SpriteManager> ().Change ("st25_item_medal_02");
			Input_03.GetComponent<SpriteRenderer> ().enabled = true;
			input03_item = "Item3";
		} else if (Item.item_state.Contains ("Item4") && input03_item == string.Empty) {
			Item.UseItemViewDisable (4);
			Input_03.GetComponent<SpriteManager> ().Change ("st25_item_medal_03");
			Input_03.GetComponent<SpriteRenderer> ().enabled = true;
			input03_item = "Item4";
		} else if (input03_item == "Item2") {
			GimmicText ("Item02_Get", 0);
			Input_03.GetComponent<SpriteRenderer> ().enabled = false;
			Item.ItemGet (2, "st25_item_medal_01", false);
			input03_item = string.Empty;
		} else if (input03_item == "Item3") {
			GimmicText ("Item03_Get", 0);
			Input_03.GetComponent<SpriteRenderer> ().enabled = false;
			Item.ItemGet (3, "st25_item_medal_02", false);
			input03_item = string.Empty;
		} else if (input03_item == "Item4") {
			GimmicText ("Item04_Get", 0);
			Input_03.GetComponent<SpriteRenderer> ().enabled = false;
			Item.ItemGet (4, "st25_item_medal_03", false);
			input03_item = string.Empty;
		}
	}

	IEnumerator InputCheck(){
		// Greys the OK button for 0.1 s as press feedback before the slots are checked.
		input_ok.GetComponent<SpriteRenderer> ().color = new Color (0.7f, 0.7f, 0.7f);
		yield return new WaitForSeconds (0.1f);
		input_ok.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
		// The only accepted order is Item4, Item2, Item3 in slots 1 to 3. A wrong order just
		// restores the button color, with no sound or text.
		if (input01_item == "Item4" && input02_item == "Item2" && input03_item == "Item3") {
			// Disabling OK and all three slots fixes the solved arrangement in place.
			input_ok.GetComponent<Collider> ().enabled = false;
			Input_01.GetComponent<Collider> ().enabled = false;
			Input_02.GetComponent<Collider> ().enabled = false;
			Input_03.GetComponent<Collider> ().enabled = false;
			InputAction ();
		}
		StopCoroutine("InputCheck");
	}

	public void InputAction(){
		GimmicText ("St25_Input", 2);
		st25_input.GetComponent<Collider> ().enabled = false;
		// Opens the panel, then checks whether the collection piece should be revealed.
		st25_open.SetActive (true);
		CollectionCheck();

	}

	void CollectionCheck() {
		// Checks the keys Collection_1 to Collection_24 and counts those stored as "get".
		for (int i = 1; i < 25; i++) {
			if (PlayerPrefs.GetString ("Collection_" + i, "not") == "get") {
				cnt++;
			}
		}
		// Starting from zero, a count of 24 means every earlier piece is stored, which reveals
		// this stage's piece.
		if (cnt == 24) {
			collection_25.SetActive (true);
		}
	}
}
