/*
 * Drives the NGUI parts of the stage HUD for GameManager. InitSetting places the top and bottom
 * bars using offsets saved in PlayerPrefs and sets the stage-number sprites. MenuOn and MenuOff
 * swap the HUD for the menu while hiding or showing ad banners. StageFadeIn and StageFadeOut run
 * the screen fades. tk2d_collider is enabled during the menu and fades, and MenuOff is the only
 * method here that disables it.
 */
using UnityEngine;
using System.Collections;
using Beltelio;
using ConstellationLib.AdSupport.Controller;
using ConstellationLib.AdSupport;

public class InterfaceManager : MonoBehaviour
{
	[System.Serializable]
	public struct Tool
	{
		public GameObject top;
		public UI2DSprite top_base;
		public UISprite menu;
		public GameObject bottom;
		public UI2DSprite bottom_base;
		public GameObject move_base;
		public UISprite[] move;
		public GameObject btn_tap;
		public GameObject upscreen_close;
		public GameObject serifu_frame;
		public UILabel serifu_label;
		public UISprite location;
		public UISprite btn_in;
		public UISprite btn_out;
	}
    [SerializeField]
	GameManager GM;
    [SerializeField]
    GameObject NGUIRoot;
	public Tool tool;
	[System.Serializable]
	struct Menu
	{
		public GameObject obj;
		public UISprite close;
		public UISprite MenuStNum01_sprt;
		public UISprite MenuStNum10_sprt;
	}
    [SerializeField]
	Menu menu;
    
    [System.Serializable]
	struct Joint
	{
		public GameObject obj;
		public UISprite JointStNum01_sprt;
		public UISprite JointStNum10_sprt;
	}
    [SerializeField]
	Joint joint;

	[System.Serializable]
	public struct Clear
	{
		public GameObject obj;
		public GameObject bg;
		public GameObject btn;


	}
	public Clear clear;
	
	public NGUIFade fade;
	public GameObject tk2d_collider;
	
 

	/// <summary>
	/// Must run after GM.StageNum is set. With the default offsets, the top bar's anchors become
	/// −108 and −218 and the bottom bar's 392 and 108. For stage 7, the ones sprite is "stage_n_07"
	/// and the tens sprite "stage_n_00".
	/// </summary>
	public void InitSetting()
	{
		fade.UIFadeOn();
		tk2d_collider.GetComponent<Collider>().enabled = true;

		if (GM.StageNum < 13 || GM.stage_lock)
		{
			tool.btn_in.gameObject.SetActive(false);
			tool.btn_out.gameObject.SetActive(false);
		}
		int top_offset = PlayerPrefs.GetInt ("tool_top" , -8);
		tool.top_base.topAnchor.absolute = -100 + top_offset;
		tool.top_base.bottomAnchor.absolute = -210 + top_offset;

		
		int bottom_offset = PlayerPrefs.GetInt ("tool_bottom",8);
		tool.bottom_base.topAnchor.absolute = 384 + bottom_offset;
		tool.bottom_base.bottomAnchor.absolute = 100 + bottom_offset;
		
		
		int StNum10 = GM.StageNum / 10 % 10;
		int StNum01 = GM.StageNum / 1 % 10;

		
		

		menu.MenuStNum01_sprt.spriteName = "stage_n_0" + StNum01;
		menu.MenuStNum10_sprt.spriteName = "stage_n_0" + StNum10;
		joint.JointStNum01_sprt.spriteName = "stage_n_0" + StNum01;
		joint.JointStNum10_sprt.spriteName = "stage_n_0" + StNum10;

	}

	/// <summary>
	/// Hides three banner slots and, when ads are on, shows the rectangle ad. MenuOff shows only
	/// two banners again.
	/// </summary>
	public void MenuOn()
	{
		if (Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.BannerHide("上段バナー");
			Singleton<AdManager>.Instance.BannerHide("下段バナー");
			Singleton<AdManager>.Instance.BannerHide("下段バナーUP");
			if (AdManager.IsAd)Singleton<AdManager>.Instance.RectangleShow(string.Empty);
		}
		tool.top.SetActive(false);
		tool.bottom.SetActive(false);
		tk2d_collider.GetComponent<Collider>().enabled = true;
		menu.obj.SetActive(true);

	}
	public void MenuOff()
	{
		if (Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
			if (AdManager.IsAd)Singleton<AdManager>.Instance.RectangleHide(string.Empty);
		}
		menu.obj.SetActive(false);
		tk2d_collider.GetComponent<Collider>().enabled = false;
		tool.top.SetActive(true);
		tool.bottom.SetActive(true);
	}

	/// <summary>
	/// The rectangle ad is hidden while the hint is open, and HintOff shows it again.
	/// </summary>
	public void HintOn()
	{
				if (AdManager.IsAd)Singleton<AdManager>.Instance.RectangleHide(string.Empty);
	}
	public void HintOff()
	{
		if (AdManager.IsAd)Singleton<AdManager>.Instance.RectangleShow(string.Empty);
	}
	/// <summary>
	/// Waits 1 s and then runs a 2 s fade, so the stage appears about 3 s after Start.
	/// </summary>
	public IEnumerator StageFadeIn()
	{
		yield return new WaitForSeconds(1.0f);
		yield return StartCoroutine(fade.UIFadeIn(2.0f));

		fade.UIFadeOff();
		StopCoroutine("StageFadeIn");
	}
	/// <summary>
	/// The collider is enabled before the 2 s fade. SceneMove waits on this coroutine, so the scene
	/// changes about 2 s after the request.
	/// </summary>
	public IEnumerator StageFadeOut()
	{
		fade.UIFadeOn();
		tk2d_collider.GetComponent<Collider>().enabled = true;
		yield return StartCoroutine(fade.UIFadeOut(2.0f));
		StopCoroutine("StageFadeOut");
	
	}
	/// <summary>
	/// true turns off the menu collider and the first two move entries; false turns them back on.
	/// </summary>
	public void ActionBlock(bool tgl)
	{
		if (tgl)
		{
			tool.menu.GetComponent<Collider2D>().enabled = false;
			tool.move[0].SetActive(false);
			tool.move[1].SetActive(false);
		}else if (!tgl)
		{
			tool.menu.GetComponent<Collider2D>().enabled = true;
			tool.move[0].SetActive(true);
			tool.move[1].SetActive(true);
		}
	}
	/// <summary>
	/// Called through GameManager.ActiveFalse shortly after Start, this hides the tap button, the
	/// upper-screen close button and the dialogue frame.
	/// </summary>
	public void ActiveFalse()
	{
		tool.btn_tap.SetActive(false);
		tool.upscreen_close.SetActive(false);
		tool.serifu_frame.SetActive(false);
	}
}
