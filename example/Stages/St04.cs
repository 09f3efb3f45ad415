// Stage 4: under the seat (St04_Seat close-up, Up_Seat) lies a coin; the coin opens the keyhole,
// which frees the rack Bg01_Rack_03 and ends the stage. All on the start wall.
using UnityEngine;

static class St04
{
	[Scene("st04")]
	static void Build()
	{
		StageKit<ManagerSt04> k = new StageKit<ManagerSt04>();
		ManagerSt04 gm = k.GM;
		k.Collectible("Collection_04");

		// Things that only talk.
		k.Room("St04_Choco_01");
		k.Room("St04_Choco_02");
		gm.st04_hand = k.Room("St04_Hand");

		// The seat: its close-up holds the cushion that hides the coin (hidden once lifted).
		k.Room("St04_Seat");
		gm.st04_seat = k.Add("Up_Seat", k.CloseUp("St04_Seat"));
		k.CloseUp("st04_item_coin");

		gm.st04_keyhole = k.Room("St04_KeyHole");
		gm.rack_03 = k.Find("Bg01_Rack_03");
		gm.rack_03.GetComponent<Collider>().enabled = false;
	}
}
