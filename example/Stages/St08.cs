// Stage 8: two buttons (St08_Input) pressed in a six-press order open the door on Bg06. The memo
// (Item1) reads the order once the pen (Item2) has brought out the hint (St08_Hint).
using UnityEngine;

static class St08
{
	[Scene("st08")]
	static void Build()
	{
		StageKit<ManagerSt08> k = new StageKit<ManagerSt08>();
		k.Collectible("Collection_08");
		ManagerSt08 gm = k.GM;
		k.Pickup(1, "st08_item_memo");
		k.Pickup(2, "st08_item_pen", k.Find("Bg01_Rack_02_Open"));

		gm.st08_input = k.Room("St08_Input");
		GameObject up = k.CloseUp("St08_Input");
		k.Set("input.num", "");
		k.Set("input.sprt", k.Keys(up, 2));

		// The hint fades in (from alpha 0) inside the close-up of the spot tapped with the pen.
		k.Room("St08_Hint", "Bg03");
		gm.st08_hint = k.Add("Up_Hint", k.CloseUp("St08_Hint"), true, false);
		gm.st08_hint.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

		gm.bg06_door = k.Find("Bg06_Door");
		gm.bg06_door.GetComponent<Collider>().enabled = false;
	}
}
