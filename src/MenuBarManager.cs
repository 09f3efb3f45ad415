/*
 * Toggles a menu panel each time this object is tapped. Opening the menu hides ad views through
 * BarManager according to the saved AdState, disables the button's collider, makes the button
 * fully opaque and shows MenuBg. Closing the menu reverses each of these steps, and MenubarFlg
 * records which state is current.
 */
using UnityEngine;

public class MenuBarManager : MonoBehaviour {

	public tk2dSprite MenubarSprite;
	public bool MenubarFlg;
	public tk2dSprite MenubarBtnSprite;
	public GameObject MenuBg;
	public GameObject AdWebViewIcon;
	public GameObject AdHeaderBanner;
	public GameObject BarManager;
	public int AdState;
	// Use this for initialization
	void Start () {
		AdState = PlayerPrefs.GetInt("adEnable");
		// Invoke calls BtnColliderStart by name 13 seconds later, so the method name must match
		// exactly.
		Invoke("BtnColliderStart",13);
	}
	
	void BtnColliderStart(){
		GetComponent<Collider>().enabled = true;
	}
	
	void OnMouseDown(){
			if(!MenubarFlg){
				// Each AdState value affects different views. Any value of 1 or more toggles the
				// web view icon. Values 1 and 3 toggle the top view, and 2 and 3 toggle the bottom
				// view. So 3 affects all three views and 0 affects none.
				if(AdState >= 1){
					BarManager.SendMessage("AdWEbViewIconOff");
				}
				if(AdState ==1 || AdState ==3){
					BarManager.SendMessage("AdViewTopOff");
				}
				if(AdState == 2 || AdState == 3){
					BarManager.SendMessage("AdViewBottomOff");
				}
				// The button's collider is off while the menu is open and back on when it closes.
				MenubarBtnSprite.GetComponent<Collider>().enabled = false;
				MenubarBtnSprite.color = new Color(MenubarBtnSprite.color.r,
	                                      		 MenubarBtnSprite.color.g,
	                                      		 MenubarBtnSprite.color.b,
	                                      		 1.0f);
	            MenuBg.SetActive(true);
				MenubarFlg = true;
			}else if(MenubarFlg){
				
				if(AdState >= 1){
					BarManager.SendMessage("AdWEbViewIconOn");
				}
				if(AdState ==1 || AdState ==3){
					BarManager.SendMessage("AdViewTopOn");
				}
				if(AdState == 2 || AdState == 3){
					BarManager.SendMessage("AdViewBottomOn");
				}
				MenubarBtnSprite.GetComponent<Collider>().enabled = true;
				// On close the button sprite drops back to 0.265 alpha.
				MenubarBtnSprite.color = new Color(MenubarBtnSprite.color.r,
	                                      		 MenubarBtnSprite.color.g,
	                                      		 MenubarBtnSprite.color.b,
	                                      		 0.265f);
				MenuBg.SetActive(false);
				MenubarFlg = false;
			}
			
			
	}
}
