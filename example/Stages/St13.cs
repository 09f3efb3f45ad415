// Stage 13 (starts on Bg08): the flashlight's name plate (Up_Name) gives the pin, the pin clears
// the dust in the music box, the window latch turns its screw, the box plays and gives up the key;
// the key opens St13_KeyHole, which frees the rack Bg01_Rack_03 holding the brooch for the child.
using UnityEngine;

static class St13
{
	[Scene("st13")]
	static void Build()
	{
		StageKit<ManagerSt13> k = new StageKit<ManagerSt13>();
		ManagerSt13 gm = k.GM;
		k.Room("St13_Child");
		k.Collectible("Collection_13", k.Wall("Bg10"));

		k.Pickup(1, "st13_item_light");
		k.Add("Up_Name", k.CloseUp("st13_item_light"));
		k.CloseUp("st13_item_pin");
		k.Pickup(2, "st13_item_latch");

		// The music box: dust over its screw hole; the screw shows once turned, and the box plays.
		k.Room("St13_MusicBox");
		GameObject box = k.CloseUp("St13_MusicBox");
		GameObject body = k.Add("Up_MusicBox", box, true, false);
		gm.st13_musicbox = body.AddComponent<Animation>();
		gm.st13_dust = k.Add("St13_Dust", box);
		gm.st13_screw = k.Add("St13_Screw", box);
		gm.st13_screw.GetComponent<Collider>().enabled = false;
		gm.st13_screw.GetComponent<SpriteRenderer>().enabled = false;
		Clip play = body.AddComponent<Clip>();
		play.clip = "st13_musicbox_anim";
		play.shows = k.Pickup(4, "st3_item_key", box, false);

		// The keyhole frees the rack on Bg01; the brooch waits inside it.
		gm.st13_keyhole = k.Room("St13_KeyHole");
		gm.bg01_rack_03 = k.Find("Bg01_Rack_03");
		gm.bg01_rack_03.GetComponent<Collider>().enabled = false;
		k.Pickup(5, "st13_item_brooch", k.Find("Bg01_Rack_03_Open"));
	}
}
