/*
 * Posts the saved MyScore to a server, waits for the reply text, then opens a tweet intent with
 * that text as the message.
 */
using UnityEngine;
using System.Collections;

public class TwitterBtn : MonoBehaviour {

	// Use this for initialization
	void start () {
	
	}
	void SendTwitterBtn () {

		StartCoroutine(sendTwitter());

	}

	public IEnumerator sendTwitter(){

		string getMessageUrl = "http://game-server.example/prison/twitter/str_a.php";

		WWWForm form = new WWWForm();
		form.AddField("com",0);
		form.AddField("point",PlayerPrefs.GetInt("MyScore"));

		WWW www = new WWW(getMessageUrl,form);
		yield return www;
		Debug.Log(www.text);
		string FORMAT = "https://twitter.com/intent/tweet?&text={0}";
		// EscapeURL keeps spaces and symbols in the reply from breaking the query string.
		string url = string.Format(FORMAT, WWW.EscapeURL(www.text));
		Application.OpenURL(url);
	}
}
