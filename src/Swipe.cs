/*
 * Tracks a single-finger swipe that starts on a collider tagged "Touch". It records the start,
 * keeps the offset while the finger moves, and logs the dominant direction on release. Touches
 * whose ray hits nothing, and multi-touch input, are ignored.
 */
using UnityEngine;

public class Swipe : MonoBehaviour 
{
	public Vector2 start_pos;
	public Vector2 direction_pos;
	public Vector2 end_pos;
	
	public bool cont_flg { get; set; }
	
	// Update is called once per frame
	void Update () 
	{
		Processing();
	}
	
	void Processing()
	{
		if( Input.touchCount == 1 )
		{
			Touch touch = Input.GetTouch(0);
			Ray tapray = Camera.main.ScreenPointToRay(touch.position); 
			RaycastHit hit;
			
			//レイを飛ばせるなら
			if( Physics.Raycast(tapray, out hit , Mathf.Infinity) )
			{
				//移動物体ならば
				if( hit.collider.tag == "Touch" )
				{
					switch( touch.phase )
					{
					case TouchPhase.Began:
						cont_flg = true;
						direction_pos = Vector2.zero;
						//後々のtouchend用に始点座標を記録
						start_pos = touch.position;
						break;
				
					//スワイプ中
					case TouchPhase.Moved:
					//方向と速さを計算
						direction_pos = touch.position - start_pos;
						break;

					//スワイプ終了
					case TouchPhase.Ended:
						cont_flg = false;
						end_pos = touch.position;
						Check ();
						break;
					}
				}
				//移動物体以外に当たったら移動速度計算中止
				else
				{
					// Moving off the tagged object mid-swipe ends tracking and classifies the
					// offset reached so far.
					if( cont_flg == true){
						cont_flg = false;
						Check ();
					}
				}
			}
		}
	}

	void Check()
	{
		// The larger axis wins: an offset of (30, -10) logs Right and (5, -40) logs Down. Equal
		// magnitudes, including the zero offset of a tap, log nothing.
		if(Mathf.Abs(direction_pos.y) < Mathf.Abs(direction_pos.x))
		{
			if(0 < direction_pos.x)
			{
				Debug.Log("Flick : Right");
			}
			else
			{
				Debug.Log("Flick : Left");
			}	
		}
		else if (Mathf.Abs(direction_pos.x) < Mathf.Abs(direction_pos.y))
		{
			if(0 < direction_pos.y)
			{
				Debug.Log("Flick : Up");
			}
			else
			{
				Debug.Log("Flick : Down");
			}
		}
    
	}


}
