// Stages 6-9 played through the host from their start, as typed commands.
using UnityEngine;
using Xunit;

/// <summary>
/// Plays stages 6-9 from their start to a saved clear, each first checking that a wrong attempt
/// buzzes or leaves the goal shut. Codes are typed with Play.Taps, which repeats one tap command a
/// given number of times. The last test checks stage 9's memo rule by reading the item slots in the
/// status line.
/// </summary>
public class Stages06_09Tests
{
	[Fact]
	public void St06_LetterCodeOpensTheBg05Door()
	{
		Host h = Play.Stage("st06");
		// 1-0-0-0 is wrong: the lock stays open on screen and the door stays shut.
		Assert.Contains("up St06_Input", Play.Status(Play.Run(h, "tap St06_Input", "tap Input_01", "tap Btn_Ok", "wait 0.1")));
		Assert.False(Play.Obj("Bg05_Door").GetComponent<Collider>().enabled);
		// Input_01 is not tapped again: four taps on Input_03 and two on Input_04 follow the
		// single earlier tap.
		Play.Run(h, Play.Taps("Input_03", 4));
		Play.Run(h, Play.Taps("Input_04", 2));
		// Three left moves reach the wall with the Bg05 door.
		Play.Run(h, "tap Btn_Ok", "wait 0.1", "press PreLeftMove", "press PreLeftMove", "press PreLeftMove");
		Play.Run(h, "tap Bg05_Door", "wait 1");
		Play.Cleared(h, 6);
	}

	[Fact]
	public void St07_StickMovesTheShoesAndTheBoxOpens()
	{
		Host h = Play.Stage("st07");
		Play.Run(h, "tap St07_Obj_01");   // the shoes are still in the way: the box stays shut
		Play.Read(h);
		Assert.False(Play.Obj("St07_Obj_02").activeSelf);
		Play.Run(h, "tap Item1");
		Play.Read(h);
		// With the stick selected from slot 1, tapping the shoes moves them so the box opens on
		// the next tap.
		Play.Run(h, "press Push1", "tap St07_Shoes_01", "tap St07_Obj_01", "wait 1");
		Play.Cleared(h, 7);
	}

	[Fact]
	public void St08_SixPressOrderOpensTheBg06Door()
	{
		Host h = Play.Stage("st08");
		Play.Run(h, "tap St08_Input");
		// Six Input_02 presses are a wrong order and buzz; the 2 s wait comes before the right
		// order.
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, Play.Taps("Input_02", 6)));
		Play.Run(h, "wait 2");
		// No OK button is pressed: the sixth press of 1-2-2-1-2-2 completes the order on its own.
		Play.Run(h, "tap Input_01", "tap Input_02", "tap Input_02", "tap Input_01", "tap Input_02", "tap Input_02");
		Play.Run(h, "wait 0.1", "press PreLeftMove", "press PreLeftMove", "tap Bg06_Door", "wait 1");
		Play.Cleared(h, 8);
	}

	[Fact]
	public void St09_NumberCodeKeyAndBg04Door()
	{
		Host h = Play.Stage("st09");
		Play.Run(h, "tap St09_Input");
		Play.Run(h, Play.Taps("Input_01", 8));
		// Input_01 is not tapped again after the buzzer; the next taps add 6, 4 and 3 on the other
		// keys.
		Assert.Contains("[sound] btn_bubuu", Play.Run(h, "tap Btn_Ok", "wait 0.1"));   // 8-0-0-0
		Play.Run(h, Play.Taps("Input_02", 6));
		Play.Run(h, Play.Taps("Input_03", 4));
		Play.Run(h, Play.Taps("Input_04", 3));
		// The right code frees Bg01_Rack_02, whose Item4 is then selected with Push1 for the
		// keyhole.
		Play.Run(h, "tap Btn_Ok", "wait 0.1", "tap Bg01_Rack_02", "tap Item4");
		Play.Read(h);
		Play.Run(h, "press Push1", "tap St09_KeyHole");
		Play.Read(h);
		// Three right moves reach the wall with the Bg04 door.
		Play.Run(h, "press PreRightMove", "press PreRightMove", "press PreRightMove", "tap Bg04_Door", "wait 1");
		Play.Cleared(h, 9);
	}

	// Memo 3 shown with only itself selected stays apart; memo 2 shown with memo 3 selected
	// combines memos 1-3 into item 5.
	[Fact]
	public void St09_Memo2WithMemo3CombinesMemo3AloneDoesNot()
	{
		Host h = Play.Stage("st09");
		// Each memo's text is closed with PreBackBtn right after pickup instead of through
		// Play.Read.
		Play.Run(h, "tap Item1", "press PreBackBtn", "press PreRightMove", "tap Item2", "press PreBackBtn");
		Play.Run(h, "press PreRightMove", "tap Item3", "press PreBackBtn");
		string alone = Play.Status(Play.Run(h, "press Push3", "press Push3", "tap Up_Memo_03"));
		Assert.Contains("items 1:st09_item_memo_01 2:st09_item_memo_02 3:st09_item_memo_03 (Item3_up)", alone);
		string both = Play.Status(Play.Run(h, "press Push2", "press Push2", "press Push3", "tap Up_Memo_02"));
		Assert.Contains("up st09_item_memo_04", both);
		// EndsWith shows slot 1 holding memo 4 as the only slot left.
		Assert.EndsWith("items 1:st09_item_memo_04", both);
	}
}
