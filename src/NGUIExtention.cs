using UnityEngine;

public static class NGUIExtention
{
	// Shows or hides the widget by its GameObject.
	public static void SetActive(this UISprite sprite, bool active)
	{
		sprite.gameObject.SetActive(active);
	}
}
