// Stage 1: the intro, then the tutorial pages (opened by the first back press), then the towel
// on the start wall: tapped, it swaps for a second towel that fades out and the stage is cleared.
using UnityEngine;

static class St01
{
	[Scene("st01")]
	static void Build()
	{
		StageKit<ManagerSt01> k = new StageKit<ManagerSt01>();
		ManagerSt01 gm = k.GM;
		k.Collectible("Collection_01");

		// The tutorial: a UI panel with two pages (PageNext, PageBack, PageClose).
		GameObject tuto = k.Make("Tutorial", k.UIRoot, k.UIRoot.transform.position, false);
		gm.tuto.obj = tuto;
		gm.tuto.Pg1 = k.UI<UI2DSprite>("Tutorial_Page_01", tuto, false).gameObject;
		gm.tuto.Pg2 = k.UI<UI2DSprite>("Tutorial_Page_02", tuto, false).gameObject;
		k.Button("Tutorial_Next", "PageNext", gm.tuto.Pg1);
		k.Button("Tutorial_Back", "PageBack", gm.tuto.Pg2);
		k.Button("Tutorial_Close", "PageClose", tuto);

		gm.towel_01 = k.Room("St01_Towel_01");
		gm.towel_02 = k.Room("St01_Towel_02", null, false, false);
	}
}
