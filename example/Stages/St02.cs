// Stage 2: the TV is on from the start; a four-key kana lock (St02_Input) frees the sliding rack
// on Bg02 (Bg02_Rack_03_Slide), which ends the stage.
using UnityEngine;

static class St02
{
	[Scene("st02")]
	static void Build()
	{
		StageKit<ManagerSt02> k = new StageKit<ManagerSt02>();
		ManagerSt02 gm = k.GM;
		k.Collectible("Collection_02");

		// The picture Start switches on, in the TV's close-up.
		gm.st02_screen = k.Add("St02_Screen", k.CloseUp("Bg03_TV"), false, false);

		// The lock and its close-up: Input_01..04 cycle kana 0-5, Btn_Ok checks.
		gm.st02_input = k.Room("St02_Input");
		GameObject up = k.CloseUp("St02_Input");
		gm.input.num = new int[4];
		gm.input.sprt = k.Keys(up, 4, "tenkey_kana_0", 6);
		gm.input.ok = k.Add("Btn_Ok", up);

		// The rack only answers once the code is right (InputAction enables it).
		gm.bg02_slide = k.Find("Bg02_Rack_03_Slide");
		gm.bg02_slide.GetComponent<Collider>().enabled = false;
	}
}
