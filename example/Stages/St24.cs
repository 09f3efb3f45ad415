// Stage 24: the item opens a keyhole that frees Bg01_Rack_03 (a child fades, the dial shows), a
// four-digit dial frees the sliding rack on Bg02 (another child fades, the password panel shows),
// the password typed into its text field frees Bg07_Door, and the door clears the stage.
using UnityEngine;

static class St24
{
	[Scene("st24")]
	static void Build()
	{
		StageKit<ManagerSt24> k = new StageKit<ManagerSt24>();
		ManagerSt24 gm = k.GM;
		k.Pickup(1, "st24_item_orb");
		gm.st24_keyhole = k.Room("St24_KeyHole");
		gm.bg01_rack_03 = Locked(k, "Bg01_Rack_03");
		gm.child_01 = k.Room("St24_Child_01", null, true, false);
		gm.bear_01 = k.Room("St24_Bear_01", null, true, false);
		gm.bear_02 = k.Room("St24_Bear_02", null, true, false);

		// Shown by Bg01_Rack_03: the dial and the memo (its mask wiped with item 1).
		gm.st24_input = k.Room("St24_Input", null, false);
		GameObject dial = k.CloseUp("St24_Input");
		k.Set("input.sprt", k.Keys(dial, 4, "tenkey_num_0", 10));
		k.Set("input.num", new int[4]);
		k.Set("input.ok", k.Add("Btn_Ok", dial));
		gm.memo = k.Room("St24_Memo", null, false);
		gm.mask_01 = k.Add("Up_Mask", k.CloseUp("St24_Memo"));

		// Bg02: the sliding rack the dial frees, then the password panel and the collectible.
		gm.bg_02_slide = Locked(k, "Bg02_Rack_03_Slide");
		gm.child_02 = k.Room("St24_Child_02", "Bg02", true, false);
		gm.bear_03 = k.Room("St24_Bear_03", "Bg02", true, false);
		gm.st24_pass = k.Room("St24_Pass", "Bg02", false);
		k.Add("Pass_Ok", k.CloseUp("St24_Pass"));
		gm.password = k.Make("Password", k.UIRoot, k.UIRoot.transform.position, false);
		gm.AnswerText = k.UI<UILabel>("AnswerText", gm.password);
		gm.collection_24 = k.Collectible("Collection_24", k.Wall("Bg02"));
		gm.collection_24.SetActive(false);

		// Bg07: the door the password frees, and the last child.
		gm.bg07_Door = Locked(k, "Bg07_Door");
		gm.child_03 = k.Room("St24_Child_03", "Bg07", true, false);
	}

	// A base-room object whose collider stays off until the stage frees it.
	static GameObject Locked(StageKit k, string name)
	{
		GameObject go = k.Find(name);
		go.GetComponent<Collider>().enabled = false;
		return go;
	}
}
