/*
 * From a fresh start, no banner view is added by 29 seconds but two are added by 31. Tapping into
 * a level prints 播放失败 only after a further 90 seconds, and the banner id is shown.
 */
using GoogleMobileAds.Api;
using Xunit;

public class AdsTests
{
    [Fact]
    public void FailedLoadsAreRetriedAfter30SecondsAndTheInterstitialIsTriedOnlyAfter120()
    {
        Play.Start();
        int views = BannerView.all.Count;
        Play.Do("wait 29");
        Assert.Equal(views, BannerView.all.Count);
        Play.Do("wait 2");
        Assert.Equal(views + 2, BannerView.all.Count);
        Assert.DoesNotContain("播放失败", Play.Printed("tap startBtn", "tap content/1", "tap content/1", "tap menuBtn", "tap homeBtn"));
        Play.Do("wait 90");
        Assert.Contains("播放失败", Play.Printed("tap startBtn", "tap content/1", "tap content/1"));
        Assert.Contains("ad shown: " + UtilPath.androidBannerAdId, Play.Show());
    }
}
