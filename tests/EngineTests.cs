using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Rules of the engine stand-in that every job rests on.
public class EngineTests
{
	class Probe : MonoBehaviour
	{
		public List<string> seen = new List<string>();
		public Probe other;
		void Awake() { seen.Add("Awake:" + (other != null)); }
		void Start() { seen.Add("Start"); }
		void Update() { seen.Add("Update"); }
		void OnMouseDown() { seen.Add("Down"); }
		public IEnumerator Count(string tag)
		{
			for (int i = 0; ; i++)
			{
				seen.Add(tag + i);
				yield return new WaitForSeconds(0.5f);
			}
		}
	}

	static Probe Make(string name, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(0, 0, z);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<Probe>();
	}

	[Fact]
	public void SceneLoadWakesAfterWiringAndDestroysTheOldScene()
	{
		Engine.Reset();
		Probe kept = null, built = null;
		Engine.SceneBuilder = name =>
		{
			built = Make(name, 0);
			built.other = built;
			if (kept == null) { kept = Make("Kept", 1); Object.DontDestroyOnLoad(kept.gameObject); }
		};
		Engine.LoadScene("One");
		Probe first = built;
		Assert.Equal("Awake:True", first.seen[0]);
		Engine.Frame();
		Assert.Equal(new[] { "Awake:True", "Start", "Update" }, first.seen);

		SceneManager.LoadScene("Two");
		Assert.NotNull(GameObject.Find("One"));
		Engine.Frame();
		Assert.False(first);
		Assert.Null(GameObject.Find("One"));
		Assert.True(kept);
		Assert.Equal("Two", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void CoroutinesStopByNameAndWithTheirObject()
	{
		Engine.Reset();
		Probe p = Make("P", 0);
		p.StartCoroutine("Count", "a");
		p.StartCoroutine(p.Count("b"));
		Engine.Run(0.6f);
		p.StopCoroutine("Count");
		Engine.Run(1f);
		Assert.Equal(new[] { "a0", "b0", "a1", "b1", "b2", "b3" }, p.seen.FindAll(s => s.Length == 2));
		p.gameObject.SetActive(false);
		Engine.Run(1f);
		Assert.DoesNotContain("b4", p.seen);
	}

	[Fact]
	public void TapsHitTheNearestActiveColliderOnly()
	{
		Engine.Reset();
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		Probe back = Make("Back", 0), front = Make("Front", -1);
		Engine.MousePosition = Camera.main.WorldToScreenPoint(Vector3.zero);
		Engine.MouseHeld = true;
		Engine.Frame();
		Engine.MouseHeld = false;
		Engine.Frame();
		front.gameObject.SetActive(false);
		Engine.MouseHeld = true;
		Engine.Frame();
		Assert.Single(front.seen, "Down");
		Assert.Single(back.seen, "Down");
		Assert.Equal(2, front.seen.FindAll(s => s == "Update").Count);
	}

	[Fact]
	public void PrefsSurviveARestartThroughTheirFile()
	{
		Engine.PrefsFile = System.IO.Path.GetTempFileName();
		try
		{
			Engine.Reset();
			PlayerPrefs.SetInt("StageNo", 3);
			PlayerPrefs.SetString("ClearStage3", "Clear");
			Engine.Reset();
			Assert.Equal(3, PlayerPrefs.GetInt("StageNo"));
			Assert.Equal("Clear", PlayerPrefs.GetString("ClearStage3", "not"));
			Assert.Equal("not", PlayerPrefs.GetString("ClearStage4", "not"));
		}
		finally
		{
			System.IO.File.Delete(Engine.PrefsFile);
			Engine.PrefsFile = null;
		}
	}
}
