/*
 * Leaves the current scene after a one-second delay. HomeBtnGo and SelectBtnGo wait, then menumove
 * destroys the root Master object and loads either Title or StageSelect.
 */
using UnityEngine;
using System.Collections;

public class MenuBtn : MonoBehaviour {

	public GameObject HomeBtn;
	public GameObject SelectBtn;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator HomeBtnGo(){
		yield return new WaitForSeconds(1.0f);
		menumove(true);
	}
	
	IEnumerator SelectBtnGo (){
		yield return new WaitForSeconds(1.0f);
		menumove(false);
	}

	void menumove(bool HomeBtnflg){
			Destroy(GameObject.Find("/Master"));
			// From the Collection scene, both buttons go to Title. Elsewhere, AdWebViewIcon is
			// first told to remove its icon.
			if(Application.loadedLevelName == "Collection"){
				Application.LoadLevel("Title");
			}else{
				GameObject.Find("AdWebViewIcon").SendMessage("iconDestory");
			if(HomeBtnflg){
				Application.LoadLevel("Title");
			}else if(!HomeBtnflg){
				Application.LoadLevel("StageSelect");
			}
		   }
}
	
	void Gohomesean(){

		Application.LoadLevel("Title");

	}
}
