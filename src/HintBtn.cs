using UnityEngine;

/// <summary>
/// HintView has an empty body, so StageNo is currently never read.
/// </summary>
public class HintBtn : MonoBehaviour {

	//ヒント用
	public int StageNo;
	// Use this for initialization
	void Start () {
	
	}
	void HintView(){
	}

}
