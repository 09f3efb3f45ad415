// Stage 18: seven presses on five keys (St18_Input) release the lock on the sliding rack on Bg02,
// which ends the stage. Hint: the medal (Item1) rubbed over the papers (St18_Hint_Dummy) opens
// St18_Hint; the tape (Item2) played on the TV (Up_TV) shows St18_Screen.
using UnityEngine;

static class St18
{
	[Scene("st18")]
	static void Build()
	{
		StageKit<ManagerSt18> k = new StageKit<ManagerSt18>();
		ManagerSt18 gm = k.GM;
		k.Pickup(1, "st18_item_medal", k.Find("Bg01_Rack_01_Open"));
		k.Pickup(2, "st18_item_tape", k.Wall("Bg04"));

		gm.st02_input = k.Room("St18_Input");
		GameObject up = k.CloseUp("St18_Input");
		gm.input.num = "";
		gm.input.sprt = k.Keys(up, 5);

		k.Room("St18_Hint_Dummy", "Bg05");
		k.Add("Up_Hint", k.CloseUp("St18_Hint"), true, false);
		gm.st18_screen = k.Add("St18_Screen", k.Find("Bg03_TV"), false, false);

		gm.bg02_slide = k.Find("Bg02_Rack_03_Slide");
		gm.bg02_slide.GetComponent<Collider>().enabled = false;
		k.Collectible("Collection_18", k.Wall("Bg06"));
	}
}
