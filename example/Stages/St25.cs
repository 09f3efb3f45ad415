// Stage 25: item 1 cuts the mold off the medal input, three medals (two in the bag) set in the
// right order open the way to the child; with every earlier collectible saved, piece 25 (item 5)
// shows too, and the child given it leads to the second ending.
using UnityEngine;

static class St25
{
	[Scene("st25")]
	static void Build()
	{
		StageKit<ManagerSt25> k = new StageKit<ManagerSt25>();
		ManagerSt25 gm = k.GM;
		k.Pickup(1, "st25_item_cutter");
		gm.mold = k.Room("St25_Mold");
		gm.st25_input = k.Room("St25_Input");
		gm.st25_input.GetComponent<Collider>().enabled = false;

		k.Room("St25_Bag");
		GameObject bag = k.CloseUp("St25_Bag");
		k.Pickup(2, "st25_item_medal_01", bag);
		k.Pickup(3, "st25_item_medal_02", bag);
		k.Pickup(4, "st25_item_medal_03");

		// The three medal slots: empty (renderer off) until a medal is set in one.
		GameObject up = k.CloseUp("St25_Input");
		GameObject[] slots = k.Keys(up, 3);
		foreach (GameObject slot in slots)
		{
			slot.AddComponent<SpriteManager>().sprite = new[] { new Sprite("st25_item_medal_01"), new Sprite("st25_item_medal_02"), new Sprite("st25_item_medal_03") };
			slot.GetComponent<SpriteRenderer>().enabled = false;
		}
		gm.Input_01 = slots[0];
		gm.Input_02 = slots[1];
		gm.Input_03 = slots[2];
		gm.input_ok = k.Add("Btn_Ok", up);

		// Shown when the medals are right: the way to the child, and piece 25 if all others are saved.
		gm.st25_open = k.Room("St25_Open", null, false, false);
		k.Add("St25_Child", gm.st25_open);
		gm.collection_25 = k.Pickup(5, "st25_item_piece", null, false);
	}
}
