// Stages 10-12 played through the host from their start, as typed commands.
using System.Linq;
using UnityEngine;
using Xunit;

public class Stages10_12Tests
{
	static bool Tappable(string name) { return Play.Obj(name).GetComponent<Collider>().enabled; }

	// Each press is followed by the 0.2 s the button stays locked.
	static string[] Presses(params int[] keys) { return keys.SelectMany(n => new[] { "tap Input_0" + n, "wait 0.2" }).ToArray(); }

	[Fact]
	public void St10_DialsOpenTheSlidingRack()
	{
		Host h = Play.Stage("st10");
		Play.Run(h, "tap St10_Input");
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap Btn_Ok", "wait 0.1"));   // all dials at 0
		Assert.False(Tappable("Bg02_Rack_03_Slide"));
		Play.Run(h, "tap Input_01", "tap Input_03", "tap Input_03", "tap Btn_Ok", "wait 0.1");
		Play.Run(h, "press PreRightMove", "tap Bg02_Rack_03_Slide", "wait 1.5");
		Play.Cleared(h, 10);
	}

	[Fact]
	public void St11_CellBoardOpensTheCloset()
	{
		Host h = Play.Stage("st11");
		Play.Run(h, "tap St11_Input");
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap Btn_Ok", "wait 0.1"));   // no cell on
		Assert.False(Tappable("Bg03_Closet"));
		Play.Run(h, "tap Input_02", "tap Input_05", "tap Input_07", "tap Btn_Ok", "wait 0.1");
		Play.Read(h);   // the board's "solved" line
		Play.Run(h, "press PreRightMove", "press PreRightMove", "tap Bg03_Closet", "wait 1");
		Play.Cleared(h, 11);
	}

	[Fact]
	public void St12_ButtonOrderRackFlashlightAndChild()
	{
		Host h = Play.Stage("st12");
		Play.Run(h, "press PreLeftMove", "press PreLeftMove");
		Assert.StartsWith("? no active object St12_Child", h.Run("tap St12_Child")[0]);   // hidden in the dark
		Play.Run(h, "press PreRightMove", "press PreRightMove", "tap St12_Input");
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, Presses(1, 1, 1, 1, 1, 1)));
		Assert.False(Tappable("Bg06_Rack"));
		Play.Run(h, "wait 2");   // the wrong code locks the buttons for 2 s
		// Taps come 0.17 s apart, within each button's 0.2 s: every press still adds its own digit.
		Assert.Contains("[sound] btn_pinpon", Play.Run(h, "tap Input_02", "tap Input_01", "tap Input_01", "tap Input_02", "tap Input_02", "tap Input_01", "wait 0.2"));
		Play.Run(h, "press PreLeftMove", "press PreLeftMove", "tap Bg06_Rack", "tap Item1");
		Play.Read(h);
		Play.Run(h, "press Push1", "tap St12_Child_Dummy", "wait 1.2");
		Play.Read(h);   // the light shows the child
		Play.Run(h, "tap St12_Child");
		Play.Cleared(h, 12);
	}
}
