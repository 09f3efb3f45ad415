// What an animation clip does in a scene: once the stage plays it, the thing it reveals shows.
using UnityEngine;

public class Clip : MonoBehaviour
{
	public string clip;
	public GameObject shows;

	void Update()
	{
		if (GetComponent<Animation>().playing != clip) return;
		shows.SetActive(true);
		enabled = false;
	}
}
