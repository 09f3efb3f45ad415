using UnityEngine;

/// <summary>
/// This class has no behaviour. Attaching it to an object changes nothing.
/// </summary>
public class FontPos : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
