/*
 * Clicking or hovering over the clear object hides the ad banners, activates the "Joint" child of
 * the NGUI root, and shows the rectangle ad when ads are on.
 */
using UnityEngine;

public class ClearObj : MonoBehaviour
{
    GameObject JointObj;
    GameObject NguiRoot;
    string mode;
    int random = 0;
    int revel = 0;
    int StageNum;
    
    void Awake()
    {
		if( Application.loadedLevelName.Contains ("st") )
		{
			// For a scene named like "st05", Substring(2) gives "05" and StageNum becomes 5; a
			// non-numeric tail makes int.Parse throw.
			StageNum = int.Parse( Application.loadedLevelName.Substring(2));
		}

        NguiRoot = GameObject.Find ("NGUI Root"); 
        JointObj = NguiRoot.transform.Find ("Joint").gameObject;
    }
    public void OnMouseDown()
    {
        AdManager.Instance.BannerHide("下段バナー");
        AdManager.Instance.BannerHide("下段バナーUP");
        AdManager.Instance.BannerHide("上段バナー");

        JointObj.SetActive (true);

        if(AdManager.IsAd){   AdManager.Instance.RectangleShow ();   }
    }

    /// <summary>
    /// Unity calls this every frame the pointer stays over the collider, so the activation and the
    /// ad call repeat each frame.
    /// </summary>
    public void OnMouseOver()
    {
        AdManager.Instance.NendBannerHide();
        JointObj.SetActive (true);
        
        if(AdManager.IsAd){   AdManager.Instance.RectangleShow ();   }
    }

    void InvokeRectangle()
    {
        AdManager.Instance.RectangleShow ();
    }
}
