/*
 * Moves one child of the Gimmic object at a time to the screen centre as a close-up and back
 * again. InitSetting must run first: it collects the children and their home positions in pos.
 * Show works only while NowUpStr is empty; it swaps banners, hides the move arrows, sets state,
 * runs the situation's action and centres the named child. Change swaps one close-up for another,
 * and Close returns the child home, restores the bar and calls GM.BackBtnAction.
 */
using UnityEngine;

public class UpscreenManager : MonoBehaviour {
	
	[SerializeField]
	private GameManager GM;
	
	public Vector3[] pos
	{get; set;}
	
	public bool state
	{get; set;}
	
	public GameObject[] obj;
	private int num;
	
	public string NowUpStr;
	public string BackBtnStr;
	
	public void InitSetting()
	{
		GameObject parent_ga = GameObject.Find("Gimmic");
		obj = new GameObject[parent_ga.transform.childCount];

		for (int o = 0; o < obj.Length; o++) {
			obj[o] = parent_ga.transform.GetChild(o).gameObject;
		}

		//配列の長さは配列と同じにする。
		pos = new Vector3[obj.Length];

		NowUpStr = "" ;

		for ( int i = 0; i < obj.Length; i++ )
		{
			pos[i] = obj[i].transform.position;
		}
	}
	

	public void Show(string UpScreenName, string Situation = "Upscreen")
	{
		if(NowUpStr == "")
		{
			Singleton<AdManager>.Instance.BannerHide("下段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナーUP");
			GM.Interface.tool.upscreen_close.SetActive (true);
			
			NowUpStr = UpScreenName;
			BackBtnStr = UpScreenName;
			GM.Btn.upscreen_name = UpScreenName;
			NGUIExtention.SetActive(GM.Interface.tool.move[0], false);
			NGUIExtention.SetActive(GM.Interface.tool.move[1], false);
			state = true;
			
			// The | evaluates both sides but gives the same result as ||; the buttons are locked
			// only while StagetState is below 8.
			if(GM.StageNum > 12 | GM.stage_lock )
			{
				if(GM.Screen.StagetState < 8)
				{
					GM.Interface.tool.btn_in.enabled = false;
					GM.Interface.tool.btn_out.enabled = false;
				}
			}
			
			GM.Interface.tool.serifu_frame.SetActive(true);
			
			
			//アクション
			if(Situation == "Upscreen")
			{
				GM.UpscreenAction();
				AudioController.Play("screen_up");
			}
			else if(Situation == "TextUp")
			{
				GM.TextAction();
				AudioController.Play("screen_up");
			}
			else if(Situation == "ItemUp")
			{
				// Item close-ups load the item's text from the item table and show the line at
				// text_cnt at once.
				GM.Serifu.SelectEvent (UpScreenName, "item");
				GM.Serifu.TextChange(0);
				GM.ItemAction();
			}
			
			//タッチして.
			
			float x,y;
			x = GM.Screen.TempCenterPos.x;
			y = GM.Screen.TempCenterPos.y;
			
			// The object keeps its z; if no child has this name nothing moves, though state is
			// already true.
			for( int i = 0; i < obj.Length; i++)
			{
				if(UpScreenName == obj[i].name)
				{
					obj[i].transform.position = new Vector3(x,y,obj[i].transform.position.z);    
					break;
				}
			}
		}
	}
	
	public void Change(string show, string back = "non")
	{
		//背景を保存
		if( back == "non" ){
			back = BackBtnStr;
		}
		
		for( int i = 0; i < obj.Length; i++ )
		{
			if( back == obj[i].name )
			{
				obj[i].transform.position = pos[i];
				NowUpStr = "";
				break;
			}
		}
		
		NowUpStr = show;
		BackBtnStr = show;
		GM.Btn.upscreen_name = show;
		
		if(GM.StageNum > 12 | GM.stage_lock )
		{
			if(GM.Screen.StagetState < 8)
			{
				GM.Interface.tool.btn_in.enabled = false;
				GM.Interface.tool.btn_out.enabled = false;
			}
		}
		
		float x,y;
		x = GM.Screen.TempCenterPos.x;
		y = GM.Screen.TempCenterPos.y;
		
		//タッチして.
		for( int i = 0; i < obj.Length; i++)
		{
			if(show == obj[i].name)
			{
				obj[i].transform.position = new Vector3(x,y,obj[i].transform.position.z);    
				break;
			}
		}
	}

	public void Close(string close = "non")
	{
		if( close == "non" )
			close = BackBtnStr;
		
		Singleton<AdManager>.Instance.BannerHide("下段バナーUP");
		Singleton<AdManager>.Instance.BannerShow("下段バナー");
		NGUIExtention.SetActive(GM.Interface.tool.move[0], true);
		NGUIExtention.SetActive(GM.Interface.tool.move[1], true);
		
		//配置エラー防止
		if(GM.StageNum > 12 | GM.stage_lock )
		{
			// Re-enables only the button that fits Bg01 or Bg08. Other walls leave both buttons
			// as they were.
			if(GM.Screen.StagetState == StageStat.Stage.Bg01)
			{
				GM.Interface.tool.btn_out.enabled = true;
			}
			else if(GM.Screen.StagetState == StageStat.Stage.Bg08)
			{
				GM.Interface.tool.btn_in.enabled = true;
			}
		}
		
		GM.Interface.tool.upscreen_close.SetActive(false);
		GM.Interface.tool.serifu_frame.SetActive(false);
		
		state = false;

		//背景を保存
		
		for( int i = 0; i < obj.Length; i++ )
		{
			// NowUpStr is cleared only when the name matches a child; otherwise Show keeps
			// refusing until a matching Close.
			if( close == obj[i].name )
			{
				obj[i].transform.position = pos[i];
				NowUpStr = "";
				break;
			}
		}
		GM.BackBtnAction();

	}
	
}
