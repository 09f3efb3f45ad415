// Stage 5: the TV (switched on in its close-up, Up_TV) shows the hint; a four-digit lock
// (St05_Input) frees the door on Bg07, where the child shows and the stage ends.
using UnityEngine;

static class St05
{
	[Scene("st05")]
	static void Build()
	{
		StageKit<ManagerSt05> k = new StageKit<ManagerSt05>();
		ManagerSt05 gm = k.GM;
		k.Collectible("Collection_05");
		k.Pickup(1, "st05_item_memo", k.Find("Bg01_Rack_01_Open"));

		// The picture the TV shows once switched on, in its close-up.
		gm.st05_screen = k.Add("St05_Screen", k.CloseUp("Bg03_TV"), false, false);

		// The lock and its close-up: Input_01..04 cycle digits 0-9, Btn_Ok checks.
		gm.st05_input = k.Room("St05_Input");
		GameObject up = k.CloseUp("St05_Input");
		gm.input.num = new int[4];
		gm.input.sprt = k.Keys(up, 4, "tenkey_num_0", 10);
		gm.input.ok = k.Add("Btn_Ok", up);

		// The door only answers once the code is right; the child behind it plays its clip.
		gm.bg07_door = k.Find("Bg07_Door");
		gm.bg07_door.GetComponent<Collider>().enabled = false;
		gm.st05_child = k.Room("St05_Child", "Bg07", true, false).AddComponent<Animation>();
	}
}
