using System.Linq;
using Xunit;
using static Player;

/// <summary>
/// One test a job, each through the example as a player plays it.
/// </summary>
public class JobTests
{
    [Fact]
    public void FirstStartShowsTitleWithStartingCoinsMusicAdsAndAnalytics()
    {
        string start = new Player().Play()[0];
        Assert.Equal("400", Shown(start, "money_text"));
        Assert.Equal("4", Shown(start, "fish_text"));
        Assert.Equal("start_en", Shown(start, "start"));
        Assert.Contains("StaticMusic plays music", start);
        Assert.Contains("Banner YOUR_BANNER_AD_UNIT_ID loaded", start);
        Assert.Contains("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loaded", start);
        Assert.Contains("Analytics started", start);
    }
}
