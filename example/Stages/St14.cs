// Stage 14 (starts on Bg08): a four-cell colour code (St14_Input) unlocks the slide Bg02_Rack_03_Slide
// and the cutter behind it (Item2); the cutter opens the box St14_Danbo_01, holding the sharpener
// (Item1); tipping the sharpener with its close-up open rolls out the marble (Item3) the child wants.
using UnityEngine;

static class St14
{
	[Scene("st14")]
	static void Build()
	{
		StageKit<ManagerSt14> k = new StageKit<ManagerSt14>();
		ManagerSt14 gm = k.GM;
		k.Room("St14_Child");
		k.Collectible("Collection_14", k.Wall("Bg10"));
		gm.collection_14 = k.Room("St14_Got_14", "Bg10", false, false);
		gm.collection_15 = k.Room("St14_Got_15", "Bg10", false, false);

		// The colour code: Input_01..04 turn colour per tap, Btn_Ok checks.
		gm.st14_input = k.Room("St14_Input");
		GameObject up = k.CloseUp("St14_Input");
		gm.input.num = new int[4];
		gm.input.sprt = k.Keys(up, 4);
		gm.input.ok = k.Add("Btn_Ok", up);

		// The slide (locked by ec_lock) and the cutter behind it, both freed by the code.
		gm.bg02_slide = k.Find("Bg02_Rack_03_Slide");
		gm.bg02_slide.GetComponent<Collider>().enabled = false;
		gm.Item2 = k.Pickup(2, "st14_item_cutter", gm.bg02_slide);
		gm.Item2.GetComponent<Collider>().enabled = false;

		// The taped box; cut open, it shows the sharpener.
		gm.st14_danbo_01 = k.Room("St14_Danbo_01", "Bg02");
		gm.st14_danbo_02 = k.Room("St14_Danbo_02", "Bg02", false, false);
		k.Pickup(1, "st14_item_sharpener", gm.st14_danbo_02);

		// The sharpener's close-up: the toothpick in it; the tilt clip rolls the marble out.
		GameObject sharpener = k.CloseUp("st14_item_sharpener");
		k.Add("Up_Stick", sharpener);
		gm.st14_anim = sharpener.AddComponent<Animation>();
		Clip tilt = sharpener.AddComponent<Clip>();
		tilt.clip = "st14_stick_anim";
		tilt.shows = k.Pickup(3, "st14_item_marble", sharpener, false);
	}
}
