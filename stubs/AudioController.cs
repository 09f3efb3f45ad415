// Stand-in for the audio toolkit's static AudioController: there is no sound device, so it
// logs what would sound and remembers the music that plays.
using UnityEngine;

public static class AudioController
{
	/// <summary>
	/// The music playing now, or null when none.
	/// </summary>
	public static string CurrentMusic { get; private set; }

	public static void Play(string name)
	{
		Debug.Log("[sound] " + name);
	}

	public static void Stop(string name)
	{
		Debug.Log("[sound] stop " + name);
	}

	public static void PlayMusic(string name)
	{
		CurrentMusic = name;
		Debug.Log("[music] " + name);
	}

	public static void StopMusic()
	{
		StopMusic(0f);
	}

	public static void StopMusic(float fadeOut)
	{
		if (CurrentMusic != null)
		{
			Debug.Log("[music] stop " + CurrentMusic + (fadeOut > 0f ? " (fade " + fadeOut + " s)" : ""));
		}
		CurrentMusic = null;
	}

	/// <summary>
	/// For the host and tests: no music.
	/// </summary>
	public static void Reset()
	{
		CurrentMusic = null;
	}
}
