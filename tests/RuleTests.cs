/*
 * Checks the rules the jobs rest on: a job's reward from the cat's stats, how quest times print,
 * how hunger falls, which quests survive a restart, and which cats and furniture each floor
 * unlocks. Some tests run the game through Player and read back the prefs file it writes. Others
 * build a component in-process and set the static GameValues floor flags directly.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UI;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Theory]
    [InlineData(100)]
    [InlineData(0)]
    public void JobRewardRisesAboveTheRequirementsAndIsCutToAThirdBelow(int stat)
    {
        Player player = new Player().With("GingerSmart", stat).With("GingerCute", stat).With("GingerPlay", stat);
        string screen = player.Play("tap start", "tap work", "tap quest(Clone)", "tap work_cat0", "tap ButtonStart")[2];
        // Reads the first quest's reward and its three requirements from the quest list on screen
        // 2.
        int[] quest = new[] { "reward", "smart", "cute", "play" }.Select(n => int.Parse(Regex.Match(screen, n + @": (\d+)").Groups[1].Value)).ToArray();
        // Each stat adds its distance from the requirement over 300, times the reward. For
        // example, with stat 100, reward 500 and each requirement 10: 3 × 90/300 × 500 = 450, so
        // the reward becomes 950.
        double gain = (stat - quest[1]) / 300.0 * quest[0] + (stat - quest[3]) / 300.0 * quest[0] + (stat - quest[2]) / 300.0 * quest[0];
        // A cat with every stat at 0 gets a third of the reward instead.
        int reward = stat == 0 ? quest[0] / 3 : (int)gain + quest[0];
        Assert.Contains("Manager\t0_" + reward + " \n", File.ReadAllText(player.Prefs));
    }

    [Theory]
    [InlineData(300, "0:05:00")]
    [InlineData(5400, "1:30:00")]
    [InlineData(3600, "1:00:00")]
    public void QuestTimeShowsHoursMinutesAndSeconds(int seconds, string shown)
    {
        Quest quest = new GameObject("quest").AddComponent<Quest>();
        quest.Time = seconds;
        Assert.Equal(shown, quest.TimeStr);
    }

    [Theory]
    [InlineData(90, "FeedBar [feed_bar] x0.75\n")]
    [InlineData(420, "FeedBar [feed_bar] x0\n")]
    [InlineData(-60, "FeedBar [feed_bar]\n")]
    public void HungerFallsOverSixHoursFromTheLastFeed(double minutesAgo, string bar)
    {
        // The bar scales as 1 - minutes/360: 90 minutes gives 0.75. 420 minutes stops at 0, and a
        // feed in the future shows a full bar.
        Assert.Contains(bar, new Player().With("GingerLastFeed", Ago(minutesAgo)).Play("tap start", "tap Ginger")[2]);
    }

    [Fact]
    public void QuestsAreLoadedAtStartAndSavedWithoutTheEndedOnes()
    {
        // Ginger's job ended a minute ago and Marble's ends in an hour. On save, only Marble's
        // entry 1_3600 is kept.
        Player player = JobTests.Working(JobTests.Working(new Player(), "Ginger", 6, -1, 1), "Marble", 6, 60, 1).With("Manager", "0_360 1_3600 ");
        string start = player.Play()[0];
        Assert.Contains("Your cat Ginger is back", start);
        Assert.Contains("Marble / is working", start);
        Assert.Contains("Manager\t1_3600 \n", File.ReadAllText(player.Prefs));
    }

    [Fact]
    public void CatsAndFurnitureOfAFloorAreLockedUntilItIsUnlocked()
    {
        ShopController shop = new GameObject("Controllers").AddComponent<ShopController>();
        GameValues.Floor1 = GameValues.Floor2 = false;
        // With no floor open, cats 5 to 8 and furniture 3 and 5 are locked. Floor1 frees cats 5 to
        // 7 and both furniture pieces. Floor2 alone frees only cat 8.
        Assert.Equal(new[] { 5, 6, 7, 8 }, Enumerable.Range(0, 9).Where(shop.IsCatLocked));
        Assert.Equal(new[] { 3, 5 }, Enumerable.Range(0, 6).Where(shop.IsFurniureLocked));
        GameValues.Floor1 = true;
        Assert.Equal(new[] { 8 }, Enumerable.Range(0, 9).Where(shop.IsCatLocked));
        Assert.DoesNotContain(Enumerable.Range(0, 6), shop.IsFurniureLocked);
        GameValues.Floor1 = false;
        GameValues.Floor2 = true;
        Assert.Equal(new[] { 5, 6, 7 }, Enumerable.Range(0, 9).Where(shop.IsCatLocked));
    }
}
