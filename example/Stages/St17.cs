// Stage 17: the spoon (Item1) digs the memo (item 2) out of the sand; opened from its slot, the
// memo's dust (Up_Dust, tagged "Touch") is scrubbed off with one-finger strokes to show which of the
// nine bars (St17_Input) to light. Solved, the third rack on Bg01 answers and ends the stage.
using UnityEngine;

static class St17
{
	[Scene("st17")]
	static void Build()
	{
		StageKit<ManagerSt17> k = new StageKit<ManagerSt17>();
		ManagerSt17 gm = k.GM;
		k.Pickup(1, "st17_item_spoon");
		gm.st17_sand = k.Room("St17_Sand");

		// The memo's close-up: the dust covers the whole memo, so a stroke stays on it.
		GameObject dust = k.Add("Up_Dust", k.CloseUp("st17_item_memo"));
		dust.tag = "Touch";
		dust.GetComponent<BoxCollider>().size = new Vector3(5, 5, 1);
		dust.transform.position = k.Find("st17_item_memo").transform.position + new Vector3(0, 0, -0.1f);
		gm.st17_dust = dust.GetComponent<SpriteRenderer>();

		// Nine bars, each dark or red, and the OK button.
		gm.st17_input = k.Room("St17_Input");
		GameObject up = k.CloseUp("St17_Input");
		gm.input.num = new int[9];
		gm.input.sprt = k.Keys(up, 9);
		gm.input.ok = k.Add("Btn_Ok", up);

		gm.rack_03 = k.Find("Bg01_Rack_03");
		gm.rack_03.GetComponent<Collider>().enabled = false;
		k.Collectible("Collection_17", k.Wall("Bg05"));
	}
}
