// The title, opening, stage select and endings, played through the host as typed commands.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the scenes outside the stages (title, opening, stage select and endings), each test on a
/// fresh Host, checking the text lines Host.Run returns together with the widget tints and active
/// flags of objects found by name. Progress is written to PlayerPrefs before Start, through Saved
/// or directly, so the scene loads with it. These tests call h.Run directly rather than Play.Run,
/// so a refused command starting with "? " can be asserted instead of failing the test. A scene
/// change is confirmed by the last output line, which starts with "= " and the scene name after a
/// 2.5 s wait.
/// </summary>
public class SceneTests
{
	/// <summary>
	/// Reads the UIWidget color of the newest object with that name; the tests compare it with
	/// white or read only its alpha.
	/// </summary>
	static Color Tint(string name) { return Play.Obj(name).GetComponent<UIWidget>().color; }
	static string Status(List<string> output) { return output[output.Count - 1]; }

	/// <summary>
	/// The Host is created before the keys are written, and each key stores its own number, e.g.
	/// Saved(1, 2, 3) sets StageNo1=1, StageNo2=2 and StageNo3=3.
	/// </summary>
	static Host Saved(params int[] cleared)
	{
		Host h = new Host();
		foreach (int n in cleared) PlayerPrefs.SetInt("StageNo" + n, n);
		return h;
	}

	[Fact]
	public void TitleShowsProgressAndStarts()
	{
		Host h = Saved(1, 2, 3);
		PlayerPrefs.SetString("Collection_2", "get");
		h.Start("Title");
		// With stages 1-3 saved, character 3 is white and character 4 is not; with only
		// Collection_2 set, piece 2 is white and piece 1 is not.
		Assert.Equal(Color.white, Tint("Chara_03"));
		Assert.NotEqual(Color.white, Tint("Chara_04"));
		Assert.Equal(Color.white, Tint("Piece_02"));
		Assert.NotEqual(Color.white, Tint("Piece_01"));
		Assert.True(Play.Obj("Notice").activeSelf);
		// While the notice is open the menu button is refused; only closing the notice hides it.
		Assert.StartsWith("? no PreMenuOpen button is shown", h.Run("press PreMenuOpen")[0]);
		h.Run("press PreClose");
		Assert.False(Play.Obj("Notice").activeSelf);
		// Opening the collection hides the escape banner, and Collection_Home shows it again.
		Assert.Contains("[ad] escape banner hide", h.Run("press PreCollection"));
		h.Run("press Collection_Next");
		Assert.True(Play.Obj("Page_02").activeInHierarchy && !Play.Obj("Page_01").activeSelf);
		Assert.Contains("[ad] escape banner show", h.Run("press Collection_Home"));
		h.Run("press Title_Start");
		Assert.StartsWith("= Opening", Status(h.Run("wait 2.5")));
	}

	[Fact]
	public void OpeningShowsItsTextsThenStageOne()
	{
		Host h = new Host();
		h.Start("Opening");
		h.Run("wait 2");
		Assert.Equal(1f, Tint("Opening_Text_01").a);
		Assert.Equal(0f, Tint("Opening_Text_02").a);
		// Three presses bring the fourth text to full alpha after a 1 s wait; the fourth press
		// stops the music with a 2 s fade, and 2.5 s later st01 is loaded.
		for (int i = 0; i < 3; i++) h.Run("press OpeningGimmic");
		h.Run("wait 1");
		Assert.Equal(1f, Tint("Opening_Text_04").a);
		Assert.Contains("[music] stop openning (fade 2 s)", h.Run("press OpeningGimmic"));
		Assert.StartsWith("= st01", Status(h.Run("wait 2.5")));
	}

	[Fact]
	public void StageSelectOffersClearedStagesAndTheNext()
	{
		Host h = Saved(1, 2, 3);
		h.Start("Title");
		h.Run("press Title_Select");
		Assert.StartsWith("= StageSelect", Status(h.Run("wait 2.5")));
		for (int n = 1; n <= 5; n++)
		{
			// For Saved(1, 2, 3), buttons 1-4 are active (the three cleared stages plus the next)
			// and the clear marks show only on 1-3, so pressing button 5 is refused.
			Assert.Equal(n <= 4, Play.Obj("Select_Btn_0" + n).activeSelf);
			Assert.Equal(n <= 3, Play.Obj("Select_Clear_0" + n).GetComponent<UISprite>().enabled);
		}
		Assert.StartsWith("? no active object", h.Run("press PreStageSelect Select_Btn_05")[0]);
		h.Run("press PreStageSelect Select_Btn_04");
		Assert.StartsWith("= st04", Status(h.Run("wait 2.5")));
	}

	[Fact]
	public void EndingsShowTheirButtonsAtTheLastStep()
	{
		Host h = new Host();
		h.Start("Ending_01");
		h.Run("wait 1");
		// Ending_01 needs six presses: after five the buttons are still hidden.
		for (int i = 0; i < 5; i++) h.Run("press OpeningGimmic");
		Assert.False(Play.Obj("Ending_Buttons").activeSelf);
		h.Run("press OpeningGimmic");
		Assert.True(Play.Obj("Ending_Buttons").activeSelf);

		h = new Host();
		h.Start("Ending_02");
		h.Run("wait 1");
		for (int i = 0; i < 5; i++) h.Run("press OpeningGimmic");
		// In Ending_02 the ending music starts after five presses and a 1 s wait, and sixteen
		// presses in all show both button groups.
		Assert.Contains("[music] ending", h.Run("wait 1"));
		for (int i = 0; i < 10; i++) h.Run("press OpeningGimmic");
		Assert.False(Play.Obj("Ending_Buttons_01").activeSelf);
		h.Run("press OpeningGimmic");
		Assert.True(Play.Obj("Ending_Buttons_01").activeSelf && Play.Obj("Ending_Buttons_03").activeSelf);
	}
}
