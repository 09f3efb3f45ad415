/*
 * Runs a stage scene. Awake reads the stage number from the scene name and sets up the interface,
 * upper-screen and screen managers. Start shows the banners, fades the stage in and hides a
 * collectible that was already collected. Each click is raycast, and the hit object's name decides
 * what happens: an upper-screen zoom, an "ItemN" pickup, or the name switch in UpScreenGimmic,
 * which toggles racks, doors and the TV through flags kept in the shared com struct. SceneMove,
 * StageClear and StageSave fade out, load scenes, log the clear and store progress in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using ActTransmission;
using Beltelio;
using ConstellationLib.AdSupport.Controller;
using ConstellationLib.AdSupport;

public class GameManager : MonoBehaviour
{
  

	public BtnManager Btn;
	public ScreenManager Screen;
	public UpscreenManager Upscreen;
	public InterfaceManager Interface;
	public ItemManager Item;
	public CharacterManager Chara;
	public SerifuManager Serifu;
	public HintWebView Hint;
	public ClearObj Clear;
	[SerializeField]
	protected Common com = new Common();
	[System.Serializable]
	protected struct Common
	{
		/// <summary>
		/// One flag per bg01_rack entry, indexed num − 1 for racks 1 to 3; it is null until
		/// CommonInit allocates it in Awake.
		/// </summary>
		public bool[] bg01_opflg
		{ get; set; }
		/// <summary>
		/// Indices 0 to 3 track the four hinged racks and 4 and 5 the two sliding racks; CommonInit
		/// allocates six entries.
		/// </summary>
		public bool[] bg02_opflg
		{ get; set; }
		public bool bg03_opflg
		{ get; set; }
		public bool bg04_opflg
		{ get; set; }
		public bool bg05_opflg
		{ get; set; }
		public bool bg06_opflg
		{ get; set; }
		public bool bg06_rackop
		{ get; set; }
		public bool bg07_opflg
		{ get; set; }
		public bool bg03_tvflg
		{ get; set; }
		/// <summary>
		/// While this is true, BgAction(2) leaves the second sliding rack, bg02_rack[5], in its
		/// current state.
		/// </summary>
		public bool ec_lock
		{ get; set; }
		public GameObject[] bg01_rack;
		public GameObject[] bg02_rack;
		public GameObject bg03_closet;
		public GameObject[] bg04_door;
		public GameObject[] bg05_door;
		public GameObject bg06_door;
		public GameObject bg06_rack;
		public GameObject bg07_door;
		public GameObject bg03_screen;
	}
	/// <summary>
	/// The collectible is hidden in Start when PlayerPrefs holds "get" under "Collection_" +
	/// StageNum, and that value is written when it is picked up.
	/// </summary>
	public GameObject Collection;
	/// <summary>
	/// When SceneMove("next") runs on stage 25, this chooses Ending_02 over Ending_01; nothing in
	/// this class sets it.
	/// </summary>
	protected bool ending_tgl = false;
	/// <summary>
	/// Parsed from the scene name after its first two characters, so "st07" gives 7; it stays 0 in
	/// scenes whose name lacks "st".
	/// </summary>
	public int StageNum
	{ get; set; }
    /// <summary>
    /// When true, InterfaceManager.InitSetting hides the in and out buttons whatever the stage
    /// number.
    /// </summary>
    public bool stage_lock
    { get; set; }

	/// <summary>
	/// Stage scenes are recognised by "st" anywhere in the name. Everything after the first two
	/// characters goes to int.Parse, so a non-numeric tail throws. Interface.InitSetting runs only
	/// after StageNum is set, because it builds the stage-number sprites from it. CommonInit must
	/// come before any rack toggle, since the bg01 and bg02 flag arrays are null until then.
	/// </summary>
	protected virtual void Awake()
	{
		if (SceneManager.GetActiveScene().name.Contains("st"))
		{	
			StageNum = int.Parse(SceneManager.GetActiveScene().name.Substring (2));
			Interface.InitSetting();


		}
		CommonInit ();
		Upscreen.InitSetting();
		Screen.InitSetting();
	}

	/// <summary>
	/// Invoke delays ActiveFalse by 0.01 s, so the overlays are hidden on a later frame rather than
	/// inside Start. Hint.Init runs in every scene, including non-stage scenes where StageNum is
	/// still 0.
	/// </summary>
	protected virtual void Start()
	{
		Invoke("ActiveFalse",0.01f);
		Screen.StageSetUp();
        


		if (SceneManager.GetActiveScene().name.Contains("st"))
		{
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
            
            
			StartCoroutine(Interface.StageFadeIn());
			GameObject Stage = GameObject.Find("Stage");
            // Stages 16 and 25 skip this check, so their Collection stays active whatever is
            // saved. On the other stages the default "not" keeps the collectible visible when no
            // key exists.
            if (StageNum != 16 && StageNum != 25)
            {
                if (StageNum < 10)
                {
                    if (PlayerPrefs.GetString("Collection_" + StageNum, "not") == "get")
                    {
                        Collection.SetActive(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetString("Collection_" + StageNum, "not") == "get")
                    {
                        Collection.SetActive(false);
                    }
                }
            }
		}
		
		Hint.Init(StageNum);


	}

	/// <summary>
	/// Each press of the primary button casts a ray from the main camera through the cursor and
	/// looks only at the first 3D collider hit; Physics.Raycast does not see 2D colliders. The same
	/// name can fire several actions in order: a matching Upscreen.obj entry opens that upper
	/// screen, an "Item" name is collected, and UpScreenGimmic always receives the name too.
	/// StageUpdate runs every frame, whether or not anything was clicked.
	/// </summary>
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				for (int i = 0; i < Upscreen.obj.Length; i++) 
				{
					if(hit.transform.name == Upscreen.obj[i].name)Upscreen.Show(hit.transform.name,"Upscreen");
				}
				if(hit.transform.name.Length >= 5)
				{
                    // For example, "Item12" passes 12 and the sprite's name to ItemGet, then
                    // Disable is called on the object. The length check of 5 ensures at least one
                    // character follows "Item"; a non-numeric suffix makes int.Parse throw.
                    if (hit.transform.name.Substring(0, 4) == "Item")
                    {
                        int num = int.Parse(hit.transform.name.Substring(4));
                        string spriteName = hit.transform.GetComponent<SpriteRenderer>().sprite.name;

                        Item.ItemGet(num, spriteName, true);
                        hit.transform.gameObject.Disable();
                    }
				}
				UpScreenGimmic(hit.transform.name);
			}
		}
		StageUpdate();
	}
	protected virtual void StageUpdate()
	{
	}
    /// <summary>
    /// Names that are not listed reach default and do nothing. The Bg02 names map to 1 to 4 for the
    /// hinged racks and to 5 and 6 for the two slides. Separately, any name containing
    /// "Collection_" collects the stage collectible. An override that does not call this base
    /// method loses all of these.
    /// </summary>
    public virtual void UpScreenGimmic(string Name)
    {
		switch (Name)
		{
		case "Bg01_Rack_01":
			Bg01_Rack(1);
			break;
		case "Bg01_Rack_02":
			Bg01_Rack(2);
			break;
		case "Bg01_Rack_03":
			Bg01_Rack(3);
			break;
		case "Bg02_Rack_01_01":
			Bg02_Rack(1);
			break;
		case "Bg02_Rack_01_02":
			Bg02_Rack(2);
			break;
		case "Bg02_Rack_01_03":
			Bg02_Rack(3);
			break;
		case "Bg02_Rack_01_04":
			Bg02_Rack(4);
			break;
		case "Bg02_Rack_02_Slide":
			Bg02_Rack(5);
			break;
		case "Bg02_Rack_03_Slide":
			Bg02_Rack(6);
			break;

		case "Bg03_Closet":
			Bg03_Closet();
			break;
		case "Bg04_Door":
			Bg04_Door();
			break;
		case "Bg05_Door":
			Bg05_Door();
			break;
		case "Bg06_Door":
			Bg06_Door();
			break;
		case "Bg06_Rack":
			Bg06_Rack();
			break;
		case "Bg07_Door":
			Bg07_Door();
			break;
		case "Bg03_TV":
			GimmicTV();
			break;
		case "Bg05_Mirror":
			GimmicMirror();
			break;
		case "Bg04_Futon_Under":
			GimmicBed();
			break;
		case "Bg08_Plant":
			GimmicPlant();
			break;
		case "Up_TV":
			UpTVAnimation();
			break;

		case "Clear_Btn":
			break;

		default:
			break;
		}
        if(Name.Contains ("Collection_"))
		{
			AudioController.Play("item_get");
			Collection.SetActive(false);
			PlayerPrefs.SetString("Collection_" + StageNum, "get");
			Serifu.SelectEvent("Collection", "cmn");
			Serifu.TextChange(0);
		}
    }

	/// <summary>
	/// Serifu.SetAction returns an event string, and TextActction (empty here) reacts to it before
	/// the next text is shown.
	/// </summary>
	public virtual void SerifuChange()
	{
		TextActction(Serifu.SetAction());
		Serifu.TextChange (0);
	}
	/// <summary>
	/// Selects a stage-scoped dialogue event and shows its entry num, which defaults to 0.
	/// </summary>
	public void GimmicText(string gimmic,int num = 0)
	{
		Serifu.SelectEvent(gimmic, "stage");
		Serifu.TextChange(num);
	}
	public virtual void TextActction(string eve)
	{
	}
	/// <summary>
	/// If the TV screen is open, UpTVAnimation's toggle closes it.
	/// </summary>
	public virtual void BackBtnAction()
	{
		if (com.bg03_tvflg) 
			UpTVAnimation ();
	}
	/// <summary>
	/// num selects the location sprite, zero-padded to two digits (1 gives "tool_location_01", 10
	/// gives "tool_location_10"), and some cases also switch the in and out buttons on or off. Case
	/// 2 also resets both sliding racks to match their flags. Each rack is moved to x 0 when closed
	/// or to 1.25 or 2.96 when open, its main collider is turned on and its guard collider turned
	/// off. Numbers outside 1 to 11 change nothing.
	/// </summary>
	public virtual void BgAction(int num)
	{
		switch (num) 
		{
		case 1:
			Interface.tool.btn_out.enabled = true;
			Interface.tool.btn_in.enabled = false;

			
			Interface.tool.location.spriteName = "tool_location_01";
			break;
		case 2:
			Interface.tool.btn_out.enabled = false;
			Interface.tool.location.spriteName = "tool_location_02";
			//ANIMATION RESET//
			Animation rack1 = com.bg02_rack[4].GetComponent<Animation>();
			Animation rack3 = com.bg02_rack[5].GetComponent<Animation>();
			if(!com.bg02_opflg[4])
			{
				com.bg02_rack[4].GetComponent<Collider>().enabled = true;
				com.bg02_rack[4].transform.FindChild("Bg02_Rack_02_Guard").gameObject.GetComponent<Collider>().enabled = false;
				com.bg02_rack[4].transform.localPosition = new Vector3(0,0,0);
				
				rack1["bg02_rack_01"].speed = 1;
				rack1["bg02_rack_01"].time = 0;
				rack1.Stop("bg02_rack_01");
			}else if(com.bg02_opflg[4])
			{
				com.bg02_rack[4].GetComponent<Collider>().enabled = true;
				com.bg02_rack[4].transform.FindChild("Bg02_Rack_02_Guard").gameObject.GetComponent<Collider>().enabled = false;
				com.bg02_rack[4].transform.localPosition = new Vector3(1.25f,0,0);
				
				rack1["bg02_rack_01"].speed = -1;
				rack1["bg02_rack_01"].time = rack1["bg02_rack_01"].length;
				rack1.Stop("bg02_rack_01");
			}
			if(!com.ec_lock)
			{
				if(!com.bg02_opflg[5])
				{
					com.bg02_rack[5].GetComponent<Collider>().enabled = true;
					com.bg02_rack[5].transform.FindChild("Bg02_Rack_03_Guard").gameObject.GetComponent<Collider>().enabled = false;
					com.bg02_rack[5].transform.localPosition = new Vector3(0,0,0);
					rack3.Stop("bg02_rack_03");
				}else if(com.bg02_opflg[5])
				{
					com.bg02_rack[5].GetComponent<Collider>().enabled = true;
					com.bg02_rack[5].transform.FindChild("Bg02_Rack_03_Guard").gameObject.GetComponent<Collider>().enabled = false;
					com.bg02_rack[5].transform.localPosition = new Vector3(2.96f,0,0);
					rack3["bg02_rack_03"].speed = -1;
					rack3["bg02_rack_03"].time = rack3["bg02_rack_03"].length;
					rack3.Stop("bg02_rack_03");
				}
			}

			break;
		case 3:
			Interface.tool.location.spriteName = "tool_location_03";
			break;
		case 4:
			Interface.tool.location.spriteName = "tool_location_04";
			break;
        case 5:
			Interface.tool.location.spriteName = "tool_location_05";
			break;
		case 6:
			Interface.tool.location.spriteName = "tool_location_06";
			break;
		case 7:
			Interface.tool.location.spriteName = "tool_location_07";
			Interface.tool.btn_out.enabled = false;
			break;
		case 8:
			Interface.tool.location.spriteName = "tool_location_08";
			Interface.tool.btn_in.enabled = true;
			Interface.tool.btn_out.enabled = false;
			break;
		case 9:
			Interface.tool.location.spriteName = "tool_location_09";
			Interface.tool.btn_in.enabled = false;
			break;
		case 10:
			Interface.tool.location.spriteName = "tool_location_10";
			break;
        case 11:
			Interface.tool.location.spriteName = "tool_location_11";
			Interface.tool.btn_in.enabled = false;
			break;
		default:
			break;
		}
	}

    /// <summary>
    /// Stage scenes are named "st" plus the tens and ones digits of the number. Retry on stage 7
    /// loads "st07", and "next" from stage 9 loads "st10". Each branch waits for the interface
    /// fade-out before loading, and an unknown where string does nothing. From stage 25, "next"
    /// loads an ending chosen by ending_tgl. Callers must run this with StartCoroutine.
    /// </summary>
    public IEnumerator SceneMove(string where)
    {

		int ten = StageNum / 10 % 10;
		int one = StageNum / 1 % 10;
		if(where == "next")
		{
			ten = (StageNum + 1) / 10 % 10;
			one = (StageNum + 1) / 1 % 10;
		}
		switch (where)
		{
			
		case "retry":
			yield return StartCoroutine(Interface.StageFadeOut());
                SceneManager.LoadScene ("st" + ten + one);
			break;
		case "StageSelect":
			yield return StartCoroutine(Interface.StageFadeOut());
                SceneManager.LoadScene ("StageSelect");
			break;
        case "next":

			yield return StartCoroutine(Interface.StageFadeOut());
			if(StageNum != 25)
                SceneManager.LoadScene ("st" + ten + one);
			else if(!ending_tgl)
                SceneManager.LoadScene ("Ending_01");
			else
                SceneManager.LoadScene ("Ending_02");
		
			break;
		case "title":
			yield return StartCoroutine(Interface.StageFadeOut());
                SceneManager.LoadScene ("Title");
			break;
		case "result":

			yield return StartCoroutine(Interface.StageFadeOut());
                SceneManager.LoadScene ("Result");

			break;
		case "ending":
			yield return StartCoroutine(Interface.StageFadeOut());
                SceneManager.LoadScene ("Ending");
			break;
		case "opening":
			yield return StartCoroutine(Interface.StageFadeOut());
                SceneManager.LoadScene ("Opening");
			break;
		case "st01":
			yield return StartCoroutine(Interface.StageFadeOut());
                SceneManager.LoadScene ("st01");
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Shows the clear panel, enables tk2d_collider, starts the clear button's alpha tween and
	/// starts ServerSend by name. Progress is not saved here; StageSave runs from GoJoint.
	/// </summary>
	public void StageClear()
	{
		AudioController.StopMusic(1f);

		Interface.clear.obj.SetActive(true);

		Interface.tk2d_collider.GetComponent<Collider>().enabled = true;
		Interface.clear.btn.GetComponent<TweenAlpha>().enabled = true;

		StartCoroutine("ServerSend");

	}
	/// <summary>
	/// Turns on the clear button's 2D collider; StageClear leaves it as it is.
	/// </summary>
	public void ClearSub()
	{
		Interface.clear.btn.GetComponent<Collider2D>().enabled = true;
	}
	/// <summary>
	/// StageSave runs first, so progress is written before Clear.OnMouseDown acts.
	/// </summary>
	public void GoJoint()
	{
		StageSave();
		Clear.OnMouseDown();

	}
	/// <summary>
	/// "StageNo" holds the last stage saved, while "StageNo" + n and "ClearStage" + n mark stage n
	/// itself. "MyScore" keeps only the highest number: saving 5 after 8 leaves it at 8.
	/// </summary>
	protected void StageSave()
	{
		PlayerPrefs.SetInt ("StageNo", StageNum);
		PlayerPrefs.SetInt ("StageNo" + StageNum,StageNum);
		if ( !PlayerPrefs.HasKey("MyScore") || (StageNum > PlayerPrefs.GetInt("MyScore")) )PlayerPrefs.SetInt("MyScore", StageNum); 

		PlayerPrefs.SetString ("ClearStage" + StageNum, "Clear");

	}

    /// <summary>
    /// Sends a "clearstage" record carrying StageNum through DataTransmission.LogToServer and waits
    /// for the call to finish.
    /// </summary>
    protected IEnumerator ServerSend() {
		PostData clearstage = new PostData("clearstage",StageNum);
		yield return StartCoroutine(DataTransmission.LogToServer(false, clearstage));

	}
	
    /// <summary>
    /// Acts only when ads are enabled, the app is resuming (Pause false) and a stage scene is
    /// active. The interstitial type comes from the PlayerPrefs key "interstitialmode"; any other
    /// value shows nothing.
    /// </summary>
    protected void OnApplicationPause(bool Pause)
	{
		if (!AdManager.IsAd)
		{
		}
		else if (!Pause)
		{
			if (SceneManager.GetActiveScene().name.Contains("st"))
			{
				if(PlayerPrefs.GetString("interstitialmode") == "nend")
				{
					
					 Singleton<AdManager>.Instance.NendInterstitialShow();
				}
				else if(PlayerPrefs.GetString("interstitialmode") == "goodad")
				{
					 Singleton<AdManager>.Instance.GoodAdShow();
				}

			}
		}
	}

	/// <summary>
	/// Stops coroutines started on this component, such as a pending SceneMove fade or ServerSend.
	/// </summary>
	void OnDestroy()
	{
		StopAllCoroutines();
	}

	protected void ActiveFalse()
	{
		Item.ActiveFalse ();
		Interface.ActiveFalse ();
	}
	protected void InitizeCommon()
	{
	}
	/// <summary>
	/// All entries start false, meaning closed. The lengths 3 and 6 must cover every index the rack
	/// handlers use on bg01_rack and bg02_rack.
	/// </summary>
	void CommonInit()
	{
		com.bg01_opflg = new bool[3];
		com.bg02_opflg = new bool[6];
	}
	/// <summary>
	/// With sec at 0 or below, the loop never runs and the colour stays as it is. aTime can pass
	/// sec on the last frame, leaving alpha slightly below 0.
	/// </summary>
	public IEnumerator FadeOut(SpriteRenderer sprt, float sec)
	{
		float aTime = 0;
		while (aTime < sec)
		{
			// Time advances at half speed, so a fade takes about 2 × sec seconds. FadeOut sets
			// alpha to 1 − aTime / sec, fully opaque at the start, the reverse of FadeIn.
			aTime += Time.deltaTime / 2.0f;
			sprt.color = new Color(sprt.color.r, sprt.color.g, sprt.color.b, 1 - aTime / sec);
			yield return 0;
		}
		yield return 0;
	}
	/// <summary>
	/// Alpha rises from near 0 to about 1; with sec 1 at 60 fps, that takes about 120 frames.
	/// </summary>
	public IEnumerator FadeIn(SpriteRenderer sprt, float sec)
	{
		float aTime = 0;
		while (aTime < sec)
		{
			aTime += Time.deltaTime / 2.0f;
			sprt.color = new Color(sprt.color.r, sprt.color.g, sprt.color.b, aTime / sec);
			yield return 0;
		}
		yield return 0;
	}
	#region Gimmic
	/// <summary>
	/// num runs from 1 to 3 and maps to index num − 1, and a value outside that range throws.
	/// Opening activates the rack object, closing deactivates it, and both play the same sound.
	/// </summary>
	protected virtual void Bg01_Rack(int num)
	{
		if(!com.bg01_opflg[num - 1])
		{
			AudioController.Play("st00_open");
			com.bg01_rack[num-1].SetActive(true);
			com.bg01_opflg[num - 1] = true;
		}else if(com.bg01_opflg[num - 1])
		{
			AudioController.Play("st00_open");
			com.bg01_rack[num-1].SetActive(false);
			com.bg01_opflg[num - 1] = false;
		}
	}

	/// <summary>
	/// The two Animation components are fetched before the branch, even for num 1 to 4, so
	/// bg02_rack needs at least six entries. Slides 5 and 6 play forward from time 0 when closed,
	/// or backward from the clip's end when open, then flip their flag.
	/// </summary>
	protected virtual void Bg02_Rack(int num)
	{
		Animation rack1 = com.bg02_rack[4].GetComponent<Animation>();
		Animation rack3 = com.bg02_rack[5].GetComponent<Animation>();
		if (num == 1 || num == 2 || num == 3 || num == 4) 
		{
			if(!com.bg02_opflg[num - 1])
			{
				AudioController.Play("st00_open");
				com.bg02_rack[num-1].SetActive(true);
				com.bg02_opflg[num - 1] = true;
			}else if(com.bg02_opflg[num - 1])
			{
				AudioController.Play("st00_open");
				com.bg02_rack[num-1].SetActive(false);
				com.bg02_opflg[num - 1] = false;
			}
		} 
		else if (num == 5) 			
		{
			if(!com.bg02_opflg[4])
			{
				AudioController.Play("st00_slide");
				rack1["bg02_rack_01"].speed = 1;
				rack1["bg02_rack_01"].time = 0;
				rack1.Play("bg02_rack_01");
				com.bg02_opflg[4] = true;
			}else if(com.bg02_opflg[4])
			{
				AudioController.Play("st00_slide");
				rack1["bg02_rack_01"].speed = -1;
				rack1["bg02_rack_01"].time = rack1["bg02_rack_01"].length;
				rack1.Play("bg02_rack_01");
				com.bg02_opflg[4] = false;
			}
		}
		else if (num == 6) 			
		{
			if(!com.bg02_opflg[5])
			{
				AudioController.Play("st00_slide");
				rack3["bg02_rack_03"].speed = 1;
				rack3["bg02_rack_03"].time = 0;
				Debug.Log("skognpgnpbn");
				rack3.Play("bg02_rack_03");
				com.bg02_opflg[5] = true;
			}else if(com.bg02_opflg[5])
			{
				AudioController.Play("st00_slide");
				rack3["bg02_rack_03"].speed = -1;
				rack3["bg02_rack_03"].time = rack3["bg02_rack_03"].length;
				rack3.Play("bg02_rack_03");
				com.bg02_opflg[5] = false;
			}
		}
	}

	/// <summary>
	/// Toggles the closet object and its flag, playing the open sound both ways.
	/// </summary>
	protected virtual void Bg03_Closet()
	{
		if(!com.bg03_opflg)
		{
			AudioController.Play("st00_open");
			com.bg03_closet.SetActive(true);
			com.bg03_opflg = true;
		}else if(com.bg03_opflg)
		{
			AudioController.Play("st00_open");
			com.bg03_closet.SetActive(false);
			com.bg03_opflg = false;
	
	}
	}

	/// <summary>
	/// Swaps the two door objects: index 0 is shown while closed and index 1 while open.
	/// </summary>
	protected virtual void Bg04_Door()
	{
		if(!com.bg04_opflg)
		{
			AudioController.Play("st00_open");
			com.bg04_door[0].SetActive(false);
			com.bg04_door[1].SetActive(true);
			com.bg04_opflg = true;
		}else if(com.bg04_opflg)
		{
			AudioController.Play("st00_open");
			com.bg04_door[1].SetActive(false);
			com.bg04_door[0].SetActive(true);
			com.bg04_opflg = false;

		}
	}

	/// <summary>
	/// Same swap as Bg04_Door, applied to bg05_door.
	/// </summary>
	protected virtual void Bg05_Door()
	{
		if(!com.bg05_opflg)
		{
			AudioController.Play("st00_open");
			com.bg05_door[0].SetActive(false);
			com.bg05_door[1].SetActive(true);
			com.bg05_opflg = true;
		}else if(com.bg05_opflg)
		{
			AudioController.Play("st00_open");
			com.bg05_door[1].SetActive(false);
			com.bg05_door[0].SetActive(true);
			com.bg05_opflg = false;
			
		}
	}

	/// <summary>
	/// Activates the single door object when opening and deactivates it when closing.
	/// </summary>
	protected virtual void Bg06_Door()
	{
		if(!com.bg06_opflg)
		{
			AudioController.Play("st00_open");
			com.bg06_door.SetActive(true);
			com.bg06_opflg = true;
		}else if(com.bg06_opflg)
		{
			AudioController.Play("st00_open");
			com.bg06_door.SetActive(false);
			com.bg06_opflg = false;
			
		}
	}

	protected virtual void Bg06_Rack()
	{
		if(!com.bg06_rackop)
		{
			AudioController.Play("st00_open");
			com.bg06_rack.SetActive(true);
			com.bg06_rackop = true;
		}else if (com.bg06_rackop)
		{
			AudioController.Play("st00_open");
			com.bg06_rack.SetActive(false);
			com.bg06_rackop = false;
		}
	}

	protected virtual void Bg07_Door()
	{
		if(!com.bg07_opflg)
		{
			AudioController.Play("st00_open");
			com.bg07_door.SetActive(true);
			com.bg07_opflg = true;
		}else if(com.bg07_opflg)
		{
			AudioController.Play("st00_open");
			com.bg07_door.SetActive(false);
			com.bg07_opflg = false;
			
		}
	}
	/// <summary>
	/// These four handlers all show the common "Cmn_Upscreen" line unless a stage overrides them.
	/// </summary>
	protected virtual void GimmicTV()
	{
		Serifu.SelectEvent("Cmn_Upscreen","cmn");
		Serifu.TextChange(0);
	}
	protected virtual void GimmicBed()
	{
		Serifu.SelectEvent("Cmn_Upscreen","cmn");
		Serifu.TextChange(0);
	}
	protected virtual void GimmicMirror()
	{
		Serifu.SelectEvent("Cmn_Upscreen","cmn");
		Serifu.TextChange(0);
	}
	protected virtual void GimmicPlant()
	{
		Serifu.SelectEvent("Cmn_Upscreen","cmn");
		Serifu.TextChange(0);
	}
	public virtual void UpscreenAction()
	{
	}
	protected virtual void UpTVAnimation()
	{
		// The screen is activated before its clip plays, since a legacy Animation does not play on
		// an inactive object; on close the clip stops before the object is deactivated.
		Animation TV = com.bg03_screen.GetComponent<Animation>();
		if(!com.bg03_tvflg)
		{
			AudioController.Play("st00_tv");
			com.bg03_screen.SetActive(true);
			TV.Play("bg03_screen");
			com.bg03_tvflg = true;
		
		}else if (com.bg03_tvflg)
		{
			AudioController.Stop("st00_tv");
			TV.Stop("bg03_screen");
			com.bg03_screen.SetActive(false);
			com.bg03_tvflg = false;
		
		}
	}
	#endregion

	public virtual void TextAction()
	{
	}
	public virtual void ItemAction()
	{
	}
}
