// Stage 10: three dials (45° a tap) unlock the sliding rack on Bg02. Hint: the note (Item1) used
// on the water becomes note 2; tapping a note in either note close-up opens or shuts both books.
using UnityEngine;

static class St10
{
	[Scene("st10")]
	static void Build()
	{
		StageKit<ManagerSt10> k = new StageKit<ManagerSt10>();
		k.Collectible("Collection_10");
		ManagerSt10 gm = k.GM;

		// The dial box and its close-up: Input_01..03 turn, Btn_Ok checks.
		gm.st10_input = k.Room("St10_Input");
		GameObject up = k.CloseUp("St10_Input");
		gm.input.num = new int[3];
		gm.input.sprt = k.Keys(up, 3);
		gm.input.ok = k.Add("Btn_Ok", up);

		// The note in the first drawer, and the water it is used on.
		k.Pickup(1, "st10_item_note_01", k.Find("Bg01_Rack_01_Open"));
		k.Room("St10_Water");
		k.CloseUp("st10_item_note_02");

		// One book in each note's close-up, shut and open; both flip together.
		gm.book_01 = k.Add("Up_Note_01", k.Find("st10_item_note_01"));
		gm.book_01_open = k.Add("Up_Note_01_Open", k.Find("st10_item_note_01"), false, false);
		gm.book_02 = k.Add("Up_Note_02", k.Find("st10_item_note_02"));
		gm.book_02_open = k.Add("Up_Note_02_Open", k.Find("st10_item_note_02"), false, false);

		// The sliding rack only answers once the dials are solved.
		gm.bg02_slide = k.Find("Bg02_Rack_03_Slide");
		gm.bg02_slide.GetComponent<Collider>().enabled = false;
	}
}
