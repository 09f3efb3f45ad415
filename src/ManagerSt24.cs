/*
 * Runs one escape stage on top of GameManager. UpScreenGimmic receives the name of each tapped
 * object and moves through a chain of gates: solving one step disables that step's collider and
 * enables the next one's. The chain runs keyhole, rack, four-digit dial, slide, password, door,
 * with a side path through the memo mask. Coroutines hide the move controls and block actions
 * while fades play. Once the door opens, clear_flg makes the next BackBtnAction call StageClear.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt24 : GameManager {

	[Header("森・オーブ")]
	public GameObject	st24_keyhole;
	public GameObject	bg01_rack_03;
	public GameObject	child_01;
	 /// <summary>
	 /// Set on the first rack tap, so the reveal, the bear fades and the smoke run only once.
	 /// </summary>
	 bool			fade_01;
	public GameObject	st24_input;

	[Header("森・仕掛け")]
	public GameObject	bg_02_slide;
	public GameObject	memo;
	public GameObject	mask_01;
	public GameObject	child_02;
	bool			fade_02;
	public GameObject	st24_pass;
	public GameObject	password;

	[Header("森・脱出")]
	public GameObject	bg07_Door;
	public GameObject	child_03;
	public GameObject	bear_01;
	public GameObject	bear_02;
	public GameObject	bear_03;
	bool			clear_flg;

	[Header("完結・コレクション")]
	public GameObject	collection_24;

	[Header("桁入力問題")]
	public Input input;
	public string WordsInputText;
	public UILabel AnswerText;
	bool	pass_flg;
	[System.Serializable]
	public struct Input
	{
		public int[]  	num;
		public GameObject[] sprt;
		public GameObject ok;
		/// <summary>
		/// Number of values per digit. Start sets it to 10, so each digit cycles from 0 to 9.
		/// </summary>
		public int max		{ get; set; }
	};



	protected override void Start () {
		base.Start();
		// Stays true until the four-digit dial is solved; InputAction clears it.
		com.ec_lock = true;
		StartCoroutine("_Start");
		input.max = 10;
	}

	/// <summary>
	/// Waits 3.5 s, then turns on both move controls and turns off the tk2d collider.
	/// </summary>
	IEnumerator _Start(){
		yield return new WaitForSeconds (3.5f);
		Interface.tool.move[0].SetActive(true);
		Interface.tool.move[1].SetActive(true);
		Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
		StopCoroutine("_Start");
	}

	public override void UpScreenGimmic(string Name){
		base.UpScreenGimmic (Name);

		// These iterators are built on every call, but nothing runs until a branch below passes
		// them to StartCoroutine.
		IEnumerator bear01_fade = FadeOut (bear_01.GetComponent<SpriteRenderer> (), 1.0f);
		IEnumerator bear02_fade = FadeOut (bear_02.GetComponent<SpriteRenderer> (), 1.0f);
		IEnumerator bear03_fade = FadeOut (bear_03.GetComponent<SpriteRenderer> (), 1.0f);

		switch (Name) {

			//道
		case "Item1" :
			GimmicText ("Item1_Get", 0);
			break;

			//外Update
		case "St24_KeyHole" :
			// Holding Item1 disables the keyhole's collider and enables the rack's, so the rack
			// can only be used after this.
			if (Item.item_state.Contains ("Item1")) {
				Upscreen.Show ("TextUp", "TextUp");
				GimmicText ("Gimmic_Hole", 2);
				st24_keyhole.GetComponent<Collider> ().enabled = false;
				bg01_rack_03.GetComponent<Collider> ().enabled = true;
			} else {
				Upscreen.Show ("TextUp", "TextUp");
				GimmicText ("Gimmic_Hole", 0);
			}
			break;

			//外DOWN
		case "Bg01_Rack_03" :
			if (!fade_01) {
				st24_input.SetActive(true);
				memo.SetActive (true);
				fade_01 = true;
				StartCoroutine (bear01_fade);
				StartCoroutine (bear02_fade);
				StartCoroutine ("GimmicSmoke", child_01);
			}
			break;

			//メモUPdown
		case "St24_Memo" :
			GimmicText ("Gimmic_Memo", 0);
			break;
		case "Up_Mask" :
			if (Item.item_state.Contains ("Item1")) {
				Item.UseItemViewDisable (1);
				StartCoroutine ("GimmicMask");
			} else {
				Upscreen.Show ("TextUp", "TextUp");
				GimmicText ("Gimmic_Memo", 2);
			}
			break;

			//内Update
		case "Bg02_Rack_03_Slide" :
			if (!fade_02) {
				st24_pass.SetActive (true);
				StartCoroutine (bear03_fade);
				StartCoroutine ("GimmicSmoke", child_02);
				fade_02 = true;
				// GetString returns "not" when the key is absent, so the collection piece appears
				// unless it was already stored as "get".
				if (PlayerPrefs.GetString ("Collection_24", "not") != "get") {
					collection_24.SetActive (true);
				}
			}
			break;

			//入力Updown
		case "St24_Input" :
			GimmicText ("Gimmic_Input", 0);
			break;
		case "St24_Pass" :
			GimmicText ("Gimmic_Input", 0);
			password.SetActive (true);
			// Lets BackBtnAction know the password panel is open so it can close it.
			pass_flg = true;
			break;
		case "Pass_Ok" :
			PassCheck();
			break;

			//脱出
		case "Bg07_Door":
			StartCoroutine("GimmicSlide");
			break;
		default:
			break;
		}

		// Digit buttons are named Input_0N. Stripping the prefix and subtracting one gives the
		// slot, so Input_03 parses to 3 and becomes index 2.
		if (Name.Contains ("Input_0")) {
			AudioController.Play ("btn_input");
			int _num;
			int.TryParse(Name.Replace("Input_0",string.Empty),out _num);
			InputChange (_num -1);
		}

		if (Name == "Btn_Ok") {
			StartCoroutine("InputCheck");
		}


	}

	//森の仕掛けupdate
	IEnumerator GimmicSmoke(GameObject child){

		// Fades the given child while actions are blocked and the move and in buttons are hidden
		// for 2 s. It then restores them, hides the child and shows the escape text. It is started
		// by name with one argument from both rack branches.
		SpriteRenderer sprt = child.GetComponent <SpriteRenderer> ();
		IEnumerator anim    = FadeOut (sprt, 1.0f);
		StartCoroutine (anim);
		Interface.ActionBlock (true);
		Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
		Interface.tool.move[0].SetActive(false);
		Interface.tool.move[1].SetActive(false);
		Interface.tool.btn_in.SetActive(false);

		yield return new WaitForSeconds(2.0f);
		Interface.ActionBlock (false);
		Interface.tool.move[0].SetActive(true);
		Interface.tool.move[1].SetActive(true);
		Interface.tool.btn_in.SetActive(true);
		Interface.tk2d_collider.GetComponent<Collider>().enabled = false;
		child.SetActive (false);
		Upscreen.Show ("TextUp", "TextUp");
		GimmicText ("St24_Escape",0);
		StopCoroutine ("GimmicSmoke");
		StopCoroutine ("FadeOut");

	}

	IEnumerator GimmicMask(){

		SpriteRenderer sprt = mask_01.GetComponent <SpriteRenderer> ();
		IEnumerator anim    = FadeOut (sprt, 1.0f);
		// Waits for the fade to finish before the memo text at index 4 appears.
		yield return StartCoroutine (anim);
		StopCoroutine ("GimmicSmoke");
		StopCoroutine ("FadeOut");
		GimmicText ("Gimmic_Memo", 4);

	}

	IEnumerator GimmicChild(){
		SpriteRenderer sprt = child_03.GetComponent <SpriteRenderer> ();
		IEnumerator anim    = FadeOut (sprt, 1.0f);
		yield return StartCoroutine (anim);
		StopCoroutine ("GimmicChild");
		StopCoroutine ("FadeOut");
	}

	// <>関係 イベント子
	public override void TextActction (string eve){
		base.TextActction (eve);
	}

	//戻る
	public override void BackBtnAction(){
		base.BackBtnAction ();
		// Closes the password panel only if St24_Pass opened it.
		if (pass_flg) {
			password.SetActive (false);
			pass_flg = false;
		}
		// GimmicSlide sets clear_flg, so backing out of the clear text ends the stage.
		if (clear_flg) {
			Interface.ActionBlock(true);
			StageClear ();
		}
	}

	public override void BgAction (int num)
	{
		base.BgAction (num);
	}

	public void InputChange(int num){
		SpriteManager spm = input.sprt [num].GetComponent <SpriteManager> ();
		// Each tap adds one and wraps at input.max, so 9 becomes 10 and is reset to 0. The sprite
		// name is built from the digit, for example tenkey_num_07.
		input.num[num]++;
		if (input.num[num] == input.max) {
			input.num[num] = 0;
		}
		spm.Change ("tenkey_num_0" + input.num[num]);
	}

	IEnumerator InputCheck(){
		// Greys the OK button for 0.1 s as press feedback before the digits are checked.
		input.ok.GetComponent<SpriteRenderer> ().color = new Color (0.7f, 0.7f, 0.7f);
		yield return new WaitForSeconds (0.1f);
		input.ok.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
		// The accepted code is 8, 2, 5, 6 in slots 0 to 3. On success, the OK and digit colliders
		// are disabled so the solved dial can no longer change.
		if (input.num [0] == 8 && input.num [1] == 2 && input.num [2] == 5 && input.num [3] == 6) {
			AudioController.Play ("btn_pinpon");
			input.ok.GetComponent<Collider> ().enabled = false;
			for (int i = 0; i < input.sprt.Length; i++) {
				input.sprt [i].GetComponent<Collider> ().enabled = false;
			}
			InputAction ();
		} else {
			AudioController.Play ("btn_bubuu");
		}
		StopCoroutine("InputCheck");
	}

	public void InputAction(){

		Upscreen.Close ("non");
		// Releases the ec_lock set in Start and moves the active gate from the dial to the slide.
		com.ec_lock = false;
		st24_input.GetComponent<Collider> ().enabled = false;
		bg_02_slide.GetComponent<Collider> ().enabled = true;
	}

	public void OnChange(string text)
	{
		// Trims trailing newlines, ASCII spaces and full-width spaces, so an answer typed with a
		// trailing space still matches in PassCheck.
		WordsInputText = text.TrimEnd('\n', ' ', '　');
	}


	public void PassCheck(){
		// Both outcomes clear the stored text and the label. A match unlocks the door; a miss
		// shows the message at index 2.
		if (WordsInputText == "ワフク") {
			WordsInputText = string.Empty;
			AnswerText.text = WordsInputText;
			Upscreen.Close ("non");
			st24_pass.GetComponent<Collider> ().enabled = false;
			bg07_Door.GetComponent<Collider> ().enabled = true;
		} else {
			WordsInputText = string.Empty;
			AnswerText.text = WordsInputText;
			GimmicText ("Gimmic_Input", 2);
		}
	}


	//スライド
	IEnumerator GimmicSlide(){
		StartCoroutine("GimmicChild");
		// Sets clear_flg and disables movement and the menu, so the back button is left as the way
		// out. After 1 s the clear text appears.
		clear_flg = true;
		Interface.tool.move[0].SetActive(false);
		Interface.tool.move[1].SetActive(false);
		Interface.tool.menu.GetComponent<Collider2D>().enabled = false;
		Interface.tk2d_collider.GetComponent<Collider> ().enabled = true;
		yield return new WaitForSeconds (1.0f);
		Upscreen.Show("TextUp","TextUp");
		GimmicText ("St24_Clear", 0);
		StopCoroutine("GimmicSlide");
	}
}
