// What every stage shares, played through the host.
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Checks what every stage shares, mostly on st21 started through Play.Stage, with each command
/// sent through Play.Run so a refused or throwing line fails the test. Most checks read the status
/// line that ends each output, where the host reports the current wall, close-up, item slots and
/// flags. Lasting effects are checked in PlayerPrefs and GameServer.PostedLogs, and scene parts are
/// found by name with Obj and Part.
/// </summary>
public class SharedStageTests
{
	/// <summary>
	/// Obj returns null for a missing name, so a wrong name makes this throw instead of failing an
	/// assert.
	/// </summary>
	static T Part<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }

	[Fact]
	public void Walking()
	{
		Host h = Stage("st21");
		// From Bg01 a left move lands on Bg07 and a right move returns to Bg01; PreOut goes to
		// Bg08, starts the bgs music, enables the in button and switches the location sprite, and
		// PreIn comes back to Bg01.
		Assert.Contains("| wall Bg07", Status(Run(h, "press PreLeftMove")));
		Assert.Contains("| wall Bg01", Status(Run(h, "press PreRightMove")));
		List<string> output = Run(h, "press PreOut");
		Assert.Contains("[music] bgs", output);
		Assert.Contains("| wall Bg08", Status(output));
		Assert.True(Part<UISprite>("BtnIn").enabled);
		Assert.Equal("tool_location_08", Part<UISprite>("Location").spriteName);
		Assert.Contains("| wall Bg01", Status(Run(h, "press PreIn")));
		Assert.Equal("tool_location_01", Part<UISprite>("Location").spriteName);
	}

	[Fact]
	public void CloseUps()
	{
		Host h = Stage("st21");
		List<string> output = Run(h, "tap St21_ManHole");
		// A close-up swaps the bottom banner for its UP variant and hides the move buttons;
		// reading and closing its text restores the banner, both move buttons and a status without
		// "| up".
		Assert.Contains("[ad] banner show 下段バナーUP", output);
		Assert.Contains("| up St21_ManHole", Status(output));
		Assert.False(Obj("MoveLeft").activeSelf);
		output = Read(h);
		Assert.Contains("[ad] banner show 下段バナー", output);
		Assert.DoesNotContain("| up", Status(output));
		Assert.True(Obj("MoveLeft").activeSelf && Obj("MoveRight").activeSelf);
	}

	[Fact]
	public void Items()
	{
		Host h = Stage("st21");
		Run(h, "tap Item1");
		// The pin lands in slot 1 once its text is read; the first Push1 selects it (Item1_use),
		// the second opens its close-up (Item1_up), and the third clears both marks.
		Assert.Contains("items 1:st21_item_pin", Status(Read(h)));
		Assert.Contains("(Item1_use)", Status(Run(h, "press Push1")));
		List<string> output = Run(h, "press Push1");
		Assert.Contains("| up st21_item_pin", Status(output));
		Assert.Contains("(Item1_up)", Status(output));
		Assert.DoesNotContain("(Item1", Status(Run(h, "press Push1")));
		Read(h);
		// Using the selected pin on the balloon close-up puts the seat in slot 1, and the pin is
		// gone from the list.
		Run(h, "tap St21_Balloon", "press Push1", "tap Up_Balloon");
		Assert.Contains("items 1:st21_item_seat", Status(Read(h)));
		Assert.DoesNotContain("st21_item_pin", Status(Run(h, "wait 0.1")));
	}

	[Fact]
	public void Dialogue()
	{
		Host h = new Host();
		h.Start("st01");
		string status = Status(Run(h, "wait 3.5"));
		// The speaker line ends in [tap] while more text follows and [close] on the last line, and
		// the portrait side follows the speaker.
		Assert.Contains("| おばけ「ここは どこ？」 [tap]", status);
		Assert.True(Obj("CharaLeft").activeSelf && !Obj("CharaRight").activeSelf);
		status = Status(Run(h, "press PreTapBtn"));
		Assert.Contains("| 男の子「へやから でる ほうほうを さがそう。」 [close]", status);
		Assert.True(Obj("CharaRight").activeSelf && !Obj("CharaLeft").activeSelf);
	}

	[Fact]
	public void Furniture()
	{
		Host h = Stage("st21");
		// Each tap on the rack toggles its open object.
		Run(h, "tap Bg01_Rack_01");
		Assert.True(Obj("Bg01_Rack_01_Open").activeSelf);
		Run(h, "tap Bg01_Rack_01");
		Assert.False(Obj("Bg01_Rack_01_Open").activeSelf);
		Run(h, "press PreRightMove", "tap Bg02_Rack_02_Slide");
		Assert.Equal("bg02_rack_01", Part<Animation>("Bg02_Rack_02_Slide").playing);
		Run(h, "press PreRightMove", "press PreRightMove", "tap Bg04_Door");
		Assert.True(Obj("Bg04_Door_Open").activeSelf && !Obj("Bg04_Door_Close").activeSelf);
	}

	[Fact]
	public void Menu()
	{
		Host h = Stage("st21");
		List<string> output = Run(h, "press PreMenuOpen");
		// The menu hides the top banner, shows the rectangle ad, hides both toolbars and reports
		// the stage number and blocked input; closing it restores the toolbars.
		Assert.Contains("[ad] banner hide 上段バナー", output);
		Assert.Contains("[ad] rectangle show", output);
		Assert.Contains("| menu 21 | blocked", Status(output));
		Assert.False(Obj("TopToolbar").activeSelf || Obj("BottomToolbar").activeSelf);
		output = Run(h, "press PreMenuClose");
		Assert.Contains("[ad] rectangle hide", output);
		Assert.True(Obj("TopToolbar").activeSelf && Obj("BottomToolbar").activeSelf);
		Assert.StartsWith("= st21 | wall Bg01 | blocked", Status(Run(h, "press PreMenuOpen", "press GoRetry", "wait 2.5")));
		// After the retry the stage's intro is waited out again before the menu is opened, and
		// Home is checked on a fresh stage.
		Assert.StartsWith("= StageSelect", Status(Run(h, "wait 3.5", "press PreMenuOpen", "press GoSelect", "wait 2.5")));
		h = Stage("st21");
		Assert.StartsWith("= Title", Status(Run(h, "press PreMenuOpen", "press GoHome", "wait 2.5")));
	}

	[Fact]
	public void Hint()
	{
		Host h = new Host();
		// Start's own output must already hold the hint page load for stage 21 with its settings,
		// before the hint is ever opened.
		Assert.Contains("[webview] load http://127.0.0.1:8080/hint.php?os=android&stage=21&adenable=adon&answer=on", h.Start("st21"));
		WebViewObject view = Object.FindObjectOfType<WebViewObject>();
		Assert.Contains("[ad] rectangle hide", Run(h, "press PreMenuOpen", "press PreHintOpen"));
		Assert.True(view.Visible && Obj("HintFrame").activeSelf);
		Assert.Contains("[ad] rectangle show", Run(h, "press PreHintClose"));
		Assert.False(view.Visible || Obj("HintFrame").activeSelf);
	}

	[Fact]
	public void Collectible()
	{
		Host h = Stage("st21");
		// Finding the collectible plays a sound, shows the message, saves "get" and hides it, and
		// it stays hidden after a retry reloads the stage.
		List<string> output = Run(h, "tap Collection_21");
		Assert.Contains("[sound] item_get", output);
		Assert.Contains("「コレクションを みつけた！」", Status(output));
		Assert.Equal("get", PlayerPrefs.GetString("Collection_21"));
		Assert.False(Obj("Collection_21").activeSelf);
		Run(h, "press PreMenuOpen", "press GoRetry", "wait 2.5");
		Assert.False(Obj("Collection_21").activeSelf);
	}

	[Fact]
	public void Clear()
	{
		Host h = Stage("st21");
		// MyScore is seeded at 24 and must still be 24 after the clear.
		PlayerPrefs.SetInt("MyScore", 24);
		Run(h, "press StageClear", "wait 1");
		Assert.Contains("clearstage=21", GameServer.PostedLogs);
		Assert.Contains("| clear | joint 21", Status(Run(h, "press GoClear")));
		Assert.Equal(21, PlayerPrefs.GetInt("StageNo"));
		Assert.Equal(21, PlayerPrefs.GetInt("StageNo21"));
		Assert.Equal(24, PlayerPrefs.GetInt("MyScore"));
		Assert.Equal("Clear", PlayerPrefs.GetString("ClearStage21"));
		Assert.StartsWith("= st22", Status(Run(h, "press GoNext", "wait 2.5")));
	}

	[Fact]
	public void InterstitialOnResume()
	{
		Host h = Stage("st21");
		// interstitialmode picks which ad a pause and resume shows; a value matching neither mode
		// shows none.
		PlayerPrefs.SetString("interstitialmode", "nend");
		Assert.Contains("[ad] nend interstitial show", Run(h, "pause", "resume"));
		PlayerPrefs.SetString("interstitialmode", "goodad");
		Assert.Contains("[ad] goodad show", Run(h, "pause", "resume"));
		PlayerPrefs.SetString("interstitialmode", "other");
		Assert.DoesNotContain(Run(h, "pause", "resume"), l => l.StartsWith("[ad]"));
	}

	[Fact]
	public void ToolbarOffsetsAndStageNumbers()
	{
		Host h = new Host();
		// Both offsets are set before Start, so the stage loads with them: tool_top -20 gives top
		// anchors of -120 and -230, and tool_bottom 30 gives bottom anchors of 414 and 130.
		PlayerPrefs.SetInt("tool_top", -20);
		PlayerPrefs.SetInt("tool_bottom", 30);
		h.Start("st21");
		Assert.Equal(-120, Part<UI2DSprite>("TopBase").topAnchor.absolute);
		Assert.Equal(-230, Part<UI2DSprite>("TopBase").bottomAnchor.absolute);
		Assert.Equal(414, Part<UI2DSprite>("BottomBase").topAnchor.absolute);
		Assert.Equal(130, Part<UI2DSprite>("BottomBase").bottomAnchor.absolute);
		Assert.Equal("stage_n_02", Part<UISprite>("MenuStNum10").spriteName);
		Assert.Equal("stage_n_01", Part<UISprite>("JointStNum01").spriteName);
	}
}
