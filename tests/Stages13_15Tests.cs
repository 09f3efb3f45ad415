// Stages 13-15 played through the host from their start, as typed commands.
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact starts its stage with Play.Stage and ends with Play.Cleared on the same number; the
/// commands in between only work in the order given, since each relies on what the earlier ones
/// opened, picked up or selected.
/// </summary>
public class Stages13_15Tests
{
	[Fact]
	public void St13_PinLatchAndKeyThenTheBrooch()
	{
		Host h = Play.Stage("st13");
		Play.Read(h);   // the intro
		// Every item tap is followed by PreBackBtn, which closes the view it opened before the
		// next command.
		Play.Run(h, "tap Item1", "tap Up_Name", "press PreBackBtn", "tap Item2", "press PreBackBtn");
		Play.Run(h, "tap St13_MusicBox", "tap St13_Dust");   // no pin selected: the dust stays
		Assert.True(Play.Obj("St13_Dust").activeSelf);
		// Push1 chooses the pin, and only then does the same dust tap remove the dust; Push2 then
		// chooses what opens the screw.
		Play.Run(h, "press Push1", "tap St13_Dust", "press Push2", "tap St13_Screw", "tap Item4", "press PreBackBtn");
		Play.Run(h, "press Push1", "tap St13_KeyHole");
		Play.Read(h);
		// PreIn and PreOut bracket the trip inside to fetch Item5 from the rack before the child
		// is tapped.
		Play.Run(h, "press PreIn", "tap Bg01_Rack_03", "tap Item5", "press PreBackBtn", "press PreOut", "tap St13_Child");
		Play.Read(h);   // the first talk
		Play.Run(h, "press Push1", "tap St13_Child");
		Play.Cleared(h, 13);
	}

	[Fact]
	public void St14_ColourCodeCutterAndTheTilt()
	{
		Host h = Play.Stage("st14");
		Play.Run(h, "tap St14_Child");
		Play.Read(h);   // the first talk
		Play.Run(h, "tap St14_Input", "tap Input_01");
		// The 0.1 s wait lets the result sound of the wrong code show up in the returned output.
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap Btn_Ok", "wait 0.1"));   // 1-0-0-0
		Assert.False(Play.Obj("Item2").GetComponent<Collider>().enabled);
		// One earlier tap plus these gives 3 on Input_01 and 2 on Input_03; the five taps next
		// give 5 on Input_04.
		Play.Run(h, "tap Input_01", "tap Input_01", "tap Input_03", "tap Input_03");
		Play.Run(h, "tap Input_04", "tap Input_04", "tap Input_04", "tap Input_04", "tap Input_04", "tap Btn_Ok", "wait 0.1");
		Play.Run(h, "press PreIn", "press PreRightMove", "tap Bg02_Rack_03_Slide", "tap Item2", "press PreBackBtn");
		Play.Run(h, "press Push1", "tap St14_Danbo_01", "tap Item1", "press PreBackBtn");
		Play.Run(h, "press Push1", "press Push1");   // the sharpener's close-up open from its slot
		Assert.False(Play.Obj("Item3").activeSelf);
		// Item3 stays hidden until the tilt, so the tilt has to come before its tap.
		Play.Run(h, "tilt 0 1 0", "tap Item3", "press PreBackBtn", "press PreLeftMove", "press PreOut");
		Play.Run(h, "press Push2", "tap St14_Child");
		Play.Cleared(h, 14);
	}

	[Fact]
	public void St15_MagnetStickInsectAndTheFrame()
	{
		Host h = Play.Stage("st15");
		Play.Read(h);   // the intro
		Play.Run(h, "tap Item2", "press PreBackBtn", "tap Item3", "press PreBackBtn");
		Play.Run(h, "press Push2", "press Push2", "press Push1", "tap Up_Stick", "press PreBackBtn");
		Play.Run(h, "press Push1", "tap St15_Insect", "press PreBackBtn", "tap St15_Frame", "tap Input_01", "tap Input_02");
		// Two further Input_02 taps on the next line put panel 2 where the frame accepts it.
		Assert.False(Play.Obj("Item4").activeSelf);   // panel 2 turned too: the frame stays shut
		Play.Run(h, "tap Input_02", "tap Input_02", "tap Input_03", "tap Item4", "press PreBackBtn");
		Play.Run(h, "press Push2", "tap St15_Child");
		Play.Cleared(h, 15);
	}
}
