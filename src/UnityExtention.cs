using UnityEngine;

public static class UnityExtention
{
	public static void Disable(this GameObject obj)
	{
		obj.SetActive(false);
	}

	// Keeps r, g and b, and sets only the alpha.
	public static void SetColor(this SpriteRenderer sprite, float alpha)
	{
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
	}
}
