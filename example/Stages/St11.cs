// Stage 11: seven cells toggled on and off (Input_02, 05, 07 on) unlock the closet on Bg03.
// Hint: the black cat tapped five times gives way to the clear cat, whose close-up hints.
using UnityEngine;

static class St11
{
	[Scene("st11")]
	static void Build()
	{
		StageKit<ManagerSt11> k = new StageKit<ManagerSt11>();
		k.Collectible("Collection_11");
		ManagerSt11 gm = k.GM;

		// The cell board and its close-up: Input_01..07 toggle, Btn_Ok checks.
		gm.st11_input = k.Room("St11_Input");
		GameObject up = k.CloseUp("St11_Input");
		gm.input.num = new int[7];
		gm.input.sprt = k.Keys(up, 7);
		gm.input.ok = k.Add("Btn_Ok", up);

		// The photo and the cats (the clear one waits hidden, with a close-up of its own).
		k.Room("St11_Photo");
		k.CloseUp("St11_Photo");
		gm.Cat_01 = k.Room("St11_Cat_01");
		gm.Cat_anim = gm.Cat_01.AddComponent<Animation>();
		gm.Cat_02 = k.Room("St11_Cat_02", null, false);
		k.CloseUp("St11_Cat_02");

		// The closet only answers once the board is solved.
		gm.bg03_closet = k.Find("Bg03_Closet");
		gm.bg03_closet.GetComponent<Collider>().enabled = false;
	}
}
