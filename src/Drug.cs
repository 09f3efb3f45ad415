/*
 * Lets the player drag this object while two target objects follow it, but only while the derived
 * point stays inside a box. On release, both targets' TweenPosition components restart from
 * wherever the targets stopped.
 */
using UnityEngine;

public class Drug : MonoBehaviour {

	public Vector3 screenPoint;
	public Vector3 offset;
	public GameObject Test_01;
	public GameObject Test_02;
	private float current_x;
	private float current_y;
	private float current_z;
	
	void OnMouseDown () {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // offset keeps the object's world position at press time, and OnMouseDrag adds it to the
        // converted mouse point.
        offset = gameObject.transform.position;
    }
	
	void OnMouseUp () {
		TweenPosition tp = Test_01.GetComponent<TweenPosition>();
		TweenPosition tp2 = Test_02.GetComponent<TweenPosition>();
		// On release, both tweens restart from the last position inside the box, so they play
		// back from where the targets stopped.
		tp.from = Test_01.transform.localPosition;
		tp2.from = Test_02.transform.localPosition;
		tp.ResetToBeginning();
		tp2.ResetToBeginning();
		tp.enabled = true;
		tp2.enabled = true;

	}
	
	 void OnMouseDrag(){

        // Using screenPoint.z keeps the converted point at the object's original depth from the
        // camera.
        Vector3 curPose = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curPose) + offset;


		// World coordinates are scaled by 10 and shifted, so x = 6.4 maps to 0. Points outside ±50
		// by ±35 are ignored, and the targets keep their last position inside the box.
		current_x = curPosition.x*10-64;
		current_y = curPosition.y*10-96;
		current_z = curPosition.z;
		if(current_x < 50 && current_x > -50 && current_y < 35 && current_y > -35){

			Test_01.transform.localPosition = new Vector3(current_x,current_y,current_z);
			Test_02.transform.localPosition = new Vector3(current_x,current_y,current_z);
		}
  
	}
}
