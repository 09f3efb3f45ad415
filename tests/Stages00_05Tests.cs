// Stages 0-5 played through the host from their start, as typed commands.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays stages 0-5 from their start to a saved clear through Play's helpers, most of them first
/// checking that a wrong attempt leaves the goal shut. Codes are typed with Code, which taps each
/// key as many times as its value, and Buzzed tells whether one command sounded the wrong-code
/// buzzer. Each clear test ends in Play.Cleared, which reads the clear text, presses the clear
/// button and checks PlayerPrefs and the posted log.
/// </summary>
public class Stages00_05Tests
{
	// Each key of a lock tapped that many times, Input_01 first.
	static string[] Code(params int[] taps) { return taps.SelectMany((n, i) => Enumerable.Repeat("tap Input_0" + (i + 1), n)).ToArray(); }

	/// <summary>
	/// Runs one line through Play.Run, so a refused command fails the test, and returns true when
	/// any output line is the buzzer sound.
	/// </summary>
	static bool Buzzed(Host h, string line) { return Play.Run(h, line).Contains("[sound] btn_bubuu"); }

	[Fact]
	public void St00_MoveButtonsAreFreedAfterTheIntro()
	{
		Host h = new Host();
		h.Start("st00");
		Play.Run(h, "wait 3");
		// At 3 s the move buttons are still hidden and by 3.5 s they are active, the same 3.5 s
		// that Play.Stage waits out.
		Assert.False(Play.Obj("MoveLeft").activeSelf || Play.Obj("MoveRight").activeSelf);
		Play.Run(h, "wait 0.5");
		Assert.True(Play.Obj("MoveLeft").activeSelf && Play.Obj("MoveRight").activeSelf);
	}

	[Fact]
	public void St01_TutorialThenTheTowel()
	{
		Host h = Play.Stage("st01");
		Play.Read(h);   // the intro; its back press opens the tutorial
		Assert.True(Play.Obj("Tutorial_Page_01").activeSelf);
		Play.Run(h, "press PageNext", "press PageClose", "tap St01_Towel_01", "wait 2.5");
		Play.Cleared(h, 1);
	}

	[Fact]
	public void St02_KanaCodeOpensTheSlidingRack()
	{
		Host h = Play.Stage("st02");
		Play.Read(h);
		Play.Run(h, "tap St02_Input", "tap Input_01");
		Assert.True(Buzzed(h, "tap Btn_Ok"));   // 1-0-0-0: the rack stays shut
		// The collider stays off until the right code is entered, so the rack cannot be tapped
		// yet.
		Assert.False(Play.Obj("Bg02_Rack_03_Slide").GetComponent<Collider>().enabled);
		// Code(0, 3, 2, 5) leaves Input_01 at the single tap made above and taps Input_02 three
		// times, Input_03 twice and Input_04 five times.
		Play.Run(h, Code(0, 3, 2, 5));
		Play.Run(h, "tap Btn_Ok", "press PreRightMove", "tap Bg02_Rack_03_Slide", "wait 1.5");
		Play.Cleared(h, 2);
	}

	[Fact]
	public void St03_TapeTiltKeyAndCloset()
	{
		Host h = Play.Stage("st03");
		Play.Run(h, "tap Item1");
		Play.Read(h);
		Play.Run(h, "press PreRightMove", "tap St03_Danbo_01");   // no tape selected: the box stays open
		Assert.True(Play.Obj("St03_Danbo_01").activeSelf);
		// The tape is selected with Push1 before the box is tapped, then the device is tilted -1
		// on x and given 1.5 s before Item2 is picked up.
		Play.Run(h, "press Push1", "tap St03_Danbo_01", "tilt -1 0 0", "wait 1.5", "tap Item2");
		Play.Read(h);
		Play.Run(h, "press Push1", "press PreRightMove", "tap St03_KeyHole");
		Play.Read(h);
		Play.Run(h, "tap Bg03_Closet", "wait 1");
		Play.Cleared(h, 3);
	}

	[Fact]
	public void St04_CoinUnderTheSeatOpensTheRack()
	{
		Host h = Play.Stage("st04");
		Assert.Contains("up TextUp", Play.Status(Play.Run(h, "tap St04_KeyHole")));   // no coin yet
		Play.Read(h);
		Assert.False(Play.Obj("Bg01_Rack_03").GetComponent<Collider>().enabled);
		// The seat's close-up holds the coin, which Push1 later selects for the keyhole.
		Play.Run(h, "tap St04_Seat", "tap Up_Seat");
		Play.Read(h);
		Play.Run(h, "press Push1", "tap St04_KeyHole");
		Play.Read(h);
		Play.Run(h, "tap Bg01_Rack_03", "wait 1");
		Play.Cleared(h, 4);
	}

	[Fact]
	public void St05_NumberCodeOpensTheBg07Door()
	{
		Host h = Play.Stage("st05");
		Play.Run(h, "tap St05_Input", "tap Input_01");
		Assert.True(Buzzed(h, "tap Btn_Ok"));   // 1-0-0-0: the door stays shut
		Assert.False(Play.Obj("Bg07_Door").GetComponent<Collider>().enabled);
		Play.Run(h, Code(2, 5, 9, 9));
		Play.Run(h, "tap Btn_Ok", "press PreLeftMove", "tap Bg07_Door", "wait 1.5");
		Play.Cleared(h, 5);
	}
}
