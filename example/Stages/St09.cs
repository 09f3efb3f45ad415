// Stage 9: a number lock (St09_Input) unlocks the rack Bg01_Rack_02 holding the key (Item4); the
// key in St09_KeyHole unlocks the door on Bg04. Memos 1-3 combine into memo 4 (item 5), the code.
using UnityEngine;

static class St09
{
	[Scene("st09")]
	static void Build()
	{
		StageKit<ManagerSt09> k = new StageKit<ManagerSt09>();
		k.Collectible("Collection_09");
		ManagerSt09 gm = k.GM;
		for (int i = 1; i <= 3; i++)
		{
			string memo = "st09_item_memo_0" + i;
			k.Pickup(i, memo, i == 1 ? null : k.Wall("Bg0" + i));
			k.Add("Up_Memo_0" + i, k.CloseUp(memo));
		}
		k.CloseUp("st09_item_memo_04");

		gm.st09_input = k.Room("St09_Input");
		GameObject up = k.CloseUp("St09_Input");
		k.Set("input.num", new int[4]);
		k.Set("input.sprt", k.Keys(up, 4, "tenkey_num_0", 10));
		k.Set("input.ok", k.Add("Btn_Ok", up));

		// The rack stays shut until the code is right; the key waits inside it.
		gm.bg01_door02 = k.Find("Bg01_Rack_02");
		gm.bg01_door02.GetComponent<Collider>().enabled = false;
		k.Pickup(4, "st09_item_key", k.Find("Bg01_Rack_02_Open"));

		gm.st09_keyhole = k.Room("St09_KeyHole");
		gm.Bg04_Door = k.Find("Bg04_Door");
		gm.Bg04_Door.GetComponent<Collider>().enabled = false;
	}
}
