// Stand-in for the maker's server libraries (PostData, DataTransmission, PublicMethod,
// ServerExamination) and for the game's server itself (GameServer), which answers the WWW
// requests in-process. No network is used and no fixed address is reached: the server's base
// address comes from the GAME_SERVER_URL environment variable and defaults to this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace ActTransmission
{
	/// <summary>
	/// One log entry for the server, such as "clearstage" 5.
	/// </summary>
	public class PostData
	{
		public string key;
		public int value;

		public PostData(string key, int value)
		{
			this.key = key;
			this.value = value;
		}
	}

	public static class DataTransmission
	{
		/// <summary>
		/// Posts the entry as a form to the server's log page and waits for the reply; with
		/// logReply the reply is logged.
		/// </summary>
		public static IEnumerator LogToServer(bool logReply, PostData data)
		{
			WWWForm form = new WWWForm();
			form.AddField(data.key, data.value);
			WWW www = new WWW(ServerExamination.BaseURL + GameServer.LogPage, form);
			yield return www;
			if (logReply) Debug.Log("[server] reply " + www.text);
		}
	}
}

// Namespaces the game's files name in their usings; nothing of theirs is used.
namespace Beltelio
{
	internal static class NamespaceMarker { }
}

namespace ConstellationLib.AdSupport
{
	internal static class NamespaceMarker { }
}

namespace ConstellationLib.AdSupport.Controller
{
	internal static class NamespaceMarker { }
}

public static class PublicMethod
{
	/// <summary>
	/// The parts joined into one string.
	/// </summary>
	public static string StringBuild(params object[] parts)
	{
		StringBuilder sb = new StringBuilder();
		foreach (object part in parts) sb.Append(part);
		return sb.ToString();
	}
}

public static class ServerExamination
{
	public const string DefaultURL = "http://127.0.0.1:8080";

	/// <summary>
	/// GAME_SERVER_URL when set, else DefaultURL; without a trailing slash.
	/// </summary>
	public static string BaseURL
	{
		get
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(url)) url = DefaultURL;
			return url.TrimEnd('/');
		}
	}
}

/// <summary>
/// The game's server, answering in-process whatever WWW posts: the clear logs are recorded and
/// printed, and the tweet-text page answers a line made from the posted point.
/// </summary>
public static class GameServer
{
	public const string LogPage = "/log.php";
	public const string TweetPage = "/twitter/str_a.php";

	/// <summary>
	/// Every log posted, as "key=value" (for instance "clearstage=5"), oldest first.
	/// </summary>
	public static readonly List<string> PostedLogs = new List<string>();

	public static string Receive(string url, WWWForm form)
	{
		Dictionary<string, string> fields = form != null ? form.fields : new Dictionary<string, string>();
		string path = url;
		int q = path.IndexOf('?');
		if (q >= 0) path = path.Substring(0, q);

		if (path.EndsWith(LogPage))
		{
			foreach (KeyValuePair<string, string> f in fields)
			{
				PostedLogs.Add(f.Key + "=" + f.Value);
				Debug.Log("[server] log " + f.Key + "=" + f.Value);
			}
			return "OK";
		}
		if (path.EndsWith(TweetPage))
		{
			string point;
			if (!fields.TryGetValue("point", out point)) point = "0";
			Debug.Log("[server] tweet text for point " + point);
			return "ステージ" + point + "まで脱出しました！ #脱出ゲーム";
		}
		Debug.Log("[server] no page at " + url);
		return "";
	}

	/// <summary>
	/// For the host and tests: forget the posted logs.
	/// </summary>
	public static void Reset()
	{
		PostedLogs.Clear();
	}
}
