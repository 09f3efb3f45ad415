// Stage 6: a letter lock (St06_Input) opens the door on Bg05; the hint is on the mirror (Bg05),
// under smoke that Item1 wipes away.
using UnityEngine;

static class St06
{
	[Scene("st06")]
	static void Build()
	{
		StageKit<ManagerSt06> k = new StageKit<ManagerSt06>();
		k.Collectible("Collection_06");
		ManagerSt06 gm = k.GM;
		k.Pickup(1, "st06_item_towel", k.Find("Bg01_Rack_01_Open"));

		gm.st06_input = k.Room("St06_Input");
		GameObject up = k.CloseUp("St06_Input");
		k.Set("input.num", new int[4]);
		k.Set("input.sprt", k.Keys(up, 4, "tenkey_alpha_0", 10));
		k.Set("input.ok", k.Add("Btn_Ok", up));

		// The mirror's close-up is clouded by smoke; the room view shows a dummy of it.
		gm.st06_smoke = k.Add("St06_Smoke", k.CloseUp("Bg05_Mirror"));
		gm.st06_smoke_dummy = k.Room("St06_Smoke_Dummy", "Bg05", true, false);

		// The door stays shut until the code is right (InputAction enables it).
		gm.bg05_door = k.Find("Bg05_Door");
		gm.bg05_door.GetComponent<Collider>().enabled = false;
	}
}
