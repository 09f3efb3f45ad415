/*
 * Lays out the bottom tool bar and up to three ad objects at scene start, based on the saved
 * adEnable mode, and afterwards passes visibility messages to those ad objects. Start reads the
 * saved margin, then AdGo measures the top edge of the NendAdBanner sprite, hands it to Toolarea
 * outside StageSelect, and positions BottomBar, AdViewTop and AdViewBottom for modes 0 to 3. AdOn
 * and AdOff choose their targets from the same adEnable value, while the other methods send
 * VisibilityOn or VisibilityOff regardless of it.
 */
using UnityEngine;

public class BarManager : MonoBehaviour {

	//barを指定するための変数
	public GameObject BottomBar;
	public GameObject AdWebViewIcon;
	public GameObject AdViewTop;
	public GameObject AdViewBottom;

	public GameObject NendAdBanner;
	public GameObject Toolarea;

	/// <summary>
	/// Gap added above the banner's top edge when the bar is raised in modes 2 and 3.
	/// </summary>
	public float tool_margin;

	public Vector3 BottomPos;
	public Vector3 AdViewBottomPos;
	/// <summary>
	/// World-space y of the banner sprite's top edge, read in AdGo before any layout uses it.
	/// </summary>
	public float BottomPos_y;

	float AdViewTop_pos_z;
	Vector3 AdViewTop_pos;

	void Awake(){
	}

	// Use this for initialization
	void Start () {
		 
		// toolPos reads as 0 when never saved, so the raised bar then sits exactly on the banner's
		// top edge.
		tool_margin = PlayerPrefs.GetFloat("toolPos", 0);
		AdGo();
	}
	
	void AdGo()
	{
		// The banner is looked up by object name; if it is absent, the GetComponent calls that
		// follow throw.
		NendAdBanner = GameObject.Find("NendAdBanner");
		tk2dSprite spr = NendAdBanner.GetComponent<tk2dSprite>();
		BottomPos_y = spr.GetComponent<Renderer>().bounds.max.y;

			// Skipped in the StageSelect scene, so Toolarea is only needed in other scenes.
			if(Application.loadedLevelName != "StageSelect")
				Toolarea.SendMessage("AdAreaGet", BottomPos_y);

		Debug.Log("adEnable" + PlayerPrefs.GetInt ("adEnable"));
		// An unsaved adEnable reads as 0, which takes the no-ad layout.
		switch (PlayerPrefs.GetInt ("adEnable")) {
				case 0:		//広告非表示
						// Screen point (half width, 0) is the bottom centre; only its x and y are
						// used, and the bar keeps its own z.
						BottomPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f, 0, 0));
						BottomBar.transform.position = new Vector3 (BottomPos.x, BottomPos.y, BottomBar.transform.position.z);
						break;
				case 1:		//青Icon表示
						AdViewTop_pos_z = AdViewTop.transform.position.z;
						// (half width, height) is the top centre; the z saved just before keeps
						// the view at its own depth.
						AdViewTop_pos = Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width * 0.5f, Screen.height));
						AdViewTop.transform.position = new Vector3 (AdViewTop_pos.x, AdViewTop_pos.y, AdViewTop_pos_z);
			
						BottomPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f, 0, 0));
						BottomBar.transform.position = new Vector3 (BottomPos.x, BottomPos.y, BottomBar.transform.position.z);
			
						AdViewTop.SendMessage ("DispStart");
						AdWebViewIcon.SendMessage ("AdcpcDisp");
						break;
				case 2:		//黒Icon表示
						BottomPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f, 0, 0));
						// The bar is lifted above the banner instead of sitting at the screen
						// bottom: with a banner top of 2.5 and a margin of 0.3 its y becomes 2.8.
						BottomBar.transform.position = new Vector3 (BottomPos.x, BottomPos_y + tool_margin, BottomBar.transform.position.z);
			
						AdViewBottomPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f, 0, 0));
						AdViewBottom.transform.position = new Vector3 (AdViewBottomPos.x, AdViewBottomPos.y, AdViewBottom.transform.position.z);
			
						AdViewBottom.SendMessage ("DispStart");
						AdWebViewIcon.SendMessage ("AdcpcDisp");
						break;
				case 3:		//青&黒Icon表示
						BottomPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f, 0, 0));
						BottomBar.transform.position = new Vector3 (BottomPos.x, BottomPos_y + tool_margin, BottomBar.transform.position.z);
			
						AdViewTop_pos_z = AdViewTop.transform.position.z;
						AdViewTop_pos = Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width * 0.5f, Screen.height));
						AdViewTop.transform.position = new Vector3 (AdViewTop_pos.x, AdViewTop_pos.y, AdViewTop_pos_z);
			
						AdViewBottomPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f, 0, 0));
						AdViewBottom.transform.position = new Vector3 (AdViewBottomPos.x, AdViewBottomPos.y, AdViewBottom.transform.position.z);
			
						AdViewTop.SendMessage ("DispStart");
						AdViewBottom.SendMessage ("DispStart");
						AdWebViewIcon.SendMessage ("AdcpcDisp");
						break;
				// Any other value moves nothing and starts no ad view, so every object stays at
				// its scene position.
				default:
						break;
				}
	}

	private void AdOn()
	{
		switch( PlayerPrefs.GetInt( "adEnable" ) ) {
			case 1:		//青Icon表示
				AdWebViewIcon.SendMessage("VisibilityOn");
				AdViewTop.SendMessage("VisibilityOn");
				break;
			case 2:		//黒Icon表示
				AdWebViewIcon.SendMessage("VisibilityOn");
				AdViewBottom.SendMessage("VisibilityOn");
				break;
			case 3:		//青&黒Icon表示
				AdWebViewIcon.SendMessage("VisibilityOn");
				AdViewTop.SendMessage("VisibilityOn");
				AdViewBottom.SendMessage("VisibilityOn");
				break;
			default:
				break;
		}
	}

	private void AdOff()
	{
		// Unlike AdOn, no case here sends to AdWebViewIcon, so the icon keeps its visibility.
		switch( PlayerPrefs.GetInt( "adEnable" ) ) {
			case 1:		//青Icon表示
				AdViewTop.SendMessage("VisibilityOff");
				break;
			case 2:		//黒Icon表示
				AdViewBottom.SendMessage("VisibilityOff");
				break;
			case 3:		//青&黒Icon表示
				AdViewTop.SendMessage("VisibilityOff");
				AdViewBottom.SendMessage("VisibilityOff");
				break;
			default:
				break;
		}
	}

	void AdDisplayOn()
	{
		AdViewTop.SendMessage("VisibilityOn");
		AdViewBottom.SendMessage("VisibilityOn");
		AdWebViewIcon.SendMessage("VisibilityOn");
	}

	void AdDisplayOff()
	{
		AdViewTop.SendMessage("VisibilityOff");
		AdViewBottom.SendMessage("VisibilityOff");
		AdWebViewIcon.SendMessage("VisibilityOff");
	}

	void AdWEbViewIconOn () {
		AdWebViewIcon.SendMessage("VisibilityOn");
	}

	void AdViewBottomOn () {
		AdViewBottom.SendMessage("VisibilityOn");
	}

	void AdViewTopOn () {
		AdViewTop.SendMessage("VisibilityOn");
	}

	void AdWEbViewIconOff()
	{
		AdWebViewIcon.SendMessage("VisibilityOff");
	}

	void AdViewBottomOff()
	{
		AdViewBottom.SendMessage("VisibilityOff");
	}

	void AdViewTopOff()
	{
		AdViewTop.SendMessage("VisibilityOff");
	}
}
