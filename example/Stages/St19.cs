// Stage 19: three letter dials (St19_Input) unlock the door on Bg04, which ends the stage. Hint:
// the coin (Item1) takes the cork (item 2) out of the wine (Up_Cork); the cork turns the handle
// (St20_Handle) inside the box (St19_Box, two zoom levels), which opens on the memo (Item3).
using UnityEngine;

static class St19
{
	[Scene("st19")]
	static void Build()
	{
		StageKit<ManagerSt19> k = new StageKit<ManagerSt19>();
		ManagerSt19 gm = k.GM;
		k.Pickup(1, "st19_item_coin", k.Find("Bg02_Rack_01_02_Open"));

		// The wine on Bg03: the cork comes out with the coin.
		k.Room("St19_Wine", "Bg03");
		GameObject wine = k.CloseUp("St19_Wine");
		k.Add("Up_Cork", wine);
		gm.cork_dummy = k.Add("Up_Cork_Dummy", wine, true, false);
		k.CloseUp("st19_item_cork");

		// The box on Bg06: closed, lid up, inside with the handle, inside turned (the memo).
		k.Room("St19_Box", "Bg06");
		GameObject box = k.CloseUp("St19_Box");
		gm.up_box_01 = k.Add("Up_Box_01", box);
		gm.up_box_02 = k.Add("Up_Box_02", box, false);
		gm.up_box_03 = k.Add("Up_Box_03", box, false, false);
		k.Add("St20_Handle", gm.up_box_03);
		gm.up_box_04 = k.Add("Up_Box_04", box, false, false);
		k.Pickup(3, "st19_item_memo", gm.up_box_04);

		// The poster with the three dials (letters 0-4).
		gm.st19_input = k.Room("St19_Input");
		GameObject up = k.CloseUp("St19_Input");
		gm.input.num = new int[3];
		gm.input.sprt = k.Keys(up, 3, "tenkey_alpha_0", 5);
		gm.input.ok = k.Add("Btn_Ok", up);

		gm.bg04_door = k.Find("Bg04_Door");
		gm.bg04_door.GetComponent<Collider>().enabled = false;
		k.Collectible("Collection_19", k.Wall("Bg07"));
	}
}
