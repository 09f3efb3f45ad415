/*
 * Drives the dialogue portrait and speech frame. CharaOn turns on the frame, CharaSelect shows the
 * matching character bodies, name label and frame sprite, CharaPosition picks the left or right
 * container, and CharaFaceChange adjusts the face. CharaOn passes the same string as both
 * character and face name, so selection matches by substring while the face switch needs an exact
 * match. CharaOff hides both containers and the frame.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour 
{
    [SerializeField]
    GameManager GM = null;

    [SerializeField]
    GameObject SerifuFrameObj;
    /// <summary>
    /// Left and right portrait containers plus the shared name label; CharaPosition toggles the
    /// containers.
    /// </summary>
    [System.Serializable]
    struct Character{
        public GameObject left_obj;
        public GameObject right_obj;
        public UILabel namelabel;
    }
    [SerializeField]
    Character chara;
    /// <summary>
    /// Ghost sprites for each side, with separate face sprites that CharaFaceChange swaps.
    /// </summary>
    [System.Serializable]
    struct Ghost{
        public UI2DSprite left_body;
        public UISprite left_face;
        public UI2DSprite right_body;
        public UISprite right_face;
    }
    [SerializeField]
    Ghost ghost;
    [System.Serializable]
    struct Human{
        public UI2DSprite left_body;
        public UI2DSprite right_body;
    }
    [SerializeField]
    Human human;
    [SerializeField]
    Human boy;
    [SerializeField]
    Human girl;
    public void CharaOn(string Character , string Position){
        SerifuFrameObj.SetActive (true);
        CharaSelect (Character , Position);
        CharaFaceChange (Character);
    }
    public void CharaOff(){
        chara.left_obj.SetActive (false);
        chara.right_obj.SetActive (false);
        SerifuFrameObj.SetActive (false);
    }
    /// <summary>
    /// Every ghost, boy and girl body is hidden first, so only the matched character is visible
    /// afterwards.
    /// </summary>
    public void CharaSelect(string CharaName , string Pos){
        ghost.left_body.gameObject.SetActive (false);
        ghost.right_body.gameObject.SetActive (false);
        boy.left_body.gameObject.SetActive (false);
        boy.right_body.gameObject.SetActive (false);
        girl.left_body.gameObject.SetActive (false);
        girl.right_body.gameObject.SetActive (false);
        //通常のフレームスプライトにする
        //spriteName違いだけ
        SerifuFrameObj.GetComponent<UISprite>().spriteName = "System";
        // Matches by substring in this order, so "ghost_smile" selects the ghost. A name
        // containing none of the three leaves all bodies hidden, the "System" frame in place and
        // the label unchanged.
        if( CharaName.Contains("ghost") ){
            chara.namelabel.text = "おばけ";
            //おばけのフレームスプライトにする
            SerifuFrameObj.GetComponent<UISprite>().spriteName = "tool_text_name_01";
            ghost.left_body.gameObject.SetActive (true);
            ghost.right_body.gameObject.SetActive (true);
        }
        else if( CharaName.Contains("boy") ){
            chara.namelabel.text = "男の子";
            SerifuFrameObj.GetComponent<UISprite>().spriteName = "tool_text_name_02";
            boy.left_body.gameObject.SetActive (true);
            boy.right_body.gameObject.SetActive (true);
        }
        else if( CharaName.Contains("girl") ){
            chara.namelabel.text = "女の子";
            SerifuFrameObj.GetComponent<UISprite>().spriteName = "tool_text_name_03";
            girl.left_body.gameObject.SetActive (true);
            girl.right_body.gameObject.SetActive (true);
        }
        else{
            Debug.Log("Error Dont Select Charactor");
        }
        CharaPosition(Pos);
    }

    /// <summary>
    /// Both containers are hidden first, so "Center" or any other value leaves neither shown.
    /// </summary>
    public void CharaPosition(string pos){
        chara.left_obj.SetActive (false);
        chara.right_obj.SetActive (false);
        switch (pos) {
        case "Left" :
            chara.left_obj.SetActive (true);
            break;
        case "Right":
			chara.right_obj.SetActive (true);
            break;
        case "Center":
            break;
        }
    }

    public void CharaFaceChange(string FaceName){
        // Exact match only. Ghost faces set both sides the same way, and "ghost_no" hides the
        // ghost bodies that CharaSelect just turned on.
        switch (FaceName) {
        case "ghost_smile" :
            ghost.left_face.spriteName = "chara_face_ghost_02";
            ghost.right_face.spriteName = "chara_face_ghost_02";
            break;
        case "ghost_surprise" :
            ghost.left_face.spriteName = "chara_face_ghost_01";
            ghost.right_face.spriteName = "chara_face_ghost_01";
            break;
        case "ghost_no" :
            ghost.left_body.gameObject.SetActive (false);
            ghost.right_body.gameObject.SetActive (false);
            break;
        case "boy" :
            break;
        case "girl" :
            break;
		// Any unlisted name clears the label; for example, "ghost" alone passes CharaSelect but
		// ends here with an empty name.
		default :
			chara.namelabel.text = string.Empty;
			break;
        }
    }
}
