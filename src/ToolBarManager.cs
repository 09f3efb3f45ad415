/*
 * On Awake, places the footer banner at the bottom center of the screen and the header banner at
 * the top center. It converts screen points to world space through the main camera.
 */
using UnityEngine;

public class ToolBarManager : MonoBehaviour {

	private GameObject FooterBannerBase;
	private GameObject HeaderBannerBase;
	private GameObject BottomToolbar;
	private GameObject BottomCursorbar;
	private GameObject TopToolBar;
	private UIAnchor UiBottomToolBarAnchor;

	void Awake () {

		int pos = PlayerPrefs.GetInt("toolpos",0);
		int posCursor = PlayerPrefs.GetInt("cursorpos",0);
		FooterBannerBase = GameObject.Find("FooterBannerBase");
		HeaderBannerBase = GameObject.Find("HeaderBannerBase");
		Vector3 bottomCenter = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f,0.0f,0));
		// Screen y of 0 is the bottom edge. The footer keeps its own z, so its depth is unchanged,
		// while the header's z is set to 0.
		FooterBannerBase.transform.position = new Vector3(bottomCenter.x,bottomCenter.y,FooterBannerBase.transform.position.z);
		Vector3 headerCenter = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f,Screen.height,0));
		HeaderBannerBase.transform.position = new Vector3(headerCenter.x,headerCenter.y,0);

		// bannerTop multiplies the footer sprite's untrimmed height by the saved WebDpiRatio. A
		// missing key reads as 0.
		Vector3 bannerTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f,FooterBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * PlayerPrefs.GetFloat("WebDpiRatio"),0));
		
		Vector3 topCenter = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f,Screen.height,0));

		Debug.Log(FooterBannerBase.transform.localPosition);
	}
	// Use this for initialization
	void Start () {

	}
}
