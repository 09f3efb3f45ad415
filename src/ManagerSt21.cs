/*
 * Runs stage 21: UpScreenGimmic maps tapped names to text, item use and a four-press sequence
 * lock. Item1 pops the balloon and yields item 2, the seat, which can then be placed on the
 * manhole. Pressing the lock's buttons builds a string of their indices; the right string makes
 * bg07_door tappable, and tapping the door sets clear_flg so the next back press clears the stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ManagerSt21 : GameManager {

	public GameObject st21_balloon;
	public GameObject st21_seat;

	public GameObject st21_input;
	public GameObject bg07_door;

	bool clear_flg;

	public Input input;
	[System.Serializable]
	public struct Input {
		/// <summary>
		/// cnt counts presses, and num holds the pressed indices joined as text rather than an
		/// array of wheel values.
		/// </summary>
		public int cnt;
		public string num;
		public GameObject[] sprt;
		public int max{ get; set; }
	}
	
	// Use this for initialization
	protected override void  Start () {

		base.Start();
		base.StartCoroutine("_Start");
	}
	
	IEnumerator _Start(){
		
		yield return new WaitForSeconds(3.5f);
		
		Interface.tool.move[0].SetActive( true);
		Interface.tool.move[1].SetActive( true);
		
		Interface.tk2d_collider.GetComponent<Collider>().enabled = false;

		base.StopCoroutine("_Start");
	}
	
	public override void UpScreenGimmic(string Name){
		base.UpScreenGimmic(Name);
		
		switch(Name){
			
		case "Item1":
			GimmicText("ItemGet_01" , 0);
			break;
		case "St21_Balloon":
			GimmicText("GimmicBalloon" , 0);
			break;

		case "Up_Balloon":
			if(Item.item_state.Contains("Item1")){
				AudioController.Play("st21_balloon");
				Item.UseItemViewDisable(1);
				st21_balloon.SetActive(false);
				Item.ItemGet(2, "st21_item_seat", true);
				Upscreen.Change("st21_item_seat" , "non");
				GimmicText("ItemGet_02" , 0);
			}
			break;
		
		case "St21_ManHole":
			GimmicText("GimmicManHole" , 0);
			break;

		case "Up_ManHole":
			if(Item.item_state.Contains("Item2")){
				Item.UseItemViewDisable(2);
				st21_seat.SetActive(true);
				GimmicText("GimmicManHole" , 2);
			}
			break;

		case "St21_Input":
			GimmicText("GimmicInput" , 0);
			break;

		case "Bg07_Door":
			base.StartCoroutine("GimmicSlide");
			break;

		default :
			break;
		}
		
		
		// The index is the name's digit minus one, so "Input_01" appends "0".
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

	void InputChange(int num){
		// Each button can be used once per attempt: it turns green, loses its collider, and its
		// index is appended; pressing buttons 1, 4, 3, 2 builds "0321".
		SpriteRenderer sprt = input.sprt[num].GetComponent<SpriteRenderer>();
		sprt.color = new Color(0f, 1.0f, 0f);
		input.sprt[num].GetComponent<Collider>().enabled = false;
		input.cnt ++;
		input.num = input.num+num;
	}

	IEnumerator InputCheck(){
		// All buttons are locked while the result is shown. Success keeps them locked, and failure
		// tints them red for 2 s, then re-enables them and empties the string for a fresh try.
		for(int i = 0; i < input.sprt.Length; i++){ input.sprt[i].GetComponent<Collider>().enabled = false;}
		
		if(input.num == "0321"){
			AudioController.Play("btn_pinpon");
			InputAction();
		} else {
			AudioController.Play("btn_bubuu");
			for(int i = 0; i < input.sprt.Length; i++){ input.sprt[i].GetComponent<SpriteRenderer>().color = new Color(1f, 0.5f, 0.5f);}
			yield return new WaitForSeconds(2f);
			for(int i = 0; i < input.sprt.Length; i++){
				input.sprt[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
				input.sprt[i].GetComponent<Collider>().enabled = true;
			}
			input.num = string.Empty;
		}
		base.StopCoroutine("InputCheck");
	}

	public void InputAction(){
		
		Upscreen.Close("non");
		st21_input.GetComponent<Collider>().enabled = false;
		bg07_door.GetComponent<Collider>().enabled = true;
	}
	
	IEnumerator GimmicSlide(){

		// Set before the 1 s wait, so closing the clear text via BackBtnAction triggers
		// StageClear.
		clear_flg = true;

		Interface.tool.move[0].SetActive(false);
		Interface.tool.move[1].SetActive(false);
		Interface.tool.menu.GetComponent<Collider2D>().enabled = false; //Menu_Panel Collider 無効化

		Interface.tk2d_collider.GetComponent<Collider>().enabled = true;

		yield return new WaitForSeconds(1f);


		Upscreen.Show("TextUp" , "TextUp");
		GimmicText("St21_Clear" , 0);
		
		base.StopCoroutine("GimmicSlide");

		
		
	}
}
