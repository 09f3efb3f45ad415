// Stage 16 (starts on Bg11): the screwdriver (Item3) opens the doll once its head has been tapped
// fifteen times; the lens inside (item 4) burns the grass open on the collectible toy (Item5),
// which the child (St16_Child) takes. Items 1 and 2, the detergent and the hands only talk or move.
using UnityEngine;

static class St16
{
	[Scene("st16")]
	static void Build()
	{
		StageKit<ManagerSt16> k = new StageKit<ManagerSt16>();
		ManagerSt16 gm = k.GM;
		k.Pickup(1, "st16_item_stone", k.Wall("Bg09"));
		k.Pickup(2, "st16_item_leaf", k.Wall("Bg10"));
		k.Pickup(3, "st16_item_driver");

		// The doll: the head is tapped, the hands bob; the body answers once head and cover are gone.
		k.Room("St16_Doll");
		GameObject doll = k.CloseUp("St16_Doll");
		gm.st16_head = k.Add("Up_Head", doll);
		gm.st16_dummy = k.Add("Up_Doll_Dummy", doll, true, false);
		gm.st16_body = k.Add("Up_Doll", doll);
		gm.st16_body.GetComponent<Collider>().enabled = false;
		gm.st16_doll = k.Add("Up_Doll_Glass", doll, true, false);
		gm.st16_Hand_01 = k.Add("Up_Hand_01", doll);
		gm.st16_Hand_02 = k.Add("Up_Hand_02", doll);
		k.CloseUp("st16_item_glass");

		// The detergent box flips between its two faces.
		k.Room("St16_Detergent", "Bg10");
		GameObject deter = k.CloseUp("St16_Detergent");
		gm.st16_deter_01 = k.Add("Up_Detergent_01", deter);
		gm.st16_deter_02 = k.Add("Up_Detergent_02", deter, false);

		// The grass opens (St16_Grass) only with the lens; the toy in it is the collectible.
		k.Room("St16_Dummy_Grass");
		gm.Collection = k.Pickup(5, "st16_item_toy", k.CloseUp("St16_Grass"));
		k.Room("St16_Child");
	}
}
