// Stage 22: the dial 3-4-5 unlocks Bg06's rack holding the key (Item1); the key in the keyhole
// unlocks Bg05's door. In the St22_Riki close-up an upward swipe on the weight moves it off the
// memo (Item2).
using UnityEngine;

static class St22
{
	[Scene("st22")]
	static void Build()
	{
		StageKit<ManagerSt22> k = new StageKit<ManagerSt22>();
		ManagerSt22 gm = k.GM;

		k.Collectible("Collection_22");

		// The weight: a swipe up on Up_Riki (tagged "Touch") swaps Up_Riki_Down for Up_Riki_Up,
		// uncovering the memo.
		k.Room("St22_Riki");
		GameObject riki = k.CloseUp("St22_Riki");
		gm.riki_01 = k.Add("Up_Riki", riki);
		gm.riki_01.tag = "Touch";
		gm.riki_02 = k.Add("Up_Riki_Down", riki, true, false);
		gm.riki_03 = k.Add("Up_Riki_Up", riki, false, false);
		k.Pickup(2, "st22_item_memo", gm.riki_03);

		// The dial box: Input_01..03 count 0-9, Btn_Ok checks.
		gm.st22_input = k.Room("St22_Input");
		GameObject up = k.CloseUp("St22_Input");
		gm.input.num = new int[3];
		gm.input.sprt = k.Keys(up, 3, "tenkey_num_0", 10);
		gm.input.ok = k.Add("Btn_Ok", up);

		// The rack the dial unlocks, with the key inside; the keyhole beside it.
		gm.bg06_rack = k.Find("Bg06_Rack");
		gm.bg06_rack.GetComponent<Collider>().enabled = false;
		k.Pickup(1, "st22_item_key", k.Find("Bg06_Rack_Open"));
		gm.keyhole = k.Room("St22_Hole", "Bg06");

		// The door only answers once the key is in.
		gm.bg05_door = k.Find("Bg05_Door");
		gm.bg05_door.GetComponent<Collider>().enabled = false;
	}
}
