// Stand-in for the ad SDK: the Singleton<T> base, the AdManager the scripts ask for banners,
// rectangle, icon and interstitial ads, the escape banner, the web-view menu, and the ad views
// that receive the bar scripts' messages. No ads are fetched or shown; the calls are logged and
// the state is kept for the host to read.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Instance is the live T in the scenes, or a new object carrying a T when there is none; the
/// same one every time until it is destroyed.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}

/// <summary>
/// Ads are on, as for a player who has paid for nothing. One manager lives across scene loads.
/// </summary>
public class AdManager : Singleton<AdManager>
{
	public static bool IsAd
	{
		get { return true; }
	}

	public static bool IsExclusion { get; set; }

	List<string> banners = new List<string>();

	/// <summary>
	/// The names of the banners showing, in the order they were shown.
	/// </summary>
	public IList<string> ShownBanners
	{
		get { return banners.AsReadOnly(); }
	}

	public bool RectangleShown { get; private set; }

	void Awake()
	{
		if (this != Instance)
		{
			Destroy(this);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}

	public void BannerShow(string name)
	{
		if (!banners.Contains(name)) banners.Add(name);
		Debug.Log("[ad] banner show " + name);
	}

	public void BannerHide(string name)
	{
		banners.Remove(name);
		Debug.Log("[ad] banner hide " + name);
	}

	public void RectangleShow()
	{
		RectangleShow(string.Empty);
	}

	public void RectangleShow(string name)
	{
		RectangleShown = true;
		Debug.Log("[ad] rectangle show" + (string.IsNullOrEmpty(name) ? "" : " " + name));
	}

	public void RectangleHide()
	{
		RectangleHide(string.Empty);
	}

	public void RectangleHide(string name)
	{
		RectangleShown = false;
		Debug.Log("[ad] rectangle hide" + (string.IsNullOrEmpty(name) ? "" : " " + name));
	}

	public void NendBannerHide()
	{
		NendBannerHide(string.Empty);
	}

	public void NendBannerHide(string name)
	{
		Debug.Log("[ad] nend banner hide" + (string.IsNullOrEmpty(name) ? "" : " " + name));
	}

	public void IconHide()
	{
		Debug.Log("[ad] icon hide");
	}

	public void GoodAdShow()
	{
		Debug.Log("[ad] goodad show");
	}

	public void NendInterstitialShow()
	{
		Debug.Log("[ad] nend interstitial show");
	}
}

/// <summary>
/// The title's banner to the maker's other escape games.
/// </summary>
public class AdEscapeBaner : MonoBehaviour
{
	public bool Shown { get; private set; } = true;

	public void Show()
	{
		Shown = true;
		Debug.Log("[ad] escape banner show");
	}

	public void Hide()
	{
		Shown = false;
		Debug.Log("[ad] escape banner hide");
	}
}

public class AdWebViewMenu : MonoBehaviour
{
}

/// <summary>
/// An ad view (the top and bottom views and the web-view icon): BarManager, MenuBarManager and
/// MenuBtn reach it by SendMessage.
/// </summary>
public class AdView : MonoBehaviour
{
	/// <summary>
	/// True once DispStart or AdcpcDisp has started it.
	/// </summary>
	public bool Started { get; private set; }

	public bool Visible { get; private set; }

	void DispStart()
	{
		Started = true;
		Visible = true;
		Debug.Log("[ad] " + name + " start");
	}

	void AdcpcDisp()
	{
		Started = true;
		Visible = true;
		Debug.Log("[ad] " + name + " icon start");
	}

	void VisibilityOn()
	{
		Visible = true;
		Debug.Log("[ad] " + name + " on");
	}

	void VisibilityOff()
	{
		Visible = false;
		Debug.Log("[ad] " + name + " off");
	}

	void iconDestory()
	{
		Visible = false;
		Debug.Log("[ad] " + name + " removed");
		Destroy(gameObject);
	}
}
