/*
 * Opens a stage's door once the stage is cleared. Start caches scene objects and reads the stage
 * number from the level name, and Flg records whether the stage is cleared. When the DoorMove
 * coroutine runs, a cleared stage swaps the door sprite and enables the clear object's collider;
 * an uncleared one shows a bad-face speech line instead.
 */
using UnityEngine;
using System.Collections;

public class Door : MonoBehaviour {
	
	GameObject Manager;
	GameObject BtnManager;
	GameObject ClearObj;
	CharacterManager CM;
	
	private bool ClearFlg;
	
	public tk2dSprite DoorSprite;	
	private int StageNo;

	// Use this for initialization
	void Start () {
		// The number is parsed from the third character of the level name, so "st30" gives 30; any
		// other suffix makes int.Parse throw.
		StageNo = int.Parse(Application.loadedLevelName.Substring(2));
		Manager = GameObject.Find("Manager");
		BtnManager = GameObject.Find("BtnManager");
		ClearObj = GameObject.Find("ClearObj");
		CM = GameObject.Find("CharacterManager").GetComponent<CharacterManager>();
		DoorSprite = GameObject.Find("Door").GetComponent<tk2dSprite>();
	}

	public void Flg(bool clearstat){
		if(!clearstat){
			ClearFlg = false;
		}else if(clearstat){
			ClearFlg = true;
		}
	}

	IEnumerator DoorMove(){
		if(ClearFlg){
			Singleton<SoundManager>.Instance.PlaySE("ドアが開く音");
            // Turning off this object's collider stops it from receiving further clicks.
            GetComponent<Collider>().enabled = false;
			if(StageNo == 30){
				DoorSprite.SetSprite("30_door_open");
			}else{
				DoorSprite.SetSprite("2_door_open");
			}
			if(GameObject.Find("Stage/Bg2/Bg2_Wall/TenkeySS")){
				GameObject.Find("Stage/Bg2/Bg2_Wall/TenkeySS").SetActive(false);
			}
			yield return new WaitForSeconds(0.5f);
			// The clear object's collider is enabled only after the half-second wait that follows
			// the door opening.
			ClearObj.GetComponent<Collider>().enabled = true;
		}else if(!ClearFlg){
			CM.CharaFaceChange("serifu_chara_bad");
			BtnManager.SendMessage("UpScreen","SerifuUp");
		}
	}
}
