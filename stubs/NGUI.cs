// Stand-in for NGUI, the UI toolkit the scenes' widgets come from: sprites, labels, tweens,
// anchors, the popup list and the language setting. Plain working replacements that keep their
// values; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top }
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public class AnchorPoint
	{
		public int absolute;
	}

	public Color color = Color.white;
	public Pivot pivot;
	public AnchorPoint topAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();

	int mWidth = 100;
	int mHeight = 100;
	AspectRatioSource mKeep = AspectRatioSource.Free;
	float mAspect = 1f;

	/// <summary>
	/// With BasedOnWidth the height follows, keeping the proportions the widget had when the
	/// ratio was locked.
	/// </summary>
	public int width
	{
		get { return mWidth; }
		set
		{
			mWidth = value;
			if (mKeep == AspectRatioSource.BasedOnWidth && mAspect > 0f) mHeight = Round(mWidth / mAspect);
		}
	}

	/// <summary>
	/// With BasedOnHeight the width follows: a 40x80 widget given height 52 becomes 26x52.
	/// </summary>
	public int height
	{
		get { return mHeight; }
		set
		{
			mHeight = value;
			if (mKeep == AspectRatioSource.BasedOnHeight) mWidth = Round(mHeight * mAspect);
		}
	}

	public Vector2 localSize
	{
		get { return new Vector2(mWidth, mHeight); }
	}

	public AspectRatioSource keepAspectRatio
	{
		get { return mKeep; }
		set
		{
			mKeep = value;
			if (value != AspectRatioSource.Free && mHeight != 0) mAspect = (float)mWidth / mHeight;
		}
	}

	/// <summary>
	/// Shown only while the widget is enabled on an active object.
	/// </summary>
	public bool isVisible
	{
		get { return enabled && gameObject.activeInHierarchy; }
	}

	public virtual void MakePixelPerfect()
	{
	}

	static int Round(float v)
	{
		return (int)Math.Round(v, MidpointRounding.AwayFromZero);
	}
}

/// <summary>
/// What an atlas knows of one sprite.
/// </summary>
public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UISprite : UIWidget
{
	public string spriteName;

	/// <summary>
	/// The sprite of that name; its size is the blank placeholder's the host registered in
	/// Engine.Assets under the same name, else 100 x 100 like any blank sprite.
	/// </summary>
	public UISpriteData GetAtlasSprite()
	{
		UISpriteData data = new UISpriteData();
		data.name = spriteName;
		data.width = 100;
		data.height = 100;
		UnityEngine.Object asset;
		if (spriteName != null && Engine.Assets.TryGetValue(spriteName, out asset))
		{
			Sprite sprite = asset as Sprite;
			if (sprite != null)
			{
				data.width = (int)sprite.width;
				data.height = (int)sprite.height;
			}
		}
		return data;
	}

	/// <summary>
	/// The sprite's own size, whatever the aspect setting.
	/// </summary>
	public override void MakePixelPerfect()
	{
		UISpriteData data = GetAtlasSprite();
		AspectRatioSource keep = keepAspectRatio;
		keepAspectRatio = AspectRatioSource.Free;
		width = data.width;
		height = data.height;
		keepAspectRatio = keep;
	}
}

public class UI2DSprite : UIWidget
{
}

public class UILabel : UIWidget
{
	public string text = "";
}

/// <summary>
/// Plays from the start value to the end value over duration seconds, a step each frame once
/// enabled, then disables itself and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;

	public float tweenFactor
	{
		get { return mFactor; }
	}

	void Update()
	{
		mFactor = duration > 0f ? Math.Min(1f, mFactor + Time.deltaTime / duration) : 1f;
		Sample(mFactor);
		if (mFactor < 1f) return;
		enabled = false;
		foreach (EventDelegate d in new List<EventDelegate>(onFinished)) d.Execute();
	}

	/// <summary>
	/// Back to the start value; the next enable plays the whole way again.
	/// </summary>
	public void ResetToBeginning()
	{
		mFactor = 0f;
		Sample(0f);
	}

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget == null) return;
		Color c = widget.color;
		widget.color = new Color(c.r, c.g, c.b, Mathf.Lerp(from, to, factor));
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = new Vector3(
			Mathf.Lerp(from.x, to.x, factor),
			Mathf.Lerp(from.y, to.y, factor),
			Mathf.Lerp(from.z, to.z, factor));
	}
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset;
}

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public void Execute()
	{
		if (mCallback != null) mCallback();
	}

	/// <summary>
	/// Adds the callback unless the list has it already.
	/// </summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list)
		{
			if (d.mCallback == callback) return d;
		}
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}
}

public class UIPopupList : MonoBehaviour
{
	/// <summary>
	/// The list whose onChange is running.
	/// </summary>
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string mValue;

	/// <summary>
	/// Choosing a value raises onChange with current set to this list.
	/// </summary>
	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			UIPopupList old = current;
			current = this;
			foreach (EventDelegate d in new List<EventDelegate>(onChange)) d.Execute();
			current = old;
		}
	}
}

public static class Localization
{
	public static string[] knownLanguages = { "Japanese", "English" };
	public static string language = "Japanese";
}
