// Builds the part of a scene that every scene shares (GameManager and its managers, the UI, the
// walls, "Gimmic", the cameras, the stage blocker) and offers the calls a scene's builder uses to
// add its own objects. Layout: the stage camera looks at (0,0); walls sit at (0,0,0), room objects
// in their own grid cells in front of them (z -0.1 per level), close-ups wait off screen at z -2
// and come to the centre when shown, the blocker is at z -5. The UI lives at x 1000 (no 3D colliders).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StageKit
{
	public readonly string Scene;
	public readonly int StageNum;             // -1 outside the stages
	public readonly GameManager Game;
	public readonly GameObject Stage, Gimmic, UIRoot, Blocker, TextUp;
	public readonly GameObject[] Walls = new GameObject[StageStat.Stage.MaxNum];   // Bg01..Bg11
	public readonly BtnManager Btn;
	public readonly ScreenManager Screen;
	public readonly UpscreenManager Upscreen;
	public readonly InterfaceManager Interface;
	public readonly ItemManager Item;
	public readonly CharacterManager Chara;
	public readonly SerifuManager Serifu;
	public readonly HintWebView Hint;
	public readonly ClearObj Clear;

	readonly Dictionary<GameObject, int[]> cells = new Dictionary<GameObject, int[]>();
	int closeUps;

	protected StageKit(Type controller, bool room)
	{
		Scene = Engine.SceneName;
		StageNum = Scene.StartsWith("st") && int.TryParse(Scene.Substring(2), out int n) ? n : -1;

		GameObject cam = Make("Main Camera", null, new Vector3(0, 0, -10));
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		GameObject uiCam = Make("UI Camera", null, new Vector3(1000, 0, -10));
		uiCam.tag = "UICamera";
		uiCam.AddComponent<Camera>();

		GameObject gm = Make("GameManager");
		Game = (GameManager)gm.AddComponent(controller);
		Btn = Manager<BtnManager>(gm);
		Screen = Manager<ScreenManager>(gm);
		Upscreen = Manager<UpscreenManager>(gm);
		Interface = Manager<InterfaceManager>(gm);
		Item = Manager<ItemManager>(gm);
		Chara = Manager<CharacterManager>(gm);
		Serifu = Manager<SerifuManager>(gm);
		GameObject hint = Make("HintWebView", gm, new Vector3(1000, 3.8f, 0));
		hint.AddComponent<WebViewObject>();
		Hint = hint.AddComponent<HintWebView>();
		Clear = Make("ClearObj", gm).AddComponent<ClearObj>();
		Game.Btn = Btn; Game.Screen = Screen; Game.Upscreen = Upscreen; Game.Interface = Interface;
		Game.Item = Item; Game.Chara = Chara; Game.Serifu = Serifu; Game.Hint = Hint; Game.Clear = Clear;

		Stage = Make("Stage");
		for (int i = 0; i < StageStat.Stage.MaxNum; i++)
		{
			Walls[i] = Make("Bg" + (i + 1).ToString("00"), Stage, Vector3.zero, i == 0);
			cells[Walls[i]] = new int[1];
		}
		Wire.Set(Screen, "ScreenSet", Walls);
		Gimmic = Make("Gimmic");
		TextUp = CloseUp("TextUp");
		Blocker = Make("tk2d_collider", null, new Vector3(0, 0, -5));
		Blocker.AddComponent<BoxCollider>().size = new Vector3(7, 10, 1);
		Blocker.GetComponent<BoxCollider>().enabled = false;

		UIRoot = Make("NGUI Root", null, new Vector3(1000, 0, 0));
		BuildUI();
		Wire.Set(Serifu, "cmn", TextData.Load("cmn"));
		Wire.Set(Serifu, "item", TextData.Load("item"));
		Wire.Set(Serifu, "stage", TextData.Load(Scene));
		if (room) BuildRoom();
	}

	// ---- the calls a scene builder uses ----

	// The wall "Bg01".."Bg11".
	public GameObject Wall(string bg) { return Walls[int.Parse(bg.Substring(2)) - 1]; }

	// The wall a stage starts on.
	public string StartWall
	{
		get { return StageNum == 13 || StageNum == 14 ? "Bg08" : StageNum == 15 || StageNum == 16 ? "Bg11" : StageNum == 23 ? "Bg04" : "Bg01"; }
	}

	// A tappable room object (SpriteRenderer + BoxCollider) under the wall its name starts with
	// ("Bg07_Door" under Bg07), else under `wall`, else under the start wall.
	public GameObject Room(string name, string wall = null, bool active = true, bool collider = true, string sprite = null)
	{
		if (wall == null) wall = name.Length >= 4 && name.StartsWith("Bg") && char.IsDigit(name[2]) && char.IsDigit(name[3]) ? name.Substring(0, 4) : StartWall;
		return Add(name, Wall(wall), active, collider, sprite);
	}

	// A close-up: a child of "Gimmic" (the same one again if it exists). It waits off screen and
	// comes to the centre when shown; a full-screen back "UpBack" stops taps reaching the room.
	public GameObject CloseUp(string name, bool back = true)
	{
		GameObject found = Gimmic.transform.Find(name)?.gameObject;
		if (found != null) return found;
		GameObject up = Make(name, Gimmic, new Vector3(20 + 10 * closeUps++, 0, -2));
		up.AddComponent<SpriteRenderer>().sprite = new Sprite(name, 640, 640);
		cells[up] = new int[1];
		if (back) Make("UpBack", up, up.transform.position + new Vector3(0, 0, 0.01f)).AddComponent<BoxCollider>().size = new Vector3(6.4f, 9.6f, 1);
		return up;
	}

	// An object in its own grid cell of the wall or close-up that `under` belongs to, in front of
	// `under`: SpriteRenderer with a blank sprite (named `sprite`, default the object's name) and,
	// if `collider`, a BoxCollider so it can be tapped.
	public GameObject Add(string name, GameObject under, bool active = true, bool collider = true, string sprite = null)
	{
		int[] next = Cells(under);
		if (next[0] >= 42) throw new InvalidOperationException("no free cell for " + name);
		int i = next[0]++;
		Vector3 origin = Area(under).transform.position;
		GameObject go = Make(name, under, Vector3.zero, active);
		go.transform.position = new Vector3(origin.x - 2.5f + i % 6, origin.y + 4 - i / 6, under.transform.position.z - 0.1f);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite ?? name);
		if (collider) go.AddComponent<BoxCollider>().size = new Vector3(0.9f, 0.9f, 1);
		return go;
	}

	// A pickup "Item<n>" showing `sprite` (its name becomes the item's name) under `under`
	// (default the start wall); the item's close-up `sprite` is made too.
	public GameObject Pickup(int n, string sprite, GameObject under = null, bool active = true)
	{
		CloseUp(sprite);
		return Add("Item" + n, under ?? Wall(StartWall), active, true, sprite);
	}

	// The stage's collectible (its name must contain "Collection_") and its close-up of the same
	// name, where the found-it line shows; becomes GameManager.Collection.
	public GameObject Collectible(string name, GameObject under = null)
	{
		CloseUp(name);
		GameObject go = Add(name, under ?? Wall(StartWall));
		Game.Collection = go;
		return go;
	}

	// Keys "Input_01".."Input_<count>" under `under`. With `faces` > 0 each key gets a
	// SpriteManager whose sprites are prefix+"0".."<faces-1>" (e.g. "tenkey_num_0" + 0..9) and
	// shows the first.
	public GameObject[] Keys(GameObject under, int count, string prefix = null, int faces = 0)
	{
		GameObject[] keys = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			keys[i] = Add("Input_" + (i + 1).ToString("00"), under, true, true, faces > 0 ? prefix + "0" : null);
			if (faces <= 0) continue;
			Sprite[] s = new Sprite[faces];
			for (int f = 0; f < faces; f++) s[f] = new Sprite(prefix + f);
			keys[i].AddComponent<SpriteManager>().sprite = s;
			keys[i].GetComponent<SpriteRenderer>().sprite = s[0];
		}
		return keys;
	}

	// A plain object (no renderer, no collider) under `parent` (null: a root) at a world position.
	public GameObject Make(string name, GameObject parent = null, Vector3 position = default, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = position;
		if (!active) go.SetActive(false);
		return go;
	}

	// A UI object under `parent` (default NGUI Root) carrying widget T.
	public T UI<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		GameObject p = parent ?? UIRoot;
		return Make(name, p, p.transform.position, active).AddComponent<T>();
	}

	// A UI button: a UISprite that calls `method` when pressed, or several methods in order, separated
	// by spaces (HostButton; "press METHOD" needs it shown).
	public UISprite Button(string name, string method, GameObject parent = null, bool active = true)
	{
		UISprite button = UI<UISprite>(name, parent, active);
		button.gameObject.AddComponent<HostButton>().methods = method.Split(' ');
		return button;
	}

	// A disabled tween on a widget W named `name` (alpha 0 at first for TweenAlpha).
	public TW Tween<TW, W>(string name, GameObject parent = null, bool active = true) where TW : UITweener where W : UIWidget
	{
		W w = UI<W>(name, parent, active);
		TW tw = w.gameObject.AddComponent<TW>();
		if (tw is TweenAlpha ta) { ta.from = 0; ta.to = 1; w.color = new Color(1, 1, 1, 0); }
		tw.enabled = false;
		return tw;
	}

	// The object of that name in the scene (active or not), the latest if several.
	public GameObject Find(string name) { return Engine.Objects.LastOrDefault(g => g.name == name); }

	// Sets a field on the controller (private, protected and inside structs too): Set("com.ec_lock"...)
	public void Set(string path, object value) { Wire.Set(Game, path, value); }
	public void Set(object target, string path, object value) { Wire.Set(target, path, value); }

	// ---- the shared part ----

	T Manager<T>(GameObject gm) where T : MonoBehaviour
	{
		T m = Make(typeof(T).Name, gm).AddComponent<T>();
		Wire.Set(m, "GM", Game);
		return m;
	}

	GameObject Area(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
			if (cells.ContainsKey(t.gameObject)) return t.gameObject;
		throw new ArgumentException(go.name + " is under no wall or close-up");
	}

	int[] Cells(GameObject under) { return cells[Area(under)]; }

	void BuildUI()
	{
		UI2DSprite fade = UI<UI2DSprite>("Fade");
		fade.gameObject.AddComponent<BoxCollider2D>().enabled = false;
		fade.enabled = false;
		fade.color = new Color(0, 0, 0, 0);
		TweenAlpha fadeAlpha = fade.gameObject.AddComponent<TweenAlpha>();
		fadeAlpha.enabled = false;
		NGUIFade nf = fade.gameObject.AddComponent<NGUIFade>();
		nf.sprt = fade;
		nf.alpha = fadeAlpha;
		Interface.fade = nf;
		Interface.tk2d_collider = Blocker;
		Wire.Set(Interface, "NGUIRoot", UIRoot);

		// Only the stages have the toolbars.
		GameObject top = Make("TopToolbar", UIRoot, UIRoot.transform.position, StageNum >= 0);
		GameObject bottom = Make("BottomToolbar", UIRoot, UIRoot.transform.position, StageNum >= 0);
		GameObject moveBase = Make("MoveBase", bottom, bottom.transform.position);
		UISprite menuBtn = Button("MenuButton", "PreMenuOpen", top);
		menuBtn.gameObject.AddComponent<BoxCollider2D>();
		// The move buttons wait hidden, as the scene leaves them, until the stage frees them.
		UISprite[] move = { Button("MoveLeft", "PreLeftMove", moveBase, false), Button("MoveRight", "PreRightMove", moveBase, false) };
		GameObject frame = UI<UISprite>("SerifuFrame", null, false).gameObject;
		UILabel label = UI<UILabel>("SerifuLabel", frame);
		InterfaceManager.Tool tool = new InterfaceManager.Tool
		{
			top = top, top_base = UI<UI2DSprite>("TopBase", top), menu = menuBtn,
			bottom = bottom, bottom_base = UI<UI2DSprite>("BottomBase", bottom),
			move_base = moveBase, move = move,
			btn_tap = Button("BtnTap", "PreTapBtn", null, false).gameObject,
			upscreen_close = Button("UpscreenClose", "PreBackBtn", null, false).gameObject,
			serifu_frame = frame, serifu_label = label,
			location = UI<UISprite>("Location", top),
			btn_in = Button("BtnIn", "PreIn", top), btn_out = Button("BtnOut", "PreOut", top)
		};
		Interface.tool = tool;
		Wire.Set(Serifu, "serifu_label", label);

		GameObject menu = Make("MenuPanel", UIRoot, UIRoot.transform.position, false);
		Set(Interface, "menu.obj", menu);
		Set(Interface, "menu.close", Button("MenuClose", "PreMenuClose", menu));
		foreach (string go in new[] { "GoRetry", "GoSelect", "GoHome" }) Button("Menu" + go, go, menu);
		Button("MenuPreHintOpen", "PreHintOpen HintWebView.Show", menu);
		Set(Interface, "menu.MenuStNum01_sprt", UI<UISprite>("MenuStNum01", menu));
		Set(Interface, "menu.MenuStNum10_sprt", UI<UISprite>("MenuStNum10", menu));
		GameObject joint = Make("Joint", UIRoot, UIRoot.transform.position, false);
		Set(Interface, "joint.obj", joint);
		foreach (string go in new[] { "GoNext", "GoRetry", "GoSelect", "GoHome" }) Button("Joint" + go, go, joint);
		Set(Interface, "joint.JointStNum01_sprt", UI<UISprite>("JointStNum01", joint));
		Set(Interface, "joint.JointStNum10_sprt", UI<UISprite>("JointStNum10", joint));
		GameObject clear = Make("ClearScreen", UIRoot, UIRoot.transform.position, false);
		GameObject clearBtn = Button("ClearButton", "GoClear", clear).gameObject;
		// The button's fade ends in ClearSub, which lets it take taps.
		TweenAlpha clearFade = clearBtn.AddComponent<TweenAlpha>();
		clearFade.enabled = false;
		EventDelegate.Add(clearFade.onFinished, Game.ClearSub);
		clearBtn.AddComponent<BoxCollider2D>().enabled = false;
		Interface.clear = new InterfaceManager.Clear { obj = clear, bg = UI<UI2DSprite>("ClearBg", clear).gameObject, btn = clearBtn };

		UISprite[] slots = new UISprite[4], focus = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			focus[i] = UI<UISprite>("UseItemBox" + (i + 1), bottom);
			focus[i].spriteName = "tool_item_off";
			slots[i] = Button("UseItem" + (i + 1), "Push" + (i + 1), focus[i].gameObject);
			slots[i].gameObject.AddComponent<BoxCollider2D>();
		}
		Wire.Set(Item, "UseItemSprite", slots);
		Wire.Set(Item, "ItemUseFocus", focus);

		GameObject chara = Make("Chara", UIRoot, UIRoot.transform.position);
		UISprite nameFrame = UI<UISprite>("NameFrame", chara, false);
		Set(Chara, "SerifuFrameObj", nameFrame.gameObject);
		Set(Chara, "chara.namelabel", UI<UILabel>("NameLabel", nameFrame.gameObject));
		foreach (string side in new[] { "left", "right" })
		{
			string Side = side == "left" ? "Left" : "Right";
			GameObject obj = Make("Chara" + Side, chara, chara.transform.position, false);
			Set(Chara, "chara." + side + "_obj", obj);
			UI2DSprite ghost = UI<UI2DSprite>("Ghost" + Side, obj);
			Set(Chara, "ghost." + side + "_body", ghost);
			Set(Chara, "ghost." + side + "_face", UI<UISprite>("GhostFace" + Side, ghost.gameObject));
			Set(Chara, "boy." + side + "_body", UI<UI2DSprite>("Boy" + Side, obj));
			Set(Chara, "girl." + side + "_body", UI<UI2DSprite>("Girl" + Side, obj));
		}
		GameObject hintFrame = Make("HintFrame", UIRoot, UIRoot.transform.position);
		Button("HintClose", "PreHintClose HintWebView.Hide", hintFrame);
		Wire.Set(Hint, "frame", hintFrame);
	}

	// The base room: racks, drawers, closet, doors, TV and the things that only talk, placed in the
	// two bottom rows of their walls (the grid above is for the stage's own objects).
	void BuildRoom()
	{
		GameObject[] bg01 = new GameObject[3];
		for (int i = 0; i < 3; i++) bg01[i] = Furniture("Bg01_Rack_0" + (i + 1), -2 + 2 * i, -3.2f, true);
		Set("com.bg01_rack", bg01);
		GameObject[] bg02 = new GameObject[6];
		float[][] drawers = { new[] { 0.5f, -3.2f }, new[] { 1.5f, -3.2f }, new[] { 2.5f, -3.2f }, new[] { 2.5f, -4.2f } };
		for (int i = 0; i < 4; i++) bg02[i] = Furniture("Bg02_Rack_01_0" + (i + 1), drawers[i][0], drawers[i][1], true);
		for (int i = 0; i < 2; i++)
		{
			string rack = i == 0 ? "Bg02_Rack_02" : "Bg02_Rack_03";
			GameObject holder = Make(rack, Wall("Bg02"), new Vector3(-2.5f, i == 0 ? -3.2f : -4.2f, -0.1f));
			GameObject slide = Make(rack + "_Slide", holder, holder.transform.position);
			slide.AddComponent<SpriteRenderer>().sprite = new Sprite(slide.name);
			slide.AddComponent<BoxCollider>().size = new Vector3(0.9f, 0.9f, 1);
			slide.AddComponent<Animation>();
			GameObject guard = Make(rack + "_Guard", slide, slide.transform.position + new Vector3(0, 0, -0.05f));
			guard.AddComponent<BoxCollider>().enabled = false;
			bg02[4 + i] = slide;
		}
		Set("com.bg02_rack", bg02);
		Set("com.bg03_closet", Furniture("Bg03_Closet", -1.5f, -3.2f, true));
		Furniture("Bg03_TV", 1.5f, -3.2f, false);
		GameObject tv = CloseUp("Bg03_TV");
		Add("Up_TV", tv);
		GameObject screen = Add("Up_TV_Screen", tv, false, false);
		screen.AddComponent<Animation>();
		Set("com.bg03_screen", screen);
		Set("com.bg04_door", Door("Bg04_Door"));
		Set("com.bg05_door", Door("Bg05_Door"));
		Set("com.bg06_door", Furniture("Bg06_Door", 0, -3.2f, true));
		Set("com.bg06_rack", Furniture("Bg06_Rack", 2, -3.2f, true));
		Set("com.bg07_door", Furniture("Bg07_Door", 0, -3.2f, true));
		foreach (string talk in new[] { "Bg04_Futon_Under", "Bg05_Mirror", "Bg08_Plant" })
		{
			Furniture(talk, talk == "Bg08_Plant" ? 0 : 2, -3.2f, false);
			CloseUp(talk);
		}
	}

	// A tappable piece of furniture at (x, y) on the wall its name says; with `open`, also its
	// open state "<name>_Open" (inactive, no collider), which is returned.
	GameObject Furniture(string name, float x, float y, bool open)
	{
		GameObject wall = Wall(name.Substring(0, 4));
		GameObject go = Make(name, wall, new Vector3(x, y, -0.1f));
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		go.AddComponent<BoxCollider>().size = new Vector3(0.9f, 0.9f, 1);
		if (!open) return go;
		GameObject state = Make(name + "_Open", wall, new Vector3(x, y, -0.1f), false);
		state.AddComponent<SpriteRenderer>().sprite = new Sprite(state.name);
		return state;
	}

	GameObject[] Door(string name)
	{
		GameObject open = Furniture(name, 0, -3.2f, true);
		GameObject shut = Make(name + "_Close", open.transform.parent.gameObject, open.transform.position);
		shut.AddComponent<SpriteRenderer>().sprite = new Sprite(shut.name);
		return new[] { shut, open };
	}
}

public class StageKit<T> : StageKit where T : GameManager
{
	public StageKit(bool room = true) : base(typeof(T), room) { }

	// The scene's controller.
	public T GM { get { return (T)Game; } }
}
