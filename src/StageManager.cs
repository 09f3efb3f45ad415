/*
 * Persists across scene loads, reads the stage number from the level name, saves clear progress to
 * PlayerPrefs and loads a scene chosen by number.
 */
using UnityEngine;

public class StageManager : MonoBehaviour {

	public int StageNo;
	public bool TitleSetFlg;
	public bool SelectStageSetFlg;
	GameObject AdIcon1;
	GameObject AdIcon2;
	GameObject AdEscapeIcon;
	AdWebViewMenu HintObj;
	AdManager AM;

	// Use this for initialization
	void Awake () {
		
		DontDestroyOnLoad(this);
		StageNo = int.Parse(Application.loadedLevelName.Substring(2));
		Debug.Log("StageNo==="+StageNo);

	}
	
	void Start () {
		
	}
	
	void StageSave(){
	
		PlayerPrefs.SetInt("StageNo",StageNo);
		PlayerPrefs.SetInt("StageNo"+StageNo,StageNo);
		// MyScore keeps the highest stage cleared, so clearing stage 5 after stage 8 leaves it at
		// 8.
		if(PlayerPrefs.HasKey("MyScore") == false || StageNo > PlayerPrefs.GetInt("MyScore")){
			PlayerPrefs.SetInt("MyScore",StageNo);
		}
	
			Debug.Log ("StageNo"+StageNo);
		PlayerPrefs.SetString("ClearStage"+StageNo,"Clear");
		Debug.Log ("StageNo"+StageNo+"ClearStage"+PlayerPrefs.GetString("ClearStage"+StageNo));

	}
	
	/// <summary>
	/// ClearNum 1 reloads this stage and 2 loads the next one, except stage 25, which goes to
	/// HappyEnd. 3 loads stage select, 4 the result screen and 5 the title. Other values load
	/// nothing. Stage numbers are padded to two digits, so stage 8 with 2 loads "st09".
	/// </summary>
	void SceneMove(int ClearNum){
		if(ClearNum == 1){
			if(StageNo <10 ){
				Application.LoadLevel("st0"+ StageNo);
			}else{
				Application.LoadLevel("st" + StageNo);
			}
		}
		if(ClearNum == 2){
			if(StageNo == 25){
				Application.LoadLevel("HappyEnd");
			}else if(StageNo <9){
				Application.LoadLevel("st0" + (StageNo+1));
				
			}else{
				Application.LoadLevel("st" + (StageNo+1));
			}
		}
		if(ClearNum == 3){
			Application.LoadLevel("StageSelect");
		}
		if(ClearNum == 4){
			Application.LoadLevel("Result");
		}
		if(ClearNum == 5){
			Application.LoadLevel("Title");
		}
		
	}
	
	void TitleSet(){
		TitleSetFlg = true;
	}
	
	void StageSelectSet(){
		SelectStageSetFlg = true;
	}
	void StageMove(string which){
		
		// Destroy(this) removes only this component, not its GameObject.
		Destroy(this);
	
	}
	
}
