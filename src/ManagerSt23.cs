/*
 * Runs stage 23: UpScreenGimmic drives a hint that is uncovered by wiping away dust with Item1, a
 * kana lock on a box, and a child that needs Item2. The box's up-screen switches to the lock
 * screen and sets input_up, so the back button returns to the box view. The right kana opens the
 * box and shows Item2, and picking it up hides the box. Giving Item2 to the child sets clear_flg,
 * so the next back press clears the stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ManagerSt23 : GameManager {

	public GameObject st23_dust;
	public GameObject st23_dust_dummy;

	bool smoke_flg;

	public GameObject st23_box;
	public GameObject box_top;
	public GameObject item2;

	bool input_up;
	bool box_open;
	bool clear_flg;
	
	//数字入力
	public Input input;
	[System.Serializable]
	public struct Input {
		public int[] num;
		public GameObject[] sprt;
		public GameObject ok;
		public int max{ get; set; }
	}
	
	// Use this for initialization
	protected override void  Start () {
		
		base.Start();
		base.StartCoroutine("_Start");
		// Eight symbols per wheel, so values run from 0 to 7. max is not serialized, so it has to
		// be set here.
		input.max = 8;
	}
	
	IEnumerator _Start(){
		
		yield return new WaitForSeconds(3.5f);

		// Here the intro text opens after the delay, and the move arrows are not turned on.
		Upscreen.Show("TextUp" , "TextUp");
		GimmicText("St23_Intro" , 0);
		Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
		base.StopCoroutine("_Start");
	}
	
	public override void UpScreenGimmic(string Name){
		base.UpScreenGimmic(Name);
		
		switch(Name){

		case"St23_Child":
			if(Item.item_state.Contains("Item2")){
				clear_flg = true;
				Item.UseItemViewDisable(2);
				Upscreen.Show("TextUp" , "TextUp");
				GimmicText("St23_Child" , 2);
			}else{
				Upscreen.Show("TextUp" , "TextUp");
				GimmicText("St23_Child" , 0);
			}
			break;

		case "Item1":
			GimmicText("ItemGet_01" , 0);
			break;
			
		case "Item2":
			GimmicText("ItemGet_02" , 0);
			st23_box.SetActive(false);
			break;
			
		case "St23_Hint":
			GimmicText("GimmicHint" , 0);
			break;
			
		case "Up_HintMask":
			// Wiping needs Item1; without it only hint text variant 2 is shown.
			if(Item.item_state.Contains("Item1")){
				AudioController.Play("st06_swipe");
				Item.UseItemViewDisable(1);
				base.StartCoroutine("GimmicSmoke");
			}else{
				GimmicText("GimmicHint" , 2);
			}
			break;

		case "St23_Box":
			GimmicText("GimmicBox" , 0);
			break;

		case "Up_Box_01":
			Upscreen.Change("St23_Input" , "non");
			GimmicText("St23_Input" , 0);
			input_up = true;
			break;	

		default :
			break;
		}
		
		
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
		// Leaving the lock screen brings back the box view. Back is also where a set clear_flg
		// ends the stage.
		if(input_up){
			Upscreen.Show("St23_Box" , "Upscreen");
			GimmicText("GimmicBox" , 0);
			input_up = false;
		}
		if (clear_flg){
			Interface.ActionBlock(true);
			StageClear();
		}
	}
	
	public override void BgAction(int num){
		base.BgAction(num);
	}
	
	///////////////

	IEnumerator GimmicSmoke(){
		
		// Fades the dust over 1 s while actions are blocked and tk2d_collider is on. After 2 s
		// input is restored, both dust objects are hidden and hint text variant 4 is shown.
		SpriteRenderer sprt = st23_dust.GetComponent<SpriteRenderer>();
		IEnumerator anim = FadeOut(sprt , 1f);

		base.StartCoroutine(anim);
		Interface.ActionBlock(true);
		Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
		
		yield return new WaitForSeconds(2f);
		
		Interface.ActionBlock(false);
		Interface.tool.move[0].SetActive(false);
		Interface.tool.move[1].SetActive(false);
		Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
		
		st23_dust.SetActive(false);
		st23_dust_dummy.SetActive(false);
		smoke_flg = true;
		base.StopCoroutine("GimmicSmoke");
		base.StopCoroutine("FadeOut");
		GimmicText("GimmicHint" , 4);
	}
	
	
	public void InputChange(int num){
		SpriteManager spm = input.sprt[num].GetComponent<SpriteManager>();
		input.num[num] ++;
		if(input.num[num] == input.max){ input.num[num] = 0;}
		// Wraps at 8: a wheel at 7 goes to 0 and shows "tenkey_kana_00".
		spm.Change("tenkey_kana_0"+input.num[num]);
	}
	
	IEnumerator InputCheck(){
		input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
		yield return new WaitForSeconds(0.1f);
		input.ok.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
		// Expects 0, 7, 6 on the first three wheels; only a match locks the wheels and opens the
		// box.
		if(input.num[0] == 0 && input.num[1] == 7 && input.num[2] == 6){
			AudioController.Play("btn_pinpon");
			input.ok.GetComponent<Collider>().enabled = false;
			for(int i = 0; i < input.sprt.Length; i++){
				input.sprt[i].GetComponent<Collider>().enabled = false;
			}
			InputAction();
		} else {
			AudioController.Play("btn_bubuu");
		}
		base.StopCoroutine("InputCheck");
	}
	
	public void InputAction(){
		// Cleared because the view returns to the box itself, so a later back press must not
		// switch it again.
		input_up = false;
		box_top.SetActive(false);
		item2.SetActive(true);
		Upscreen.Change("St23_Box" , "non");
		GimmicText("GimmicBox" , 2);
		// Hides the up-screen close button through Invoke, so the hiding runs on a later frame,
		// after the Change above.
		base.Invoke ("InvokeClose", 0.001f);
	}
	
	void InvokeClose(){
		Interface.tool.upscreen_close.SetActive(false);
	}
	
}
