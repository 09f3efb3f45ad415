// Stages 23-25 played through the host from their start to the saved clear (st25 on to each ending).
using UnityEngine;
using Xunit;

public class Stages23_25Tests
{
	[Fact]
	public void St23_TheKanaDialOpensTheBoxAndItsItemGoesToTheChild()
	{
		Host h = Play.Stage("st23");
		Assert.Contains("wall Bg04 | up TextUp", h.Status());   // the intro, on the start wall Bg04
		Play.Read(h);
		Play.Run(h, "tap St23_Box", "tap Up_Box_01");
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap Btn_Ok", "wait 0.2"));
		Assert.False(Play.Obj("Item2").activeSelf);
		Play.Run(h, [.. Play.Taps("Input_02", 7), .. Play.Taps("Input_03", 6), "tap Btn_Ok", "wait 0.2"]);
		Assert.True(Play.Obj("Item2").activeSelf);
		Play.Run(h, "tap Item2");
		Play.Read(h);
		Play.Run(h, "press Push1", "tap St23_Child");
		Play.Cleared(h, 23);
	}

	[Fact]
	public void St24_DialThenTypedPasswordOpenTheWayToTheDoor()
	{
		Host h = Play.Stage("st24");
		Play.Run(h, "tap Item1");
		Play.Read(h);
		Play.Run(h, "press Push1", "tap St24_KeyHole");
		Play.Read(h);
		Play.Run(h, "tap Bg01_Rack_03", "wait 2");   // a child fades; the dial shows
		Play.Read(h);
		Play.Run(h, "tap St24_Input");
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap Btn_Ok", "wait 0.2"));
		Assert.False(Play.Obj("Bg02_Rack_03_Slide").GetComponent<Collider>().enabled);
		Play.Run(h, [.. Play.Taps("Input_01", 8), .. Play.Taps("Input_02", 2), .. Play.Taps("Input_03", 5), .. Play.Taps("Input_04", 6), "tap Btn_Ok", "wait 0.2"]);
		Play.Run(h, "press PreRightMove", "tap Bg02_Rack_03_Slide", "wait 2");
		Play.Read(h);
		Play.Run(h, "tap St24_Pass", "press ManagerSt24.OnChange ワフク", "tap Pass_Ok");
		Play.Run(h, "press PreLeftMove", "press PreLeftMove", "tap Bg07_Door", "wait 1");
		Play.Cleared(h, 24);
	}

	// St25 from the intro to the medals set: the mold tried bare-handed first, then cut; the
	// medals from the bag (back returns to it after each) and the room, set as 4, 2, 3.
	static void Medals(Host h)
	{
		Play.Read(h);
		Play.Run(h, "tap St25_Mold");
		Play.Read(h);
		Assert.True(Play.Obj("St25_Mold").activeSelf);
		Play.Run(h, "tap Item1");
		Play.Read(h);
		Play.Run(h, "press Push1", "tap St25_Mold");
		Play.Read(h);
		Play.Run(h, "tap St25_Bag", "tap Item2");
		Play.Read(h);   // back shows the bag again
		Play.Run(h, "tap Item3");
		Play.Read(h);
		Play.Read(h);
		Play.Run(h, "tap Item4");
		Play.Read(h);
		Play.Run(h, "tap St25_Input", "press Push4", "tap Input_01", "press Push2", "tap Input_02", "press Push3", "tap Input_03", "tap Btn_Ok", "wait 0.2");
		Play.Read(h);
		Assert.True(Play.Obj("St25_Child").activeInHierarchy);
	}

	[Fact]
	public void St25_WithoutPiece25TheChildLeadsToEnding01()
	{
		Host h = Play.Stage("st25");
		Medals(h);
		Assert.False(Play.Obj("Item5").activeSelf);
		Play.Run(h, "tap St25_Child");
		Play.Cleared(h, 25);
		Play.Run(h, "press GoNext", "wait 2");
		Assert.Equal("Ending_01", Engine.SceneName);
	}

	[Fact]
	public void St25_WithEveryOtherPieceSavedPiece25ShowsAndLeadsToEnding02()
	{
		Host h = new Host();
		for (int i = 1; i <= 24; i++) PlayerPrefs.SetString("Collection_" + i, "get");
		h.Start("st25");
		Play.Run(h, "wait 3.5");
		Medals(h);
		Assert.True(Play.Obj("Item5").activeSelf);
		Play.Run(h, "tap Item5");   // piece 25 lands in the freed slot 2
		Play.Read(h);
		Assert.Equal("get", PlayerPrefs.GetString("Collection_25"));
		Play.Run(h, "press Push2", "tap St25_Child");
		Play.Cleared(h, 25);
		Play.Run(h, "press GoNext", "wait 2");
		Assert.Equal("Ending_02", Engine.SceneName);
	}
}
