using UnityEngine;

public class CapTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	
	
	}
	
	void ScreenShot(){
		// The screenshot is written inside the data folder, next to the assets.
		Application.CaptureScreenshot(Application.dataPath + "/screenshotz.png");
	}
}
