/*
 * Tracks which background wall is shown, keeping StageStat.Stage's state and the local StagetState
 * in step and toggling the matching ScreenSet object. Walls form two rings: floor 0 cycles Bg01 to
 * Bg07 and floor 1 cycles Bg08 to Bg11. LeftMove and RightMove step around the current ring,
 * calling GM.BgAction with the new wall's number before StageMove swaps the active object.
 * StageWarp jumps straight to Bg01, Bg04, Bg08 or Bg11 and sets the floor, music and in/out
 * buttons, and StageSetUp picks that first wall from GM.StageNum. ScreenSet is indexed by the
 * StageStat.Stage values, so its order must match them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenManager : MonoBehaviour {

	[SerializeField]GameManager GM;
	[SerializeField]GameObject[] ScreenSet;
	public Vector3 TempCenterPos { get; set; }

	public int StagetState { get; set; }
	/// <summary>
	/// Wall state before the last move or warp, passed to StageMove so that wall is deactivated.
	/// </summary>
	public int PrevStageState { get; set; }
	/// <summary>
	/// 0 for the Bg01–Bg07 ring, 1 for Bg08–Bg11; set by StageWarp and read by LeftMove and
	/// RightMove.
	/// </summary>
	public int FloorNum { get; set; }

	static Dictionary<string, int> iy;


	/// <summary>
	/// Starts on Bg01 and records its local position as TempCenterPos, where UpscreenManager
	/// centres close-up objects.
	/// </summary>
	public void InitSetting () {
		StageStat.Stage.SetStageState(StageStat.Stage.Bg01);
		StagetState = StageStat.Stage.GetStageState();

		TempCenterPos = ScreenSet[StageStat.Stage.Bg01].transform.localPosition;

	}

	/// <summary>
	/// Deactivation runs first, so when prevstage equals the current state the object ends up
	/// active.
	/// </summary>
	void StageMove( int prevstage ){
		ScreenSet[prevstage].SetActive(false);
		ScreenSet[StagetState].SetActive(true);
	}

	public void StageSetUp()
	{
		// Stages 13 and 14 start on Bg08, 15 and 16 on Bg11, 23 on Bg04, and every other stage on
		// Bg01.
		switch( GM.StageNum ){
		  case 13:StageWarp("Bg08");break;
		  case 14:StageWarp("Bg08");break;
		  case 15:StageWarp("Bg11");break;
		  case 16:StageWarp("Bg11");break;
		  case 23:
			// The Bg04 branch of StageWarp leaves music alone, so this stage starts its track
			// here.
			AudioController.PlayMusic("bse2");
			StageWarp("Bg04");
			break;
		  default:StageWarp("Bg01");break;
		}
	}

	public void StageWarp(string StageName)
	{

		// Names other than these four change nothing.
		switch( StageName ){
		  case "Bg01":
			FloorNum = 0;
			AudioController.StopMusic();
			AudioController.PlayMusic("bse2");
			// On floor 0 only btn_out is enabled and on floor 1 only btn_in, except Bg04, which
			// disables both.
			GM.Interface.tool.btn_in.enabled = false;
			GM.Interface.tool.btn_out.enabled = true;
			// The previous state is read before the new one is set, so StageMove can deactivate
			// the old wall.
			PrevStageState = StageStat.Stage.GetStageState();
			StageStat.Stage.SetStageState(StageStat.Stage.Bg01);
			StagetState = StageStat.Stage.GetStageState();
			StageMove(PrevStageState);
			GM.BgAction(1);
		  break;

		  case "Bg04":
			FloorNum = 0;
			GM.Interface.tool.btn_in.enabled = false;
			GM.Interface.tool.btn_out.enabled = false;
			PrevStageState = StageStat.Stage.GetStageState();
			StageStat.Stage.SetStageState(StageStat.Stage.Bg04);
			StagetState = StageStat.Stage.GetStageState();
			StageMove(PrevStageState);
			GM.BgAction(4);
		  break;

		  case "Bg08":
			FloorNum = 1;
			AudioController.StopMusic();
			AudioController.PlayMusic("bgs");
			GM.Interface.tool.btn_in.enabled = true;
			GM.Interface.tool.btn_out.enabled = false;
			PrevStageState = StageStat.Stage.GetStageState();
			StageStat.Stage.SetStageState(StageStat.Stage.Bg08);
			StagetState = StageStat.Stage.GetStageState();
			StageMove(PrevStageState);
			GM.BgAction(8);
		  break;

		  case "Bg11":
			FloorNum = 1;
			GM.Interface.tool.btn_in.enabled = true;
			GM.Interface.tool.btn_out.enabled = false;
			PrevStageState = StageStat.Stage.GetStageState();
			StageStat.Stage.SetStageState(StageStat.Stage.Bg11);
			StagetState = StageStat.Stage.GetStageState();
			StageMove(PrevStageState);
			GM.BgAction(11);
		  break;
		}
	}

	public void LeftMove()
	{
		// Going left steps down one wall and wraps Bg01 round to Bg07; BgAction gets the target
		// wall's number.
		if( FloorNum == 0 ){
			PrevStageState = StageStat.Stage.GetStageState();
			switch( StagetState ){
				case StageStat.Stage.Bg01:
					GM.BgAction(7);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg07);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg02:
					GM.BgAction(1);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg01);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg03:
					GM.BgAction(2);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg02);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg04:
					GM.BgAction(3);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg03);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg05:
					GM.BgAction(4);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg04);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg06:
					GM.BgAction(5);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg05);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg07:
					GM.BgAction(6);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg06);
					StagetState = StageStat.Stage.GetStageState();
				break;
				default:
					// No state change here, so the re-read below yields the same wall and
					// StageMove leaves it active.
					Debug.Log("Stage Load Error ----> Staget = " + StagetState);
				break;
			}
			StagetState = StageStat.Stage.GetStageState();
			StageMove(PrevStageState);
		} 
		else if(FloorNum == 1) {
			PrevStageState = StageStat.Stage.GetStageState();
			switch( StagetState){
				// Floor 1 left wraps Bg08 round to Bg11; Bg09 goes to Bg08.
				case StageStat.Stage.Bg08:
					GM.BgAction(11);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg11);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg09:
					GM.BgAction(8);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg08);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg10:
					GM.BgAction(9);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg09);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg11:
					GM.BgAction(10);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg10);
					StagetState = StageStat.Stage.GetStageState();
				break;
				default:
					Debug.Log("Stage Load Error ----> Staget = " + StagetState);
				break;
			}
			StagetState = StageStat.Stage.GetStageState();
			StageMove(PrevStageState);
		}
	}

	public void RightMove()
	{
		// Going right steps up one wall and wraps Bg07 back to Bg01, the reverse of LeftMove.
		if( FloorNum == 0 ){
			PrevStageState = StageStat.Stage.GetStageState();
			switch( StagetState){
				case StageStat.Stage.Bg01:
					GM.BgAction(2);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg02);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg02:
					GM.BgAction(3);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg03);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg03:
					GM.BgAction(4);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg04);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg04:
					GM.BgAction(5);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg05);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg05:
					GM.BgAction(6);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg06);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg06:
					GM.BgAction(7);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg07);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg07:
					GM.BgAction(1);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg01);
					StagetState = StageStat.Stage.GetStageState();
				break;
				default:
					Debug.Log("Stage Load Error ----> Staget = " + StagetState);
				break;
			}
			StagetState = StageStat.Stage.GetStageState();
			StageMove(PrevStageState);
		}
		else if(FloorNum == 1){
			PrevStageState = StageStat.Stage.GetStageState();
			switch( StagetState){
				case StageStat.Stage.Bg08:
					GM.BgAction(9);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg09);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg09:
					GM.BgAction(10);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg10);
					StagetState = StageStat.Stage.GetStageState();
				break;
				case StageStat.Stage.Bg10:
					GM.BgAction(11);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg11);
					StagetState = StageStat.Stage.GetStageState();
				break;
				// Bg11 wraps back to Bg08, closing the floor 1 ring.
				case StageStat.Stage.Bg11:
					GM.BgAction(8);
					StageStat.Stage.SetStageState(StageStat.Stage.Bg08);
					StagetState = StageStat.Stage.GetStageState();
				break;
				default:
					Debug.Log("Stage Load Error ----> Staget = " + StagetState);
				break;
			}
			StagetState = StageStat.Stage.GetStageState();
			StageMove(PrevStageState);
		}
	}

	public void CenterMove(){
	}
}
