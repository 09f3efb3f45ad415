/*
 * Runs the stage-20 room puzzle: taps on up-screen objects arrive as names in UpScreenGimmic,
 * which shows text, moves items between inventory and scene, or turns a three-wheel number lock.
 * Item1 can be parked in st20_battery and taken back, or spent in the light, which sets
 * battery_in. Using Item2 on the child after that switches the room to its lit state and sets
 * clear_flg. StageClear runs only on the next BackBtnAction after that flag is set, so the clear
 * text is shown and closed first. The correct lock entry makes bg02_rack tappable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ManagerSt20 : GameManager {

	public SpriteRenderer st20_battery;
	bool battery_tgl;
	bool battery_in;

	public Input input;
	/// <summary>
	/// Per-wheel lock state: num holds each wheel's digit, sprt the matching tappable sprite and ok
	/// the confirm button, with num and sprt indexed alike. max is an auto-property, so Unity does
	/// not serialize it and Start has to set it.
	/// </summary>
	[System.Serializable]
	public struct Input {
		public int[] num;
		public GameObject[] sprt;
		public GameObject ok;
		public int max{ get; set; }
	}

	public GameObject st20_input;
	public GameObject bg02_rack;

	public GameObject st20_Light;
	public GameObject st20_Dark;
	
	bool clear_flg;
	// Use this for initialization
	protected override void  Start () {

		base.Start();
		base.StartCoroutine("_Start");
		input.max = 10;
	}

	IEnumerator _Start(){

		yield return new WaitForSeconds(3.5f);

		// After the 3.5 s delay the move arrows appear and tk2d_collider is turned off;
		// GimmicLightOn does the reverse at the clear.
		Interface.tool.move[0].SetActive( true);
		Interface.tool.move[1].SetActive( true);
		
		Interface.tk2d_collider.GetComponent<Collider>().enabled = false;

		base.StopCoroutine("_Start");
	}

	public override void UpScreenGimmic(string Name){
		base.UpScreenGimmic(Name);

		switch(Name){
			
		case "Item1":
			GimmicText("Item01_Get" , 0);
			break;
		case "Item2":
			GimmicText("Item02_Get" , 0);
			break;

		case "St20_Clock":
			GimmicText("GimmicClock" , 0);
			break;

		case "St20_Battery":
			GimmicBattery();
			break;

		case "Up_Light":
			GimmicLight();
			break;

		case "St20_Input":
			GimmicText("GimmicInput" , 0);
			break;

		case "St20_Child":
			GimmicDark();
			break;
		
		default :
			break;
		}
		
		
		// The "Input_0" prefix is removed and the rest parsed, so "Input_01" gives 1 and wheel
		// index 0.
		if(Name.Contains("Input_0")){
			

			AudioController.Play("btn_input");

			int num;
			int.TryParse(Name.Replace("Input_0","" ), out num);

			InputChange(num-1);
		}
		
		
		if(Name == "Btn_Ok"){
			base.StartCoroutine("InputCheck");
		}

	}


	public override void TextActction(string eve){
		base.TextActction( eve);
	}

	public override void BackBtnAction(){
		base.BackBtnAction();

		if(clear_flg){
			Interface.ActionBlock(true);
			StageClear();
		}
	}
	public override void BgAction(int num){
		base.BgAction(num);
	}

///////////////

	void GimmicBattery(){
		// A tap toggles Item1 between inventory and holder: with it in hand and the holder empty
		// it is placed, and with the holder full it is handed back as item 1.
		if(Item.item_state.Contains("Item1") && ! battery_tgl){
			AudioController.Play("st20_battery");
			Item.UseItemViewDisable(1);
			st20_battery.enabled = true;
			battery_tgl = true;
		}else if(battery_tgl){
			Item.ItemGet(1 , "st20_item_battery" , true);
			Upscreen.Change("st20_item_battery" , "non");
			GimmicText("Item01_Get", 0);
			st20_battery.enabled = false;
			battery_tgl = false;
		}
	}

	void GimmicLight(){
		if(Item.item_state.Contains("Item1")){
			AudioController.Play("st20_battery");
			Item.UseItemViewDisable(1);
			GimmicText("GimmicLight" , 2);
			battery_in = true;
		}else if(! battery_in){
			GimmicText("GimmicLight" , 0);
		}
	}
	

	void GimmicDark(){
		// Lighting needs both Item2 in hand and battery_in from GimmicLight; otherwise only text
		// is shown, variant 2 with Item2 and variant 0 without.
		if(Item.item_state.Contains("Item2") && battery_in){
			Item.UseItemViewDisable(2);
			base.StartCoroutine("GimmicLightOn");
		}else if(Item.item_state.Contains("Item2")){
			Upscreen.Show("TextUp" , "TextUp");
			GimmicText("GimmicDark" , 2);
		}else{
			Upscreen.Show("TextUp" , "TextUp");
			GimmicText("GimmicDark" , 0);
		}
	}

	//　アップ画面入力
	public void InputChange(int num){
		SpriteManager spm = input.sprt[num].GetComponent<SpriteManager>();
		input.num[num] ++;
		// Each tap adds one and wraps at max: with max 10 a wheel at 9 goes to 0 and shows
		// "tenkey_num_00".
		if(input.num[num] == input.max){ input.num[num] = 0;}
		spm.Change("tenkey_num_0"+input.num[num]);
	}

	IEnumerator InputCheck(){
		// Dims the OK button for 0.1 s as press feedback, then compares the first three wheels
		// with 1, 6, 4; on a match every lock collider is turned off so the entry can no longer
		// change.
		input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
		yield return new WaitForSeconds(0.1f);
		input.ok.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
		if(input.num[0] == 1 && input.num[1] == 6 && input.num[2] == 4){
			input.ok.GetComponent<Collider>().enabled = false;
			for(int i = 0; i < input.sprt.Length; i++){
				input.sprt[i].GetComponent<Collider>().enabled = false;
			}
			InputAction();
		}
		base.StopCoroutine("InputCheck");
	}

	public void InputAction(){
		
		Upscreen.Close("non");
		st20_input.GetComponent<Collider>().enabled = false;
		bg02_rack.GetComponent<Collider>().enabled = true;

	}

	IEnumerator GimmicLightOn(){

		// Set before the 1.5 s wait, so a back press while the clear text is up ends the stage.
		clear_flg = true;
		st20_Light.SetActive(true);
		st20_Dark.SetActive(false);

		Interface.tool.move[0].SetActive(false);
		Interface.tool.move[1].SetActive(false);
		Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
		Interface.tk2d_collider.GetComponent<Collider>().enabled = true;

		yield return new WaitForSeconds(1.5f);

		Upscreen.Show("TextUp" , "TextUp");
		GimmicText("St20_Clear" , 0);
		

		base.StopCoroutine("GimmicLightOn");

	}





}
