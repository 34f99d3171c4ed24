// Stand-in for the admob ads plug-in, which can't run here: one object that keeps the ids it was given and
// whether the banner and an interstitial are shown or ready. Nothing goes to a network.
namespace admob
{
    public enum AdSize
    {
        Banner
    }

    public enum AdPosition
    {
        BOTTOM_CENTER
    }

    public class Admob
    {
        private static Admob instance = new Admob();

        public static Admob Instance() => Admob.instance;

        public string bannerId { get; private set; }

        public string interstitialId { get; private set; }

        public bool bannerShown { get; private set; }

        public int interstitialsShown { get; private set; }

        private bool interstitialReady;

        public void initAdmob(string bannerId, string interstitialId)
        {
            this.bannerId = bannerId;
            this.interstitialId = interstitialId;
        }

        public void loadInterstitial()
        {
            this.interstitialReady = true;
        }

        public bool isInterstitialReady() => this.interstitialReady;

        public void showInterstitial()
        {
            this.interstitialsShown++;
            this.interstitialReady = false;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            this.bannerShown = true;
        }

        public void removeAllBanner()
        {
            this.bannerShown = false;
        }
    }
}
