// The scenes around the stages: Title, StageSelect, Opening and the two endings.
using UnityEngine;

static class Front
{
	/// <summary>
	/// Scenes finds this private static method through its attribute, so the method name is free
	/// but the string must match the scene name that gets loaded.
	/// </summary>
	[Scene("Title")]
	static void Title()
	{
		// Passing false skips the base room. "Title" does not start with "st", so StageNum is -1
		// and both toolbars are built inactive.
		StageKit<TitleManager> k = new StageKit<TitleManager>(false);
		TitleManager gm = k.GM;
		gm.actpackage = k.UI<UISprite>("Notice", null, false).gameObject.AddComponent<ActPackage>();
		// The button sits under the inactive Notice, so "press PreClose" fails with "no PreClose
		// button is shown" until the notice is active.
		k.Button("NoticeClose", "PreClose", gm.actpackage.gameObject);
		k.Button("StartButton", "Title_Start");
		k.Button("SelectButton", "Title_Select");
		k.Button("CollectionButton", "PreCollection");
		gm.escape = k.UI<UISprite>("EscapeBanner").gameObject.AddComponent<AdEscapeBaner>();
		GameObject book = k.Make("CollectionBook", k.UIRoot, k.UIRoot.transform.position, false);
		// Both pages start inactive inside the inactive book, so none of the buttons below count
		// as shown until these are activated.
		GameObject[] pages = { k.Make("Page_01", book, book.transform.position, false), k.Make("Page_02", book, book.transform.position, false) };
		k.Button("Btn_Next", "Collection_Next", pages[0]);
		k.Button("Btn_Back", "Collection_Back", pages[1]);
		k.Button("Btn_Home", "Collection_Home", book);
		UI2DSprite[] chara = new UI2DSprite[25], piece = new UI2DSprite[25];
		for (int i = 0; i < 25; i++)
		{
			// Entries 0..11 go on Page_01 and 12..24 on Page_02, which gives 12 and 13 entries.
			GameObject page = pages[i < 12 ? 0 : 1];
			chara[i] = k.UI<UI2DSprite>("Chara_" + (i + 1).ToString("00"), page);
			piece[i] = k.UI<UI2DSprite>("Piece_" + (i + 1).ToString("00"), page);
			// Opaque black, so every entry starts as a silhouette.
			chara[i].color = piece[i].color = new Color(0, 0, 0, 1);
		}
		gm.collection = new TitleManager.CollectionSet { chara = chara, obj = piece, Page_01 = pages[0], Page_02 = pages[1], base_obj = book };
	}

	[Scene("StageSelect")]
	static void StageSelect()
	{
		StageKit<SelectManager> k = new StageKit<SelectManager>(false);
		GameObject list = k.Make("Select", k.UIRoot, k.UIRoot.transform.position);
		GameObject[] active = new GameObject[25], clear = new GameObject[25], btn = new GameObject[25];
		for (int i = 0; i < 25; i++)
		{
			string n = (i + 1).ToString("00");
			// Buttons start inactive. Select_Active_NN is a child of its button, so it hides with
			// it, while the clear mark sits on the list and is hidden by its disabled widget
			// instead.
			btn[i] = k.Button("Select_Btn_" + n, "PreStageSelect", list, false).gameObject;
			active[i] = k.UI<UISprite>("Select_Active_" + n, btn[i]).gameObject;
			UISprite mark = k.UI<UISprite>("Select_Clear_" + n, list);
			mark.enabled = false;
			clear[i] = mark.gameObject;
		}
		k.GM.StageActive = active;
		k.GM.StageClear = clear;
		k.GM.StageBtn = btn;
	}

	[Scene("Opening")]
	static void Opening()
	{
		StageKit<Opening> k = new StageKit<Opening>(false);
		// The full-screen tap area drives the text; "press OpeningGimmic" finds this button and
		// calls the method once per press.
		k.Button("TapArea", "OpeningGimmic");
		k.GM.Text = Lines(k, "Opening_Text_", 4);
	}

	[Scene("Ending_01")]
	static void Ending01()
	{
		StageKit<Ending_01> k = new StageKit<Ending_01>(false);
		k.Button("TapArea", "OpeningGimmic");
		Ending_01 gm = k.GM;
		gm.Text = Lines(k, "Ending_Text_", 4);
		// Tween returns a disabled TweenAlpha from 0 to 1 on an alpha-0 widget, so these start
		// invisible.
		gm.Ending = k.Tween<TweenAlpha, UI2DSprite>("Ending_Title");
		gm.Result = k.Tween<TweenAlpha, UI2DSprite>("Ending_Result");
		gm.Btn_Base = Buttons(k, "Ending_Buttons");
	}

	[Scene("Ending_02")]
	static void Ending02()
	{
		StageKit<Ending_02> k = new StageKit<Ending_02>(false);
		k.Button("TapArea", "OpeningGimmic");
		Ending_02 gm = k.GM;
		gm.Text = Lines(k, "Ending_Text_", 10);
		// This is a plain sprite rather than a tween, unlike Ending_01's title, so it starts
		// visible.
		gm.Ending = k.UI<UI2DSprite>("Ending_Title").gameObject;
		gm.Result = k.Tween<TweenAlpha, UI2DSprite>("Ending_Result");
		gm.Btn_Base01 = Buttons(k, "Ending_Buttons_01");
		gm.Btn_Base02 = Buttons(k, "Ending_Buttons_02");
		gm.Btn_Base03 = Buttons(k, "Ending_Buttons_03");
		gm.ending_01 = k.Tween<TweenAlpha, UI2DSprite>("Ending_Bg_01");
		gm.ending_02 = k.Tween<TweenAlpha, UI2DSprite>("Ending_Bg_02");
		gm.ending_03 = k.Tween<TweenAlpha, UI2DSprite>("Ending_Bg_03");
		gm.ending_obj_01 = k.Tween<TweenAlpha, UI2DSprite>("Ending_Obj_01");
		gm.ending_obj_02 = k.Tween<TweenAlpha, UI2DSprite>("Ending_Obj_02");
		// For a TweenPosition, Tween changes no colour, so these widgets are not made transparent.
		gm.Fade_01 = k.Tween<TweenPosition, UI2DSprite>("Ending_Fade_01");
		gm.Fade_02 = k.Tween<TweenPosition, UI2DSprite>("Ending_Fade_02");
		gm.Fade_03 = k.Tween<TweenAlpha, UI2DSprite>("Ending_Fade_03");
	}

	// Lines that fade in (UILabel + disabled TweenAlpha), named prefix + "01"...
	static TweenAlpha[] Lines(StageKit k, string prefix, int count)
	{
		TweenAlpha[] lines = new TweenAlpha[count];
		// With count 4 and "Opening_Text_", this makes Opening_Text_01 through Opening_Text_04.
		for (int i = 0; i < count; i++) lines[i] = k.Tween<TweenAlpha, UILabel>(prefix + (i + 1).ToString("00"));
		return lines;
	}

	// A hidden button row; its buttons call BtnManager's GoHome / GoSelect ("press GoHome").
	static GameObject Buttons(StageKit k, string name)
	{
		// The row is built inactive, so its buttons are not shown until the controller activates
		// the row. Until then "press GoHome" fails unless another GoHome button is shown.
		GameObject row = k.Make(name, k.UIRoot, k.UIRoot.transform.position, false);
		k.Button("Btn_Home", "GoHome", row);
		k.Button("Btn_Select", "GoSelect", row);
		return row;
	}
}
