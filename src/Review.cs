/*
 * Menu actions that leave the app: opening the store review page, composing a bug-report mail, or
 * opening another page. Each one first sets AdManager.IsExclusion when ads are on.
 */
using UnityEngine;

public class Review : MonoBehaviour
{
    public string subject;
    public string email = "None";
    string StoreURL;
    string AsobiURL;
    int ReviewDispNum;
    
    void Start()
    {
        ReviewDispNum = PlayerPrefs.GetInt ("reviewdisp", 0);
        // The store link comes from PlayerPrefs, falling back to the built-in default.
        StoreURL = PlayerPrefs.GetString ("reviewurl", "http://store.example/review");
        email = "support@mail.example";
        subject = "ねないこ：不具合報告";
        // EscapeURL writes spaces as "+", so they are swapped for "%20", the form a mailto subject
        // uses for spaces.
        subject = WWW.EscapeURL(subject).Replace("+","%20");
        subject += "ver104";
        AsobiURL = "http://apps.example/asobi";
    }

    public void PreReview()
    {
        if(AdManager.IsAd){AdManager.IsExclusion = true;}
        AudioController.Play ("btn_menu");
        ReviewAction ("Review");
    }

    public void PreReport()
    {
        if(AdManager.IsAd){AdManager.IsExclusion = true;}
        AudioController.Play ("btn_menu");
        ReviewAction ("Report");
    }

    public void PreAsobi()
    {
        if(AdManager.IsAd){AdManager.IsExclusion = true;}
        ReviewAction ("Asobi");
    }

    void ReviewAction(string menu)
    {
        switch (menu) {

        case "Review":
            //初回起動
            if( PlayerPrefs.GetInt("ReviewFin") != 1 ){
                PlayerPrefs.SetInt("ReviewFin" , 1);
                Application.OpenURL(StoreURL); //直接ストアへ
            }
            //２回目移行の起動
            else if( PlayerPrefs.GetInt("ReviewFin") == 1 ){
                Application.OpenURL(StoreURL);
            }
            break;
        case "Report":
            Application.OpenURL("mailto:" + email + "?subject=" + subject);
            break;
        case "Asobi":
            Application.OpenURL(AsobiURL);
            break;
        }
    }
}
