// Stand-in for the maker's notice panel (ActPackage) on the title: Display shows its object,
// Close hides it; whether there is something to show is a field the host sets.
using UnityEngine;

public class ActPackage : MonoBehaviour
{
	/// <summary>
	/// Whether there is a notice to show (set by the host).
	/// </summary>
	public bool hasNotice = true;

	public bool EnableDisplay()
	{
		return hasNotice;
	}

	public void Display()
	{
		gameObject.SetActive(true);
		Debug.Log("[notice] display");
	}

	public void Close()
	{
		gameObject.SetActive(false);
		Debug.Log("[notice] close");
	}
}
