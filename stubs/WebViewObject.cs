// Stand-in for the web view plug-in (WebViewObject): no browser; it keeps its callback, the
// address loaded (logged), its margins and whether it shows.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	/// <summary>
	/// What the page would call back with.
	/// </summary>
	public Action<string> Callback { get; private set; }

	public string Url { get; private set; }

	public bool Visible { get; private set; }

	/// <summary>
	/// Left, top, right, bottom, in pixels.
	/// </summary>
	public int[] Margins { get; private set; }

	public void Init(Action<string> cb)
	{
		Callback = cb;
	}

	public void LoadURLWithData(string url)
	{
		Url = url;
		Debug.Log("[webview] load " + url);
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		Margins = new int[] { left, top, right, bottom };
	}

	public void SetVisibility(bool v)
	{
		Visible = v;
	}
}
