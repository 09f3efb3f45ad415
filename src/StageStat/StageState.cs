/*
 * Background index constants with a shared current-stage value, plus selection mode ids.
 */
using UnityEngine;

namespace StageStat
{
	public class Stage
	{
		/// <summary>
		/// Indices run from 0 to 10, so MaxNum (11) is the count and an exclusive upper bound.
		/// </summary>
		public const int Bg01 = 0;
		public const int Bg02 = 1;
		public const int Bg03 = 2;
		public const int Bg04 = 3;
		public const int Bg05 = 4;
		public const int Bg06 = 5;
		public const int Bg07 = 6;
		public const int Bg08 = 7;
		public const int Bg09 = 8;
		public const int Bg10 = 9;
		public const int Bg11 = 10;
		public const int MaxNum = 11;
		
		/// <summary>
		/// Static, so it survives scene loads and is shared by all callers until SetStageState
		/// overwrites it.
		/// </summary>
		static int stage_state = 0;
		
		public static void SetStageState( int arg_stage_state )
		{
			stage_state = arg_stage_state;
		}
		
		public static int GetStageState( )
		{
			return stage_state;
		}
	}
	
	public class SelectMode
	{
		/// <summary>
		/// Numbering starts at 1, and no mode is defined as 0.
		/// </summary>
		public const int Multiple = 1;
		public const int Single = 2;
		public const int Switch = 3;
	}
}
