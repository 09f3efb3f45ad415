// Stages 20-22 played through the host from their start, as typed commands.
using UnityEngine;
using Xunit;

public class Stages20_22Tests
{
	[Fact]
	public void St20_BatteryDialAndBulbLightTheRoom()
	{
		Host h = Play.Stage("st20");
		Play.Run(h, "tap Item1");
		Play.Read(h);
		Play.Run(h, "tap St20_Lamp", "press Push1", "tap Up_Light");   // the battery goes into the light
		Play.Read(h);
		// A wrong code keeps the dial close-up open and the rack's collider off; both are checked
		// after a second 0.1 s wait.
		Play.Run(h, "tap St20_Input", "tap Btn_Ok", "wait 0.1");      // 0-0-0: only the button flashes
		Assert.Contains("up St20_Input", Play.Status(Play.Run(h, "wait 0.1")));
		Assert.False(Play.Obj("Bg02_Rack_01_01").GetComponent<Collider>().enabled);
		// Going by the 1-0-0-0 in stage 14, where one tap gives 1, these counts enter 1-6-4.
		Play.Run(h, "tap Input_01");
		Play.Run(h, Play.Taps("Input_02", 6));
		Play.Run(h, Play.Taps("Input_03", 4));
		Play.Run(h, "tap Btn_Ok", "wait 0.1", "press PreRightMove", "tap Bg02_Rack_01_01", "tap Item2");
		Play.Read(h);
		// The 1.5 s wait gives St20_Light time to become active before the check.
		Play.Run(h, "press Push1", "tap St20_Child", "wait 1.5");
		Assert.True(Play.Obj("St20_Light").activeSelf);
		Play.Cleared(h, 20);
	}

	[Fact]
	public void St21_TapOrderOpensTheBg07Door()
	{
		Host h = Play.Stage("st21");
		Play.Run(h, "tap St21_Input", "tap Input_01", "tap Input_02");
		// A wrong order buzzes at once on Btn_Ok, and the door stays shut after the 2 s wait.
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap Btn_Ok"));
		Play.Run(h, "wait 2");
		Assert.False(Play.Obj("Bg07_Door").GetComponent<Collider>().enabled);
		// This order, 1-4-3-2, unlocks Bg07_Door.
		Play.Run(h, "tap Input_01", "tap Input_04", "tap Input_03", "tap Input_02", "tap Btn_Ok");
		Play.Run(h, "press PreLeftMove", "tap Bg07_Door", "wait 1");
		Play.Cleared(h, 21);
	}

	[Fact]
	public void St22_SwipeDialKeyAndBg05Door()
	{
		Host h = Play.Stage("st22");
		Play.Run(h, "tap St22_Riki", "swipe Up_Riki 0 150");            // up moves the weight off the memo
		Assert.True(Play.Obj("Up_Riki_Up").activeSelf);
		Play.Run(h, "tap Item2");
		Play.Read(h);
		Play.Run(h, "tap St22_Input");
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap Btn_Ok", "wait 0.1"));   // 0-0-0
		// The tap counts enter 3-4-5 on the three dials.
		Play.Run(h, Play.Taps("Input_01", 3));
		Play.Run(h, Play.Taps("Input_02", 4));
		Play.Run(h, Play.Taps("Input_03", 5));
		Play.Run(h, "tap Btn_Ok", "wait 0.1", "press PreLeftMove", "press PreLeftMove", "tap Bg06_Rack", "tap Item1");
		Play.Read(h);
		// Push2 chooses the item from slot 2 before St22_Hole is tapped.
		Play.Run(h, "press Push2", "tap St22_Hole");
		Play.Read(h);
		Play.Run(h, "press PreLeftMove", "tap Bg05_Door", "wait 1");
		Play.Cleared(h, 22);
	}
}
