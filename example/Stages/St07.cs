// Stage 7: Item1 (a stick) moves the shoes (St07_Shoes_01), after which the box (St07_Obj_01)
// opens and ends the stage. All on the start wall.
using UnityEngine;

static class St07
{
	[Scene("st07")]
	static void Build()
	{
		StageKit<ManagerSt07> k = new StageKit<ManagerSt07>();
		k.Collectible("Collection_07");
		ManagerSt07 gm = k.GM;
		k.Pickup(1, "st07_item_stick");
		gm.stick_dummy = k.Room("St07_Stick_Dummy", null, true, false);

		gm.st06_shoes_01 = k.Room("St07_Shoes_01");
		gm.st06_shoes_02 = k.Room("St07_Shoes_02", null, false, false);
		gm.st06_obj_01 = k.Room("St07_Obj_01");
		gm.st06_obj_02 = k.Room("St07_Obj_02", null, false, false);
	}
}
