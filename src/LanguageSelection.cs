using UnityEngine;

/// <summary>
/// Sample script showing how easy it is to implement a language selection menu using NGUI and Localization.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]

public class LanguageSelection : MonoBehaviour {
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		// Items are replaced only when languages are known. Otherwise the popup keeps its authored
		// items, but the change handler is still registered.
		if (Localization.knownLanguages != null)
		{
			mList.items.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);

			mList.value = Localization.language;
		}
		EventDelegate.Add(mList.onChange, OnChange);
	}

	/// <summary>
	/// UIPopupList.current is the list raising the event.
	/// </summary>
	void OnChange () { Localization.language = UIPopupList.current.value; }
}
