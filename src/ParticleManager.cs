/*
 * Spawns green touch-particle effects while ParticleFlg is set. Update reads the first touch each
 * frame and calls ParticleStart on touch begin and move. ParticleStart counts these calls and
 * instantiates a TouchEffect prefab on every third count, at the touch's world position, parented
 * under ParticleCamera.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour {

	
	private int ParticleCnt;
	private int ParticleOnCnt;
	private GameObject ParticleCamera;
	public bool ParticleFlg;
	private GameObject[] ParticleObj = new GameObject[10];
	// Use this for initialization
	void Start () {
		
		ParticleFlg = true;
		ParticleCamera = GameObject.Find("ParticleCamera");
}
	
	// Update is called once per frame
	void Update () {
		
		if(ParticleFlg)
		{
			if(Input.touchCount !=0)
			{
		
				if(Input.GetTouch(0).phase == TouchPhase.Began )
				{
					// Starting the count at 2 means the first ParticleStart call raises it to 3,
					// so an effect spawns right away.
					ParticleCnt = 2; //初回クリックをパーティクルを生成するように変更
					ParticleStart();
				}
				if(Input.GetTouch(0).phase == TouchPhase.Moved )
				{
					ParticleStart();
				}
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					ParticleCnt = 0;
				}
			
			}
		}
		
	}
	
	void ParticleStart()
	{
		// ParticleCnt cycles from 1 to 19, because reaching 20 resets it to 1. Effects spawn at
		// counts 3, 6, 9, 12, 15 and 18, which is six per cycle.
		if(ParticleCnt<20)
		{
			ParticleCnt++;
			
			if(ParticleCnt == 20)
			{	
				ParticleCnt =1;//0⇒1に変更
			}
			if(ParticleCnt%3 == 0)
			{
				ParticleOnCnt++;
			
			
				// Sorting order and position are set on the loaded prefab before Instantiate, so
				// the clone is created with them. The array slot then holds the clone.
				ParticleObj[ParticleOnCnt-1] =(GameObject)Resources.Load("TouchEffect");
				ParticleObj[ParticleOnCnt-1].GetComponent<Renderer>().sortingOrder = 1;
				Vector3 WP =Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,-50));
				ParticleObj[ParticleOnCnt-1].transform.position = new Vector3(WP.x , WP.y ,-50);
				ParticleObj[ParticleOnCnt-1] = (GameObject)GameObject.Instantiate(ParticleObj[ParticleOnCnt-1]);
				ParticleObj[ParticleOnCnt-1].GetComponent<ParticleSystem>().startColor = new Color(0.1f,0.5f,0.1f);
				ParticleObj[ParticleOnCnt-1].transform.parent = ParticleCamera.transform;
				ParticleObj[ParticleOnCnt-1].name = "TouchEffect" + ParticleOnCnt;
				ParticleObj[ParticleOnCnt-1].GetComponent<ParticleSystem>().Play();
			
				// Each new effect is destroyed once its lifetime ends. The names cycle through
				// TouchEffect1 to TouchEffect10, so an older effect may still carry the same name.
				Destroy(ParticleObj[ParticleOnCnt-1],ParticleObj[ParticleOnCnt-1].GetComponent<ParticleSystem>().startLifetime);
				// ParticleOnCnt runs from 1 to 10 and wraps, so slot ParticleOnCnt-1 reuses ten
				// entries in turn.
				if(ParticleOnCnt==10)
				{
					ParticleOnCnt =0;
				
				}
			}
		}
		
	}	
}
