// Stand-in for 2D Toolkit's sprite component (tk2dSprite): it keeps the sprite name, color and
// scale it is given and reports its bounds from the sprite's size. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	/// <summary>
	/// The name last given to SetSprite (null until then).
	/// </summary>
	public string spriteName { get; private set; }

	public void SetSprite(string name)
	{
		spriteName = name;
	}

	/// <summary>
	/// Local bounds in world units (100 px each): the size of the sprite on this object's
	/// SpriteRenderer, else of the asset named like the sprite, else a blank 100 x 100, times scale.
	/// </summary>
	public Bounds GetUntrimmedBounds()
	{
		float w = 100f;
		float h = 100f;
		Sprite sprite = null;
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (sr != null) sprite = sr.sprite;
		Object asset;
		if (sprite == null && spriteName != null && Engine.Assets.TryGetValue(spriteName, out asset)) sprite = asset as Sprite;
		if (sprite != null)
		{
			w = sprite.width;
			h = sprite.height;
		}
		return new Bounds(Vector3.zero, new Vector3(w / 100f * scale.x, h / 100f * scale.y, 0f));
	}
}
