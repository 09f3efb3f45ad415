// Stages 16-19 played through the host from their start, as typed commands.
using UnityEngine;
using Xunit;

public class Stages16_19Tests
{
	[Fact]
	public void St16_DollLensAndTheToyForTheChild()
	{
		Host h = Play.Stage("st16");
		Assert.Contains("wall Bg11 | up TextUp", h.Status());   // the intro
		Play.Read(h);
		Play.Run(h, "tap Item3");
		Play.Read(h);
		// The screwdriver does nothing to the grass: it stays shut.
		Assert.DoesNotContain("up St16_Grass", Play.Status(Play.Run(h, "press Push1", "tap St16_Dummy_Grass")));
		Play.Read(h);
		Play.Run(h, "tap St16_Doll");
		Play.Run(h, Play.Taps("Up_Head", 15));
		Play.Run(h, "tap Up_Doll");   // the screwdriver is still selected
		Play.Read(h);
		Play.Run(h, "press Push1", "tap St16_Dummy_Grass", "tap Item5");
		Assert.Equal("get", PlayerPrefs.GetString("Collection_16"));
		Play.Read(h);
		Play.Run(h, "press Push2", "tap St16_Child");
		Play.Cleared(h, 16);
	}

	[Fact]
	public void St17_ScrubbedMemoGivesTheBarsAndTheRackOpens()
	{
		Host h = Play.Stage("st17");
		Play.Run(h, "tap Item1");
		Play.Read(h);
		Play.Run(h, "press Push1", "tap St17_Sand");
		Play.Read(h);
		// The memo opened from its slot: strokes over the dust wipe it off and show the pattern.
		Play.Run(h, "press Push1", "press Push1", "swipe Up_Dust 300 0", "swipe Up_Dust 0 -300", "swipe Up_Dust 20 0");
		Assert.False(Play.Obj("Up_Dust").activeSelf);
		Play.Read(h);
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap St17_Input", "tap Btn_Ok", "wait 0.1"));   // all bars dark
		Assert.False(Play.Obj("Bg01_Rack_03").GetComponent<Collider>().enabled);
		Play.Run(h, "tap Input_02", "tap Input_04", "tap Input_05", "tap Input_06", "tap Input_08", "tap Btn_Ok", "wait 0.1");
		Play.Run(h, "tap Bg01_Rack_03", "wait 1");
		Play.Cleared(h, 17);
	}

	[Fact]
	public void St18_SevenPressCodeOpensTheSlidingRack()
	{
		Host h = Play.Stage("st18");
		Play.Run(h, "tap St18_Input");
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, Play.Taps("Input_01", 7)));
		Play.Run(h, "wait 2");   // the keys stay red and locked for 2 s
		// Each key two frames (0.07 s) after the last, within its 0.1 s flash: no press is lost.
		foreach (string key in new[] { "Input_02", "Input_01", "Input_04", "Input_03", "Input_01", "Input_05", "Input_01" })
		{
			Vector3 p = Camera.main.WorldToScreenPoint(Play.Obj(key).transform.position);
			Play.Tap(p.x, p.y);
		}
		Play.Run(h, "wait 0.1", "press PreRightMove", "tap Bg02_Rack_03_Slide", "wait 1.5");
		Play.Cleared(h, 18);
	}

	[Fact]
	public void St19_LetterDialsOpenTheBg04Door()
	{
		Host h = Play.Stage("st19");
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap St19_Input", "tap Btn_Ok", "wait 0.1"));   // 0-0-0
		Assert.False(Play.Obj("Bg04_Door").GetComponent<Collider>().enabled);
		Play.Run(h, "tap Input_01");
		Play.Run(h, Play.Taps("Input_02", 3));
		Play.Run(h, Play.Taps("Input_03", 4));
		Play.Run(h, "tap Btn_Ok", "wait 0.1", "press PreRightMove", "press PreRightMove", "press PreRightMove");
		Play.Run(h, "tap Bg04_Door", "wait 1");
		Play.Cleared(h, 19);
	}
}
