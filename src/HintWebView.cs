/*
 * Hosts the hint page in a WebViewObject on the same GameObject. Init loads the page once for a
 * stage id. Show and Hide toggle its visibility and the optional frame, swap it with the rectangle
 * ad, and run optional coroutine callbacks. Visibility is kept in a static flag, so every instance
 * reads the last value any of them set.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(WebViewObject))]
public class HintWebView : MonoBehaviour
{
    [SerializeField]
    private GameObject frame;
    [SerializeField]
    private bool isanswer = true;

    public System.Func<IEnumerator> show_delegate = null;
    public System.Func<IEnumerator> hide_delegate = null;

    WebViewObject webviewobj = null;
    bool isinit = false;
    int top = 0; //フレーム位置の調整

    /// <summary>
    /// Without a web view the flag is forced back to false, so the frame stays hidden too.
    /// </summary>
    public bool IsVisibility {
        set {
            IsView = value;

            if (webviewobj != null) {
                webviewobj.SetVisibility(value);
            } else {
                IsView = false;
            }

            if (frame != null) {
                frame.SetActive(IsView);
            }
        }
        get { return IsView; }
    }

    public static bool IsView
    {
        get;
        private set;
    }

	void Awake()
	{
		webviewobj = this.gameObject.GetComponent<WebViewObject>();
        if (webviewobj != null) {
            webviewobj.Init((msg) => {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
            });
        }

        if (frame != null) {
            frame.SetActive(false);
        }
	}
    
    void Start()
    {
        Camera cam = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera> ();
        Vector3 ConvPos = cam.WorldToScreenPoint(this.transform.position);
        // Distance in pixels from the top of the screen to this object, taken from the UI camera's
        // screen y; for example, a height of 1280 and a y of 1000 gives 280.
        top = Mathf.CeilToInt(Screen.height - ConvPos.y);
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="id"></param>
    public void Init(int id)
    {
        if (webviewobj != null && isinit == false) {
            try {
                // The query carries the stage id, whether ads are on, and whether answers are
                // shown.
                string URL = PublicMethod.StringBuild(new object[] { ServerExamination.BaseURL, "/hint.php", "?os=", "android", "&stage=", id, "&adenable=", (AdManager.IsAd?"adon":"adoff"), "&answer=", (isanswer?"on":"off") });
                webviewobj.LoadURLWithData(URL);
                Debug.Log(URL);
                try {
                    //初期化済み
                    this.isinit = true;
                    webviewobj.SetMargins(0, 100, 0, 0);
                } catch (Exception e) {
                    Debug.LogError(e);
                }
            } catch (Exception e) {
                Debug.LogError(e);
            }
        }
    }

    /// <summary>
    /// 表示
    /// </summary>
    public void Show()
    {
        IsVisibility = true;
        AdManager.Instance.RectangleHide();
        if (show_delegate != null)
        {
            StartCoroutine(IShowEventStart());
        }
    }

    IEnumerator IShowEventStart()
    {
        yield return StartCoroutine(show_delegate());
    }

    /// <summary>
    /// 非表示
    /// </summary>
    public void Hide()
    {
        // The ad is shown first, and the web view is hidden only after hide_delegate finishes, so
        // any hide animation plays over visible content.
        AdManager.Instance.RectangleShow();
        StartCoroutine(IHideEventStart());
    }

    IEnumerator IHideEventStart()
    {
        if (hide_delegate != null)
        {
            yield return StartCoroutine(hide_delegate());
        }
        
        IsVisibility = false;    
    }
    
}
