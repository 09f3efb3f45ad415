// Stage 23 (starts on Bg04): a cloth wipes the smoke off a hint, a three-dial kana lock opens a box,
// and the box's item given to the child clears the stage.
using UnityEngine;

static class St23
{
	[Scene("st23")]
	static void Build()
	{
		StageKit<ManagerSt23> k = new StageKit<ManagerSt23>();
		ManagerSt23 gm = k.GM;
		k.Room("St23_Child");
		k.Pickup(1, "st23_item_cloth");
		k.Collectible("Collection_23");

		// The hint: smoke over it in the room (dummy) and in its close-up (the tappable mask).
		k.Room("St23_Hint");
		gm.st23_dust_dummy = k.Room("St23_Dust", null, true, false);
		gm.st23_dust = k.Add("Up_HintMask", k.CloseUp("St23_Hint"));

		// The box: its lock (Up_Box_01) leads to the dials; solved, the lock goes and item 2 shows.
		gm.st23_box = k.Room("St23_Box");
		GameObject box = k.CloseUp("St23_Box");
		gm.box_top = k.Add("Up_Box_01", box);
		gm.item2 = k.Pickup(2, "st23_item_toy", box, false);

		GameObject dial = k.CloseUp("St23_Input");
		k.Set("input.sprt", k.Keys(dial, 3, "tenkey_kana_0", 8));
		k.Set("input.num", new int[3]);
		k.Set("input.ok", k.Add("Btn_Ok", dial));
	}
}
