// Stage 20: the room is dark. The battery (Item1) goes into the lamp (or the clock); the dial
// 1-6-4 unlocks the first Bg02 drawer holding the bulb (Item2); the bulb on the child, with the
// battery in the lamp, lights the room.
using UnityEngine;

static class St20
{
	[Scene("st20")]
	static void Build()
	{
		StageKit<ManagerSt20> k = new StageKit<ManagerSt20>();
		ManagerSt20 gm = k.GM;

		k.Pickup(1, "st20_item_battery");
		k.Collectible("Collection_20");

		// The clock: its close-up has a battery slot; a battery put there shows and can be taken back.
		k.Room("St20_Clock");
		GameObject clock = k.CloseUp("St20_Clock");
		k.Add("St20_Battery", clock);
		gm.st20_battery = k.Add("Up_Clock_Battery", clock, true, false).GetComponent<SpriteRenderer>();
		gm.st20_battery.enabled = false;

		// The lamp takes the battery for good.
		k.Room("St20_Lamp");
		k.Add("Up_Light", k.CloseUp("St20_Lamp"));

		// The dial box: Input_01..03 count 0-9, Btn_Ok checks.
		gm.st20_input = k.Room("St20_Input");
		GameObject up = k.CloseUp("St20_Input");
		gm.input.num = new int[3];
		gm.input.sprt = k.Keys(up, 3, "tenkey_num_0", 10);
		gm.input.ok = k.Add("Btn_Ok", up);

		// The drawer the dial unlocks, with the bulb inside.
		gm.bg02_rack = k.Find("Bg02_Rack_01_01");
		gm.bg02_rack.GetComponent<Collider>().enabled = false;
		k.Pickup(2, "st20_item_bulb", k.Find("Bg02_Rack_01_01_Open"));

		// The child in the dark, and the room dark / lit.
		k.Room("St20_Child", "Bg02");
		gm.st20_Dark = k.Room("St20_Dark", "Bg02", true, false);
		gm.st20_Light = k.Room("St20_Light", "Bg02", false, false);
	}
}
