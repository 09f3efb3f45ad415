/*
 * On Awake, lays out the UI bars around the footer banner. It pins the banner to the bottom center
 * of the screen and raises the bottom toolbar and cursor bar anchors by the banner's height plus
 * saved offsets. It also moves the top toolbar to the top center of the screen.
 */
using UnityEngine;

public class UiToolBarManager : MonoBehaviour {

	private GameObject FooterBannerBase;
	private GameObject BottomToolbar;
	private GameObject BottomCursorbar;
	private GameObject TopToolBar;
	private UIAnchor BottomToolBarAnchor;
	private UIAnchor BottomCursorBarAnchor;

	void Awake () {

		// toolpos and cursorpos are saved extra offsets that default to 0.
		int pos = PlayerPrefs.GetInt("toolpos",0);
		int posCursor = PlayerPrefs.GetInt("cursorpos",0);
		BottomToolbar = GameObject.Find("BottomToolbar");
		BottomCursorbar = GameObject.Find("BottomCursorbar");
		TopToolBar = GameObject.Find("TopToolbar");
		FooterBannerBase = GameObject.Find("FooterBannerBase");
		// If an anchor object is missing, GameObject.Find returns null and GetComponent throws, so
		// these named objects must exist in the scene.
		BottomToolBarAnchor = GameObject.Find("BottomToolbarAnchor").GetComponent<UIAnchor>();
		BottomCursorBarAnchor = GameObject.Find("BottomCursorbarAnchor").GetComponent<UIAnchor>();
		
		Vector3 bottomCenter = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f,0.0f,0));
		FooterBannerBase.transform.position = new Vector3(bottomCenter.x,bottomCenter.y,FooterBannerBase.transform.position.z);

		Vector3 bannerTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f,FooterBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * PlayerPrefs.GetFloat("WebDpiRatio"),0));

		// The offset is the banner renderer's world-space height plus the saved value. For
		// example, bounds from -5 to -4 with toolpos 20 give 1 + 20 = 21.
		BottomToolBarAnchor.pixelOffset.y = FooterBannerBase.GetComponent<Renderer>().bounds.max.y - FooterBannerBase.GetComponent<Renderer>().bounds.min.y + pos;
		BottomCursorBarAnchor.pixelOffset.y = FooterBannerBase.GetComponent<Renderer>().bounds.max.y - FooterBannerBase.GetComponent<Renderer>().bounds.min.y + posCursor;

		Vector3 topCenter = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f,Screen.height,0));
		// The top toolbar keeps its own z, so only its x and y move.
		TopToolBar.transform.position = new Vector3(topCenter.x,topCenter.y,TopToolBar.transform.position.z);

		Debug.Log(FooterBannerBase.transform.localPosition);
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
