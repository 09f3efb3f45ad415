// Stage 3: the tape (Item1, start wall) seals the box on Bg02; tilting the device left there
// drops the key (Item2) out of it; the key opens the keyhole on Bg03, which frees the closet.
using UnityEngine;

static class St03
{
	[Scene("st03")]
	static void Build()
	{
		StageKit<ManagerSt03> k = new StageKit<ManagerSt03>();
		ManagerSt03 gm = k.GM;
		k.Collectible("Collection_03");
		k.Pickup(1, "st03_item_tape");

		// The box, open then taped (its close-up shows the box text), and the key inside it.
		gm.st03_danbo_01 = k.Room("St03_Danbo_01", "Bg02");
		gm.st03_danbo_02 = k.Room("St03_Danbo_02", "Bg02", false);
		gm.st03_danbo_02.AddComponent<Animation>();
		k.CloseUp("St03_Danbo_02");
		gm.Item2 = k.Pickup(2, "st03_item_key", k.Wall("Bg02"));
		gm.Item2.GetComponent<Collider>().enabled = false;

		// The keyhole on the closet; the closet answers once the key is used.
		gm.keyhole = k.Room("St03_KeyHole", "Bg03");
		gm.bg03_closet = k.Find("Bg03_Closet");
		gm.bg03_closet.GetComponent<Collider>().enabled = false;
	}
}
