/*
 * Keeps one ad helper alive across scene loads and wraps the AdMob plugin. Start registers the
 * static Instance, initializes AdMob with the Android banner and video IDs, and preloads an
 * interstitial. ShowVideo later shows that interstitial only if it has finished loading.
 */
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public string androidBannerId = "ca-app-pub-0000000000000000/0000000000";

    public string androidVideoId = "ca-app-pub-0000000000000000/0000000001";

    public string iOSBannerId = "ca-app-pub-0000000000000000/0000000002";

    public string iOSVideoId = "ca-app-pub-0000000000000000/0000000003";

    private void Start()
    {
        // The first AdManager to start keeps its GameObject across scene loads. Any later one
        // takes over Instance but is not kept alive that way.
        if (AdManager.Instance == null)
        {
            AdManager.Instance = UnityEngine.Object.FindObjectOfType<AdManager>();
            UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        }
        else
        {
            AdManager.Instance = this;
        }
        admob.Admob.Instance().initAdmob(this.androidBannerId, this.androidVideoId);
        admob.Admob.Instance().loadInterstitial();
    }

    public void ShowBanner()
    {
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, string.Empty);
    }

    public void ShowVideo()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
    }

    public void hideBanners()
    {
        admob.Admob.Instance().removeAllBanner();
    }

    public static AdManager Instance { get; set; }
}
