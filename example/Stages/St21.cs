// Stage 21: four buttons tapped in the order 1-4-3-2 unlock Bg07's door. The pin (Item1) pops the
// balloon, which drops the seal (item 2 st21_item_seat); the seal goes on the manhole.
using UnityEngine;

static class St21
{
	[Scene("st21")]
	static void Build()
	{
		StageKit<ManagerSt21> k = new StageKit<ManagerSt21>();
		ManagerSt21 gm = k.GM;

		k.Pickup(1, "st21_item_pin");
		k.Collectible("Collection_21");

		// The balloon: popped with the pin, it gives the seal.
		k.Room("St21_Balloon");
		gm.st21_balloon = k.Add("Up_Balloon", k.CloseUp("St21_Balloon"));
		k.CloseUp("st21_item_seat");

		// The manhole: the seal shows on it once stuck there.
		k.Room("St21_ManHole");
		GameObject hole = k.CloseUp("St21_ManHole");
		k.Add("Up_ManHole", hole);
		gm.st21_seat = k.Add("Up_ManHole_Seat", hole, false, false);

		// The button box: Input_01..04 light once each, Btn_Ok checks the order.
		gm.st21_input = k.Room("St21_Input");
		GameObject up = k.CloseUp("St21_Input");
		gm.input.sprt = k.Keys(up, 4);
		k.Add("Btn_Ok", up);

		// The door only answers once the order is right.
		gm.bg07_door = k.Find("Bg07_Door");
		gm.bg07_door.GetComponent<Collider>().enabled = false;
	}
}
