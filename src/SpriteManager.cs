/*
 * Swaps this object's SpriteRenderer sprite by name, using names cached in Awake; the first match
 * wins, and an unknown name only logs.
 */
using UnityEngine;

public class SpriteManager : MonoBehaviour {

	//スプライト指定次第で切り替え可能に。
	public Sprite[] sprite;
	string[] names;

	void Awake()
	{
		names = new string[sprite.Length];
		for( int i = 0; i < sprite.Length; i++ )
		{
			names[i] = sprite[i].name;
		}
	}

	public void Change(string spritename)
	{
		for( int i = 0; i < sprite.Length; i++ )
		{
			if( names[i] == spritename )
			{
				GetComponent<SpriteRenderer>().sprite = sprite[i];
				return;
			}
		}
		
		Debug.Log("Error: " + spritename + " is not.");
	}

}
