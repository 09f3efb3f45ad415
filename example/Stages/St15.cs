// Stage 15 (starts on Bg11): the magnet (Item2) and the rod (Item3) make the magnet stick (item 5),
// which lifts the metal insect (item 6) off St15_Insect; six panels in the frame (St15_Frame),
// checked on every tap, open it on the brush (Item4) the child wants. The note (Item1) hints.
using UnityEngine;

static class St15
{
	[Scene("st15")]
	static void Build()
	{
		StageKit<ManagerSt15> k = new StageKit<ManagerSt15>();
		ManagerSt15 gm = k.GM;
		k.Room("St15_Child");
		// The collectible answers to the name the controller switches on.
		k.Collectible("Collection_14", k.Wall("Bg09"));
		gm.collection_14 = k.Room("St15_Got_14", "Bg09", false, false);
		gm.collection_15 = k.Room("St15_Got_15", "Bg09", false, false);

		k.Pickup(1, "st15_item_note");
		k.Pickup(2, "st15_item_magnet");
		k.Add("Up_Magnet", k.CloseUp("st15_item_magnet"));
		k.Pickup(3, "st15_item_rod");
		k.Add("Up_Stick", k.CloseUp("st15_item_rod"));
		k.CloseUp("st15_item_stick");
		k.CloseUp("st15_item_insect");
		gm.st15_insect = k.Room("St15_Insect");

		// The frame: panels Input_01..06 with 2 or 3 faces each (one shown), its wings and, once
		// open, the open halves and the brush.
		k.Room("St15_Frame");
		GameObject frame = k.CloseUp("St15_Frame");
		gm.input.num = new int[6];
		gm.input.sprt = k.Keys(frame, 6);
		int[] faces = { 2, 3, 2, 2, 3, 2 };
		for (int i = 0; i < 6; i++)
		{
			GameObject[] face = new GameObject[faces[i]];
			for (int f = 0; f < faces[i]; f++) face[f] = k.Add("Panel_0" + (i + 1) + "_" + f, gm.input.sprt[i], f == 0, false);
			k.Set("input.sprt" + (i + 1), face);
		}
		gm.wing01 = k.Add("Up_Wing_01", frame, true, false);
		gm.wing02 = k.Add("Up_Wing_02", frame, true, false);
		gm.open01 = k.Add("Up_Open_01", frame, false, false);
		gm.open02 = k.Add("Up_Open_02", frame, false, false);
		gm.Item4 = k.Pickup(4, "st15_item_brush", frame, false);
	}
}
