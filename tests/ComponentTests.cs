using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Components placed in scenes of their own; each test builds the objects the script finds.
public class ComponentTests
{
	/// <summary>
	/// Resets the engine and drops any SceneBuilder left by an earlier test, then hooks Engine.Log
	/// to a fresh list before the optional LoadScene, so messages written while that scene loads
	/// are captured too.
	/// </summary>
	static List<string> Begin(string scene = null)
	{
		Engine.Reset();
		Engine.SceneBuilder = null;
		List<string> log = new List<string>();
		Engine.Log = log.Add;
		if (scene != null) Engine.LoadScene(scene);
		return log;
	}

	/// <summary>
	/// The parent is set before the position, so the given coordinates are world ones: under a
	/// parent at (1,0,0), x 3 stores a local x of 2.
	/// </summary>
	static GameObject Go(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component { return Go(name, x, y, z).AddComponent<T>(); }

	/// <summary>
	/// Tagged MainCamera so Camera.main finds it; at z -10 its rays start in front of objects at z
	/// 0, and the screen centre (320,480) maps to the camera's own x and y.
	/// </summary>
	static void Cam(float x = 0, float y = 0) { Add<Camera>("Main Camera", x, y, -10).tag = "MainCamera"; }

	/// <summary>
	/// A 640 by 100 pixel sprite is 6.4 by 1 world units, so the banner's bounds reach half a unit
	/// above and below its y: a banner at y -4.3 has its top at -3.8.
	/// </summary>
	static GameObject Banner(string name, float y)
	{
		GameObject go = Go(name, 0, y);
		go.AddComponent<tk2dSprite>();
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name, 640, 100);
		return go;
	}

	/// <summary>
	/// Each call is one frame with exactly one touch at that screen point and phase; earlier
	/// touches are cleared first.
	/// </summary>
	static void Touch(float x, float y, TouchPhase phase)
	{
		Engine.Touches.Clear();
		Engine.Touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
		Engine.Frame();
	}

	/// <summary>
	/// Fills the clip and volume of a sound entry through Wire, naming the members by string.
	/// </summary>
	static T Sound<T>(string name, float volume) where T : new()
	{
		T s = new T();
		Wire.Set(s, "clip", new AudioClip(name));
		Wire.Set(s, "volume", volume);
		return s;
	}

	/// <summary>
	/// Two BGM and three SE entries with distinct volumes; the third SE is the clip the door test
	/// expects to hear.
	/// </summary>
	static SoundManager MakeSoundManager()
	{
		SoundManager sm = Add<SoundManager>("SoundManager");
		Wire.Set(sm, "bgm_list", new[] { Sound<BGM>("bgm1", 0.5f), Sound<BGM>("bgm2", 1f) });
		Wire.Set(sm, "se_list", new[] { Sound<SE>("se1", 0.3f), Sound<SE>("se2", 1f), Sound<SE>("ドアが開く音", 1f) });
		return sm;
	}

	[Fact]
	public void SoundManagerPlaysByNameAndSurvivesLoads()
	{
		List<string> log = Begin();
		SoundManager dup = null;
		// Every scene load builds a fresh SoundManager through SceneBuilder, so loading B makes a
		// second one while the first is still the Instance.
		Engine.SceneBuilder = n => dup = MakeSoundManager();
		Engine.LoadScene("A");
		SoundManager sm = SoundManager.Instance;
		Engine.LoadScene("B");
		Engine.Frame();
		// Object's bool conversion is false for a destroyed object, so this asserts the duplicate
		// was destroyed after the frame, not that it is null.
		Assert.False(dup);
		Assert.Same(sm, SoundManager.Instance);

		AudioSource bgm = (AudioSource)Wire.Get(sm, "bgm_source");
		AudioSource[] se = (AudioSource[])Wire.Get(sm, "se_source");
		sm.PlayBGM("bgm1");
		sm.PlayBGM("bgm1", false);
		// After the repeat call with false, the source must still loop bgm1 and be playing.
		Assert.True(bgm.loop && bgm.isPlaying && bgm.clip.name == "bgm1");
		sm.PlaySE("se1");
		sm.PlaySE("se2");
		sm.PlaySE("se1");
		sm.PlaySE("nothing");
		// Playing se1 a second time takes no new slot, so the third source has no clip; the
		// unknown name leaves the sources as they were and logs the warning checked next.
		Assert.Equal(new[] { "se1", "se2", null }, new[] { se[0].clip?.name, se[1].clip?.name, se[2].clip?.name });
		Assert.Contains("Warning: SEName \"nothing\" Not Found", log);
		Engine.Frame();
		// After a frame each source's volume matches its entry: 0.5 for bgm1, 0.3 for se1, 1 for
		// se2.
		Assert.Equal(new[] { 0.5f, 0.3f, 1f }, new[] { bgm.volume, se[0].volume, se[1].volume });
		sm.StopSE("se1");
		Assert.False(sm.IsPlaySE("se1"));
		Assert.True(sm.IsPlaySE("se2"));
		sm.StopAllSE();
		sm.PauseBGM();
		Assert.False(sm.IsPlaySE("se2") || bgm.isPlaying);
		sm.bgm_mute = sm.se_mute = true;
		Engine.Frame();
		// With both mutes on, one frame later every checked volume is zero; indexing se[4] also
		// requires at least five SE sources.
		Assert.Equal(0f, bgm.volume + se[0].volume + se[4].volume);
	}

	[Fact]
	public void ReviewOpensStoreMailAndOtherPage()
	{
		List<string> log = Begin();
		// IsExclusion is static and may be left set by another test, so it is cleared before
		// checking that the review flow sets it.
		AdManager.IsExclusion = false;
		PlayerPrefs.SetString("reviewurl", "http://store.example/other");
		Review r = Add<Review>("Review");
		Engine.Frame();
		r.PreReview();
		r.PreReport();
		r.PreAsobi();
		Assert.True(AdManager.IsExclusion);
		Assert.Equal(1, PlayerPrefs.GetInt("ReviewFin"));
		// The stub's OpenURL only logs "OpenURL " plus the address, so the opened addresses are
		// read back from the log in call order.
		List<string> urls = log.FindAll(s => s.StartsWith("OpenURL "));
		Assert.Equal("OpenURL http://store.example/other", urls[0]);
		Assert.Equal("OpenURL mailto:support@mail.example?subject=" + WWW.EscapeURL("ねないこ：不具合報告") + "ver104", urls[1]);
		Assert.Equal("OpenURL http://apps.example/asobi", urls[2]);
	}

	[Fact]
	public void TwitterBtnTweetsTheServersReply()
	{
		List<string> log = Begin();
		PlayerPrefs.SetInt("MyScore", 7);
		Add<TwitterBtn>("TwitterBtn").SendMessage("SendTwitterBtn");
		// A tenth of a second gives any WWW started by the press the frame it needs to count as
		// done; the expected text carries the 7 saved as MyScore.
		Engine.Run(0.1f);
		Assert.Contains("OpenURL https://twitter.com/intent/tweet?&text=" + WWW.EscapeURL("ステージ7まで脱出しました！ #脱出ゲーム"), log);
	}

	[Fact]
	public void LanguageSelectionSetsTheLanguage()
	{
		Begin();
		Localization.language = "Japanese";
		GameObject go = Go("Lang");
		UIPopupList list = go.AddComponent<UIPopupList>();
		go.AddComponent<LanguageSelection>();
		Engine.Frame();
		// After one frame the popup list holds every known language.
		Assert.Equal(Localization.knownLanguages, list.items);
		list.value = "English";
		Assert.Equal("English", Localization.language);
		// Localization.language is static, so Japanese is restored for the tests that follow.
		Localization.language = "Japanese";
	}

	[Fact]
	public void ParticleManagerSpawnsTouchEffects()
	{
		Begin();
		Cam();
		Go("ParticleCamera");
		GameObject fx = Go("TouchEffect");
		fx.AddComponent<SpriteRenderer>();
		fx.AddComponent<ParticleSystem>().startLifetime = 2;
		// Registered under the name TouchEffect, so Resources.Load("TouchEffect") returns this
		// prefab.
		Engine.Assets["TouchEffect"] = Engine.MakeAsset(fx);
		Add<ParticleManager>("ParticleManager");
		Engine.Frame();
		Touch(420, 380, TouchPhase.Began);
		GameObject first = GameObject.Find("TouchEffect1");
		// Screen (420,380) with the camera at the origin is world (1,-1) at 100 pixels per unit,
		// and the effect is placed at z -50.
		Assert.Equal(new Vector3(1, -1, -50), first.transform.position);
		Assert.True(first.GetComponent<ParticleSystem>().isPlaying);
		Touch(420, 380, TouchPhase.Moved);
		Touch(420, 380, TouchPhase.Moved);
		// The two Moved frames after Began spawn nothing; the third Moved frame spawns the second
		// effect.
		Assert.Null(GameObject.Find("TouchEffect2"));
		Touch(420, 380, TouchPhase.Moved);
		Assert.NotNull(GameObject.Find("TouchEffect2"));
		Touch(420, 380, TouchPhase.Ended);
		Engine.Touches.Clear();
		// Two seconds, the startLifetime set on the prefab, is enough for both effects to be gone.
		Engine.Run(2f);
		Assert.Null(GameObject.Find("TouchEffect1"));
		Assert.Null(GameObject.Find("TouchEffect2"));
		// A long drag spawns an eleventh effect while the first, of the same name, still lives: both go.
		Touch(420, 380, TouchPhase.Began);
		for (int i = 0; i < 31; i++) Touch(420, 380, TouchPhase.Moved);
		Touch(420, 380, TouchPhase.Ended);
		Engine.Touches.Clear();
		Engine.Run(2.1f);
		// g && skips destroyed objects, and the prefab keeps the bare name TouchEffect, so only a
		// numbered effect still alive fails this.
		Assert.DoesNotContain(Engine.Objects, g => g && g.name.StartsWith("TouchEffect") && g.name != "TouchEffect");
	}

	[Fact]
	public void SwipeLogsTheFlick()
	{
		List<string> log = Begin();
		Cam();
		// A 4 by 4 collider at the origin covers screen points within 200 pixels of the centre, so
		// every touch below lands on it.
		Add<BoxCollider>("Pad").size = new Vector3(4, 4, 1);
		GameObject.Find("Pad").tag = "Touch";
		Add<Swipe>("Swipe");
		// First stroke: 80 pixels down on screen, logged as Down; second: 100 right and 10 down,
		// logged as Right.
		Touch(320, 480, TouchPhase.Began);
		Touch(330, 400, TouchPhase.Moved);
		Touch(330, 400, TouchPhase.Ended);
		Touch(300, 480, TouchPhase.Began);
		Touch(400, 470, TouchPhase.Moved);
		Touch(400, 470, TouchPhase.Ended);
		Touch(300, 480, TouchPhase.Began);   // a plain tap after a stroke: no flick
		Touch(300, 480, TouchPhase.Ended);
		Assert.Equal(new[] { "Flick : Down", "Flick : Right" }, log.FindAll(s => s.StartsWith("Flick")));
	}

	[Fact]
	public void DrugMovesInsideTheBoxAndTweensBack()
	{
		Begin();
		// With the camera at (6.4,9.6), screen point (320,480) is world (6.4,9.6), which the Drug
		// object's 30 by 30 collider at the origin still covers.
		Cam(6.4f, 9.6f);
		TweenPosition[] tw = { Add<TweenPosition>("Test_01"), Add<TweenPosition>("Test_02") };
		// The tweens start disabled, so the final asserts show the script turning them on at
		// release.
		foreach (TweenPosition t in tw) t.enabled = false;
		Drug d = Add<Drug>("Drug");
		d.gameObject.AddComponent<BoxCollider>().size = new Vector3(30, 30, 1);
		d.Test_01 = tw[0].gameObject;
		d.Test_02 = tw[1].gameObject;
		Engine.MousePosition = new Vector3(320, 480, 0);
		Engine.MouseHeld = true;
		Engine.Frame();
		Engine.MousePosition = new Vector3(340, 470, 0);
		Engine.Frame();
		// A move of 20 pixels right and 10 down ends with Test_02 at local (2,-1,0).
		Assert.Equal(new Vector3(2, -1, 0), tw[1].transform.localPosition);
		Engine.MousePosition = new Vector3(900, 470, 0);
		Engine.Frame();
		Assert.Equal(new Vector3(2, -1, 0), tw[0].transform.localPosition);
		Engine.MousePosition = new Vector3(330, 490, 0);
		Engine.Frame();
		Engine.MouseHeld = false;
		Engine.Frame();
		Assert.Equal(new Vector3(1, 1, 0), tw[0].from);
		Assert.True(tw[0].enabled && tw[1].enabled);
		Engine.Run(1.1f);
		// 1.1 seconds after release the tween has brought Test_01 back to the origin.
		Assert.Equal(Vector3.zero, tw[0].transform.localPosition);
	}

	[Fact]
	public void DoorOpensWithTheClearFlagElseChangesTheFace()
	{
		List<string> log = Begin();
		Door door = null;
		// Builds, on each load, the objects the door looks up by name or path, including TenkeySS
		// under Stage/Bg2/Bg2_Wall, which must be gone once the door opens.
		Engine.SceneBuilder = n =>
		{
			MakeSoundManager();
			Go("Manager");
			Go("BtnManager");
			Add<BoxCollider>("ClearObj").enabled = false;
			CharacterManager cm = Add<CharacterManager>("CharacterManager");
			Wire.Set(cm, "chara.namelabel", Add<UILabel>("Name"));
			Go("TenkeySS", 0, 0, 0, Go("Bg2_Wall", 0, 0, 0, Go("Bg2", 0, 0, 0, Go("Stage").transform).transform).transform);
			door = Add<Door>("Door");
			door.gameObject.AddComponent<tk2dSprite>();
			door.gameObject.AddComponent<BoxCollider>();
		};
		Engine.LoadScene("st05");
		Engine.Frame();
		// With the flag set the door plays its SE, shows the open sprite and drops its collider;
		// ClearObj's collider turns on between 0.4 and 0.5 seconds later.
		door.Flg(true);
		door.SendMessage("DoorMove");
		Assert.True(SoundManager.Instance.IsPlaySE("ドアが開く音"));
		Assert.Equal("2_door_open", door.DoorSprite.spriteName);
		Assert.False(door.GetComponent<Collider>().enabled);
		Assert.Null(GameObject.Find("Stage/Bg2/Bg2_Wall/TenkeySS"));
		Collider clear = GameObject.Find("ClearObj").GetComponent<Collider>();
		Engine.Run(0.4f);
		Assert.False(clear.enabled);
		Engine.Run(0.1f);
		Assert.True(clear.enabled);

		GameObject.Find("Name").GetComponent<UILabel>().text = "おばけ";
		// Without the flag the door clears the name label the test filled in.
		door.Flg(false);
		door.SendMessage("DoorMove");
		Assert.Equal("", GameObject.Find("Name").GetComponent<UILabel>().text);
		Assert.Contains("Error: SendMessage UpScreen has no receiver! (BtnManager)", log); // no script answers "UpScreen"
	}

	/// <summary>
	/// The bar and the top and bottom views share the z given, which the placement asserts expect
	/// kept; the icon view stays at z 0.
	/// </summary>
	static BarManager MakeBar(float z = 3)
	{
		BarManager bar = Add<BarManager>("BarManager");
		bar.BottomBar = Go("BottomBar", 0, 0, z);
		bar.AdViewTop = Add<AdView>("AdViewTop", 0, 0, z).gameObject;
		bar.AdViewBottom = Add<AdView>("AdViewBottom", 0, 0, z).gameObject;
		bar.AdWebViewIcon = Add<AdView>("AdWebViewIcon").gameObject;
		bar.Toolarea = Go("Toolarea");
		return bar;
	}

	/// <summary>
	/// Visibility in a fixed order: top, bottom, icon.
	/// </summary>
	static bool[] Shown(BarManager b)
	{
		return System.Array.ConvertAll(new[] { b.AdViewTop, b.AdViewBottom, b.AdWebViewIcon }, g => g.GetComponent<AdView>().Visible);
	}

	[Fact]
	public void BarManagerPlacesTheBarAndViews()
	{
		List<string> log = Begin("st02");
		Cam();
		PlayerPrefs.SetInt("adEnable", 3);
		PlayerPrefs.SetFloat("toolPos", 0.5f);
		Banner("NendAdBanner", -4.3f);
		BarManager bar = MakeBar();
		Engine.Frame();
		// The banner at y -4.3, one unit tall, has its top edge at -3.8; the bar must sit half a
		// unit above that, at -3.3.
		Assert.Equal(new Vector3(0, -3.8f + 0.5f, 3), bar.BottomBar.transform.position);   // on the banner's top edge
		// The screen's top and bottom edges are 480 pixels, 4.8 units, from the camera at y 0.
		Assert.Equal(new Vector3(0, 4.8f, 3), bar.AdViewTop.transform.position);
		Assert.Equal(new Vector3(0, -4.8f, 3), bar.AdViewBottom.transform.position);
		Assert.True(bar.AdWebViewIcon.GetComponent<AdView>().Started && bar.AdViewTop.GetComponent<AdView>().Started);
		Assert.Contains("Error: SendMessage AdAreaGet has no receiver! (Toolarea)", log); // nothing answers "AdAreaGet"

		bar.SendMessage("AdOff");
		Assert.Equal(new[] { false, false, true }, Shown(bar));
		bar.SendMessage("AdDisplayOff");
		bar.SendMessage("AdOn");
		Assert.Equal(new[] { true, true, true }, Shown(bar));
		bar.SendMessage("AdDisplayOff");
		bar.SendMessage("AdViewBottomOn");
		Assert.Equal(new[] { false, true, false }, Shown(bar));
	}

	[Fact]
	public void MenuBarManagerTogglesTheMenuAfter13Seconds()
	{
		Begin();
		Cam();
		PlayerPrefs.SetInt("adEnable", 2);
		BarManager bar = MakeBar();
		bar.enabled = false;
		MenuBarManager menu = Add<MenuBarManager>("Menubar");
		menu.gameObject.AddComponent<BoxCollider>().enabled = false;
		menu.MenubarBtnSprite = Add<tk2dSprite>("MenubarBtn", 5);
		menu.MenubarBtnSprite.gameObject.AddComponent<BoxCollider>();
		menu.MenuBg = Go("MenuBg");
		menu.MenuBg.SetActive(false);
		menu.BarManager = bar.gameObject;
		bar.SendMessage("AdDisplayOn");
		// A tap in the first 13 seconds leaves the menu shut; after Run(13) the same tap opens it
		// and hides the bottom and icon views.
		Play.Tap(320, 480);
		Assert.False(menu.MenuBg.activeSelf);
		Engine.Run(13f);
		Play.Tap(320, 480);
		Assert.True(menu.MenuBg.activeSelf);
		Assert.Equal(new[] { true, false, false }, Shown(bar));
		Assert.Equal(1f, menu.MenubarBtnSprite.color.a);
		Play.Tap(320, 480);
		Assert.False(menu.MenuBg.activeSelf);
		Assert.Equal(new[] { true, true, true }, Shown(bar));
		// Closing the menu shows all three views again and fades the button to alpha 0.265.
		Assert.Equal(0.265f, menu.MenubarBtnSprite.color.a);
		Assert.True(menu.MenubarBtnSprite.GetComponent<Collider>().enabled);   // usable again once closed
	}

	[Fact]
	public void ToolBarsSitAtTheScreenEdges()
	{
		Begin();
		PlayerPrefs.SetInt("toolpos", 10);
		PlayerPrefs.SetInt("cursorpos", 4);
		Engine.SceneBuilder = n =>
		{
			// The camera at (1,2) puts the screen's top edge at y 6.8 and its bottom edge at -2.8,
			// 4.8 units either way.
			Cam(1, 2);
			Banner("FooterBannerBase", 0).transform.position = new Vector3(0, 0, 7);
			Go("HeaderBannerBase");
			Go("BottomToolbar");
			Go("BottomCursorbar");
			Go("TopToolbar", 0, 0, 5);
			Add<UIAnchor>("BottomToolbarAnchor");
			Add<UIAnchor>("BottomCursorbarAnchor");
			Go("ToolBarManager").AddComponent<ToolBarManager>();
			Go("UiToolBarManager").AddComponent<UiToolBarManager>();
		};
		Engine.LoadScene("st01");
		// Each bar takes the camera's x and the screen edge's y but keeps the z it was built with.
		Assert.Equal(new Vector3(1, -2.8f, 7), GameObject.Find("FooterBannerBase").transform.position);
		Assert.Equal(new Vector3(1, 6.8f, 0), GameObject.Find("HeaderBannerBase").transform.position);
		Assert.Equal(new Vector3(1, 6.8f, 5), GameObject.Find("TopToolbar").transform.position);
		// The anchors' pixel offsets come out one above the saved toolpos 10 and cursorpos 4.
		Assert.Equal(11f, GameObject.Find("BottomToolbarAnchor").GetComponent<UIAnchor>().pixelOffset.y, 4);
		Assert.Equal(5f, GameObject.Find("BottomCursorbarAnchor").GetComponent<UIAnchor>().pixelOffset.y, 4);
	}

	[Fact]
	public void MenuBtnLeavesForTitleOrStageSelect()
	{
		List<string> log = Begin();
		Engine.SceneBuilder = n =>
		{
			Go("Master");
			Add<AdView>("AdWebViewIcon");
			Add<MenuBtn>("MenuBtn");
		};
		Engine.LoadScene("st03");
		GameObject.Find("MenuBtn").SendMessage("SelectBtnGo");
		// The move to StageSelect must happen between 0.9 and 1 second after the press.
		Engine.Run(0.9f);
		Assert.Equal("st03", Engine.SceneName);
		Engine.Run(0.1f);
		Assert.Equal("StageSelect", Engine.SceneName);
		Assert.Contains("[ad] AdWebViewIcon removed", log);
		GameObject.Find("MenuBtn").SendMessage("HomeBtnGo");
		Engine.Run(1f);
		Assert.Equal("Title", Engine.SceneName);
		Engine.LoadScene("Collection");
		// A leading slash makes Find match only a root object named Master.
		GameObject master = GameObject.Find("/Master");
		GameObject.Find("MenuBtn").SendMessage("SelectBtnGo");
		Engine.Run(1f);
		Assert.Equal("Title", Engine.SceneName);
		// The bool conversion is false once destroyed, so Master was destroyed on the way to
		// Title.
		Assert.False(master);
	}

	[Fact]
	public void StageManagerSavesAndMovesScenes()
	{
		Begin();
		Engine.SceneBuilder = n => Add<StageManager>("StageManager");
		Engine.LoadScene("st09");
		// Cleared after the first load so the scenes loaded below gain no second StageManager.
		Engine.SceneBuilder = null;
		StageManager sm = GameObject.Find("StageManager").GetComponent<StageManager>();
		Assert.Equal(9, sm.StageNo);
		PlayerPrefs.SetInt("MyScore", 12);
		sm.SendMessage("StageSave");
		Assert.Equal(new[] { 9, 9, 12 }, new[] { PlayerPrefs.GetInt("StageNo"), PlayerPrefs.GetInt("StageNo9"), PlayerPrefs.GetInt("MyScore") });
		Assert.Equal("Clear", PlayerPrefs.GetString("ClearStage9"));
		// Each tuple is the SceneMove argument, the StageNo set before it and the scene expected
		// after one frame: 2 from stage 9 goes to st10, 1 reloads st09, 2 from 25 goes to
		// HappyEnd.
		foreach (var (n, no, scene) in new[] { (2, 9, "st10"), (1, 9, "st09"), (2, 3, "st04"), (2, 25, "HappyEnd"), (3, 1, "StageSelect"), (4, 1, "Result"), (5, 1, "Title") })
		{
			sm.StageNo = no;
			sm.SendMessage("SceneMove", n);
			Engine.Frame();
			Assert.Equal(scene, Engine.SceneName);
		}
		// sm still converts to true, so none of those loads destroyed it.
		Assert.True(sm);
	}

	[Fact]
	public void ClearObjHidesBannersAndShowsJoint()
	{
		List<string> log = Begin("st12");
		Cam();
		// Joint sits under NGUI Root and starts inactive; the tap at the screen centre lands on
		// ClearObj's unit collider at the origin.
		GameObject joint = Go("Joint", 0, 0, 0, Go("NGUI Root").transform);
		joint.SetActive(false);
		GameObject clear = Go("ClearObj");
		clear.AddComponent<BoxCollider>();
		clear.AddComponent<ClearObj>();
		AdManager.Instance.BannerShow("上段バナー");
		AdManager.Instance.BannerShow("下段バナー");
		Play.Tap(320, 480);
		Assert.True(joint.activeSelf);
		Assert.Empty(AdManager.Instance.ShownBanners);
		Assert.True(AdManager.Instance.RectangleShown);
		Assert.Contains("[ad] nend banner hide", log);
	}

	[Fact]
	public void CapTestWritesAScreenshot()
	{
		Begin();
		// DataPath points at a fresh temp folder, which Application.dataPath creates on use, and
		// is restored before the asserts so a failing assert cannot leave it changed.
		string keep = Engine.DataPath, dir = Engine.DataPath = Path.Combine(Path.GetTempPath(), "captest-" + System.Guid.NewGuid());
		Add<CapTest>("CapTest").SendMessage("ScreenShot");
		Engine.DataPath = keep;
		Assert.True(File.Exists(Path.Combine(dir, "screenshotz.png")));
		// The folder is deleted only when the file check passes.
		Directory.Delete(dir, true);
	}

	[Fact]
	public void Tk2dAnimationHelperPushesScaleAndColor()
	{
		Begin();
		tk2dSprite sprite = Add<tk2dSprite>("Sprite");
		sprite.scale = new Vector3(3, 3, 1);
		Tk2dAnimationHelper h = sprite.gameObject.AddComponent<Tk2dAnimationHelper>();
		Wire.Set(h, "sprite", sprite);
		// The first frame copies the sprite's scale into the helper.
		Engine.Frame();
		Assert.Equal(new Vector3(3, 3, 1), h.scale);
		h.scale = new Vector3(2, 2, 1);
		h.color = new Color(1, 0, 0, 0.5f);
		// The next frame pushes the helper's scale and colour to the sprite; the stub's Color
		// compares exactly, so the 0.5 alpha must arrive unchanged.
		Engine.Frame();
		Assert.Equal(new Vector3(2, 2, 1), sprite.scale);
		Assert.Equal(new Color(1, 0, 0, 0.5f), sprite.color);
	}
}
