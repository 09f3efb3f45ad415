/*
 * Runs stage 22, which adds a swipe gesture to the usual tap handling. Viewing the Riki object
 * sets riki_up; while that flag is set and the swipe is unsolved, StageUpdate polls touches
 * through _Swipe, and an upward flick swaps riki_02 for riki_03. Item1 used on the hole makes
 * bg05_door tappable, and tapping that door sets clear_flg so StageClear runs on the next back
 * press. A three-wheel number lock makes bg06_rack tappable when set correctly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ManagerSt22 : GameManager {

	public GameObject bg06_rack;

	public GameObject st22_input;
	public GameObject keyhole;
	public GameObject bg05_door;

	bool clear_flg;

	bool riki_up;
	public GameObject riki_01;
	public GameObject riki_02;
	public GameObject riki_03;
	
	/// <summary>
	/// This struct is named Tenkey rather than Input, so Input in _Swipe resolves to
	/// UnityEngine.Input; naming it Input would hide the touch API. max is not serialized, and
	/// Start sets it to 10.
	/// </summary>
	public Tenkey input;
	[System.Serializable]
	public struct Tenkey {
		public int[] num;
		public GameObject[] sprt;
		public GameObject ok;
		public int max{ get; set; }
	}
	
	// Use this for initialization
	protected override void  Start () {
		
		base.Start();
		base.StartCoroutine("_Start");
		input.max = 10;
	}

	// Update is called once per frame
	protected override void StageUpdate () {
		
		// Polls every frame only while the Riki up-screen is open and the upward swipe is not yet
		// done; BackBtnAction clears riki_up when the screen is left.
		if(riki_up && ! swipe.clear_flg){
			_Swipe();
		}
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
			GimmicText("Item01_Get" , 0);
			break;
		case "Item2":
			GimmicText("Item02_Get" , 0);
			break;

		case "St22_Riki":
			riki_up = true;
			GimmicText("GimmicRiki" , 0);
			break;

		case "St22_Hole":
			// Spends Item1 and turns off the keyhole collider, so this branch runs once and the
			// door becomes tappable.
			if(Item.item_state.Contains("Item1")){
				Item.UseItemViewDisable(1);
				keyhole.GetComponent<Collider>().enabled = false;
				bg05_door.GetComponent<Collider>().enabled = true;
				Upscreen.Show("TextUp" , "TextUp");
				GimmicText("GimmicHole" , 2);
			}else{
				Upscreen.Show("TextUp" , "TextUp");
				GimmicText("GimmicHole" , 0);
			}
			break;

		case "Bg05_Door":
			base.StartCoroutine("GimmicSlide");
			break;

		case "St22_Input":
			GimmicText("St22_Input" , 0);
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
		if(clear_flg){
			Interface.ActionBlock(true);

			StageClear();
		}


		if(riki_up){
			riki_up = false;
		}		
	}

	public override void BgAction(int num){
		base.BgAction(num);
	}
	
///////////////

	//　アップ画面入力
	public void InputChange(int num){
		SpriteManager spm = input.sprt[num].GetComponent<SpriteManager>();
		input.num[num] ++;
		// Wraps at max: with max 10 a wheel at 9 goes to 0.
		if(input.num[num] == input.max){ input.num[num] = 0;}
		spm.Change("tenkey_num_0"+input.num[num]);
	}
	
	IEnumerator InputCheck(){
		input.ok.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
		yield return new WaitForSeconds(0.1f);
		input.ok.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
		// The correct entry is 3, 4, 5 on the first three wheels; a wrong entry only plays a
		// buzzer and leaves the wheels as they are.
		if(input.num[0] == 3 && input.num[1] == 4 && input.num[2] == 5){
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
		
		Upscreen.Close("non");
		st22_input.GetComponent<Collider>().enabled = false;
		bg06_rack.GetComponent<Collider>().enabled = true;
		
	}
	
	IEnumerator GimmicSlide(){
		
		clear_flg = true;
		
		Interface.tool.move[0].SetActive(false);
		Interface.tool.move[1].SetActive(false);
		Interface.tool.menu.GetComponent<Collider2D>().enabled = false; //Menu_Panel Collider 無効化
		
		Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		
		Upscreen.Show("TextUp" , "TextUp");
		GimmicText("St22_Clear" , 0);
		
		base.StopCoroutine("GimmicSlide");		
		
	}



	[System.Serializable]
	public struct Swipe {
		/// <summary>
		/// Auto-properties, so they are not serialized. cont_flg marks a touch in progress on a
		/// "Touch" collider, and clear_flg stops polling once the upward swipe is done.
		/// </summary>
		public bool cont_flg{ get; set; }
		public bool clear_flg{ get; set; }
		public Vector2 Start_Pos;
		public Vector2 Direction_Pos;
		public Vector2 End_Pos;
	}
	
	public Swipe swipe;
	
	void _Swipe(){
		// Only single-finger touches count. Phases are tracked only while the ray hits a collider
		// tagged "Touch"; if the finger moves onto something else mid-gesture, the swipe is judged
		// at that moment from the last recorded offset.
		if (Input.touchCount == 1) {
			// １本目の指のタッチ情報を取得。
			Touch t0 = Input.GetTouch (0);
			Ray rayO = Camera.main.ScreenPointToRay (t0.position);
			RaycastHit hitO;
			
			if (Physics.Raycast(rayO, out hitO, Mathf.Infinity)){
				if(hitO.collider.tag == "Touch"){
					
					switch (t0.phase) {
					case TouchPhase.Began:
						swipe.cont_flg = true;
						swipe.Start_Pos = t0.position;
						break;
						
					case TouchPhase.Moved:
						// Offset from the start point in screen pixels, recomputed on each move.
						swipe.Direction_Pos = t0.position - swipe.Start_Pos;
						break;
						
					case TouchPhase.Ended:
						swipe.End_Pos = t0.position;
						SwipeCheck();
						break;
					}
				}else{
					if(swipe.cont_flg){
						swipe.cont_flg = false;
						SwipeCheck();
					}
				}
			} 
		}
	}

	void SwipeCheck(){

		// The larger axis decides the direction, which needs more than 0.5 px of travel. For
		// example, an offset of (3, 40) is vertical and upward, giving SwipeAction(1); equal
		// magnitudes give no action.
		if(Mathf.Abs(swipe.Direction_Pos.y) <  Mathf.Abs(swipe.Direction_Pos.x)){
			if(0.5f < swipe.Direction_Pos.x){
				Debug.Log("Flick : Right");
				SwipeAction(3);
			}else if(-0.5f > swipe.Direction_Pos.x){
				Debug.Log("Flick : Left");
				SwipeAction(4);
			}
		}else if(Mathf.Abs(swipe.Direction_Pos.x) <  Mathf.Abs(swipe.Direction_Pos.y)){
			if(0.5f < swipe.Direction_Pos.y){
				Debug.Log("Flick : Up");
				SwipeAction(1);
			}else if(-0.5f > swipe.Direction_Pos.y){
				Debug.Log("Flick : Down");
				SwipeAction(2);
			}
		}
	}

	void SwipeAction(int num){
		

		// Only code 1 (up) changes the scene. It sets clear_flg so StageUpdate stops polling and
		// turns off riki_01's collider.
		if(num == 1){
			swipe.clear_flg = true;
			riki_01.GetComponent<Collider>().enabled = false;
			riki_02.SetActive(false);
			riki_03.SetActive(true);
		}

		if(num == 2){

		}

		if(num == 3){

		}

		if(num == 4){

		}
	}
}
