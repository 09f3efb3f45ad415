/*
 * Stores dialogue as a ScriptableObject asset: each named Data entry lists lines, and each line
 * has a speaker, a screen position, an event string and the text.
 */
using UnityEngine;
using System;


public class TextSetting : ScriptableObject
{
	public Data[] data; 

	[System.Serializable]
	public struct Data
	{
		public string 		name;		//面を識別する名前 ゲーム難易度などでここを読み込ませる、名前以外消すな
		public Parameter[] 	param;      //ここから下は自由
		[System.Serializable]
		public struct Parameter
		{
			public enum Character
			{
				End		= 0,
				System,
				Event,
				ghost_smile,
				ghost_surprise,
				ghost_no,	
				boy,
				girl,
			};
			public enum Position
			{
				Left = 0,
				Right,
				Center
			};
			public Character 	chara;		//キャラの識別用	
			public Position 	pos;
			public string		eve;
			/// <summary>
			/// Shows the text field in the Inspector as a five-line box.
			/// </summary>
			[TextArea (5, 5)]
			public string		text;
		}	
	}
}
