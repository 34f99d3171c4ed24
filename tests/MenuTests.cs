using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LaunchSetsUpAdsAndGoesHomeWithTheBanner()
    {
        GameObject preloader = new GameObject("GameManager");
        preloader.AddComponent<AudioSource>();
        GameManager gameManager = preloader.AddComponent<GameManager>();
        AdManager adManager = new GameObject("AdManager").AddComponent<AdManager>();
        new GameObject("PreLoader").AddComponent<PreLoader>().gameManager = gameManager;
        MonoBehaviour.RunFrame(0.02f);
        admob.Admob ads = admob.Admob.Instance();
        Assert.Equal("Start", SceneManager.requested);
        Assert.Equal(adManager.androidBannerId, ads.bannerId);
        Assert.Equal(adManager.androidVideoId, ads.interstitialId);
        Assert.True(ads.isInterstitialReady());
        Assert.True(ads.bannerShown);
    }
}
