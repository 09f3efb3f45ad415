// Stage 12: two buttons pressed in the order 2 1 1 2 2 1 take the box away and free the rack on
// Bg06, which holds the flashlight (Item1); used on the dark corner it brings out the child hiding
// there, who ends the stage. Hint: the controller's close-up flashes the order on its two lamps.
using UnityEngine;

static class St12
{
	[Scene("st12")]
	static void Build()
	{
		StageKit<ManagerSt12> k = new StageKit<ManagerSt12>();
		k.Collectible("Collection_12");
		ManagerSt12 gm = k.GM;

		// The button box and its close-up: Input_01 and Input_02, checked on the sixth press.
		gm.st12_input = k.Room("St12_Input");
		gm.input.num = "";
		gm.input.sprt = k.Keys(k.CloseUp("St12_Input"), 2);

		// The controller: its close-up's button flashes the two lamps.
		k.Room("St12_Controller");
		GameObject ctrl = k.CloseUp("St12_Controller");
		gm.controller_btn = k.Add("Up_Controller", ctrl);
		gm.hint_01 = k.Add("St12_Hint_01", ctrl, true, false);
		gm.hint_02 = k.Add("St12_Hint_02", ctrl, true, false);

		// The rack answers once the box is solved; the flashlight lies inside it.
		gm.bg06_rack = k.Find("Bg06_Rack");
		gm.bg06_rack.GetComponent<Collider>().enabled = false;
		k.Pickup(1, "st12_item_light", k.Find("Bg06_Rack_Open"));

		// The dark corner (tapped with the flashlight), the child hiding in the dark and the light:
		// the light's clip on the corner brings the hidden child out in front of it.
		GameObject corner = k.Room("St12_Child_Dummy", "Bg06");
		GameObject child = k.Room("St12_Child", "Bg06", false);
		child.transform.position = corner.transform.position + new Vector3(0, 0, -0.05f);
		gm.st12_child = child.GetComponent<SpriteRenderer>();
		gm.st12_child.color = new Color(0, 0, 0);
		gm.st12_anim = corner.AddComponent<Animation>();
		Clip light = corner.AddComponent<Clip>();
		light.clip = "st12_child_anim";
		light.shows = child;
		GameObject dark = k.Make("St12_Dark", child, child.transform.position + new Vector3(0, 0, -0.05f));
		gm.st12_dark = dark.AddComponent<SpriteRenderer>();
		gm.st12_dark.sprite = new Sprite("St12_Dark");
		gm.st12_light = k.Room("St12_Light", "Bg06", false, false);
	}
}
