/*
 * Drives the game end to end from the player's side. Each test seeds saved prefs through With,
 * replays a list of taps through Play and checks the screens that come back: index 0 is what the
 * game printed at start, and index i is the screen after the i-th tap. Count, Offered and Shown
 * read those printed screens line by line, and Working writes the prefs of a cat already out on a
 * job. Each Play starts a new process on the same prefs file, so a second Play on one Player sees
 * what the first one saved. The tutorial and debug tests instead build their objects in-process
 * and set static flags directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

/// <summary>
/// One test a job, each through the example as a player plays it.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Counts every line whose trimmed text begins with the name and then a space or a colon.
    /// Requiring that character keeps a longer name that starts the same way from being counted.
    /// </summary>
    static int Count(string screen, string name)
    {
        return screen.Split('\n').Count(l => l.Trim().StartsWith(name + " ") || l.Trim().StartsWith(name + ":"));
    }

    /// <summary>
    /// The names of what the shop's open tab offers.
    /// </summary>
    static string[] Offered(string screen)
    {
        // Substring(6) drops the "name: " prefix. The array keeps the printed order, and the tests
        // compare it in that order.
        return screen.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("name: ")).Select(l => l.Substring(6)).ToArray();
    }

    /// <summary>
    /// Prefs of a cat at work: its job began startedAgo minutes ago and ends in endsIn minutes.
    /// </summary>
    public static Player Working(Player player, string cat, double startedAgo, double endsIn, float cps)
    {
        // CollectTime is set to the start time, so nothing has been collected yet. Time is given
        // -endsIn because Ago counts backwards: a positive endsIn lands in the future and a
        // negative one in the past. For example, startedAgo 180 and endsIn -120 give a job that
        // began three hours ago and ended two hours ago.
        return player.With(cat + "Bought", 1).With(cat + "Work", 1).With(cat + "CPS", cps)
            .With(cat + "StartTime", Ago(startedAgo)).With(cat + "CollectTime", Ago(startedAgo)).With(cat + "Time", Ago(-endsIn));
    }

    [Fact]
    public void FirstStartShowsTitleWithStartingCoinsMusicAdsAndAnalytics()
    {
        // No prefs are seeded, so the coins, fish and title come from the game's starting values:
        // 400 coins and 4 fish. Later tests build their sums on these.
        string start = new Player().Play()[0];
        Assert.Equal("400", Shown(start, "money_text"));
        Assert.Equal("4", Shown(start, "fish_text"));
        Assert.Equal("start_en", Shown(start, "start"));
        Assert.Contains("StaticMusic plays music", start);
        Assert.Contains("Banner YOUR_BANNER_AD_UNIT_ID loaded", start);
        Assert.Contains("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loaded", start);
        Assert.Contains("Analytics started", start);
    }

    [Fact]
    public void StartHidesTitleScreenAndMenuShowsItAgain()
    {
        // screens[1] follows the start tap: the title is gone and the house shows Ginger.
        // screens[2] follows the menu tap and brings the title back.
        string[] screens = new Player().Play("tap start", "tap menu");
        Assert.Null(Shown(screens[1], "MainScreen"));
        Assert.Equal("cat_ginger", Shown(screens[1], "Ginger"));
        Assert.Equal("title_back", Shown(screens[2], "MainScreen"));
    }

    [Fact]
    public void CatCardShowsNameStatsBarsAndHungerThenCloses()
    {
        // screens[2] is the card after tapping Ginger. screens[3], after the close button, no
        // longer lists the card.
        string[] screens = new Player().Play("tap start", "tap Ginger", "tap upgrade_close");
        Assert.Equal("Ginger", Shown(screens[2], "upgrade_name"));
        Assert.Equal("1/100", Shown(screens[2], "upgrade_smart"));
        Assert.Equal("1/100", Shown(screens[2], "upgrade_cute"));
        Assert.Equal("2/100", Shown(screens[2], "upgrade_play"));
        // The bar's scale is the stat over 100, so play 2 prints x0.02.
        Assert.Contains("play_bar [bar] x0.02", screens[2]);
        Assert.Contains("FeedBar [feed_bar]", screens[2]);
        Assert.Null(Shown(screens[3], "Upgrade"));
    }

    [Fact]
    public void TrainingCosts400CoinsAPointAndIsRefusedWithLess()
    {
        // The first training spends all 400 starting coins and lifts play from 2 to 3. The second
        // finds 0 coins, so play stays at 3.
        string[] screens = new Player().Play("tap start", "tap Ginger", "tap train_play", "tap train_play");
        Assert.Equal("0", Shown(screens[3], "money_text"));
        Assert.Equal("3/100", Shown(screens[3], "upgrade_play"));
        Assert.Contains("play_bar [bar] x0.03", screens[3]);
        Assert.Equal("3/100", Shown(screens[4], "upgrade_play"));
    }

    [Fact]
    public void FeedingTakesOneFishFillsHungerAndEverySecondActionShowsAnAd()
    {
        // A last feed 180 minutes ago leaves the bar part empty under the six-hour fall, so the
        // first feed has something to fill.
        string[] screens = new Player().With("FirstRun", 1).With("Food", 2).With("GingerLastFeed", Ago(180))
            .Play("tap start", "tap Ginger", "tap feed", "tap feed", "tap feed");
        Assert.Equal("1", Shown(screens[3], "fish_text"));
        // A full bar prints with no scale factor, so the line ends right after the bracket.
        Assert.Contains("FeedBar [feed_bar]\n", screens[3]);
        Assert.DoesNotContain("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", screens[3]);
        // The interstitial comes with the second feed tap and not the first.
        Assert.Contains("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", screens[4]);
        Assert.Equal("0", Shown(screens[5], "fish_text"));
        // By the third tap the fish are gone: the count reads 0 and no tap sound plays.
        Assert.DoesNotContain("Static plays tap", screens[5]);
    }

    [Fact]
    public void ShopOpensSwitchesTabsAndCloses()
    {
        // The screens are, in order: the shop opened on its cat tab (Marble), the food tab, the
        // furniture tab (Sofa), and then the house after closing.
        string[] screens = new Player().Play("tap start", "tap shop", "tap tab_food", "tap tab_furniture", "tap shop_close");
        Assert.Equal("Marble", Shown(screens[2], "name"));
        Assert.Equal("fish10", Shown(screens[3], "buy_food1"));
        Assert.Null(Shown(screens[3], "buy_cat0"));
        Assert.Equal("Sofa", Shown(screens[4], "name"));
        Assert.Null(Shown(screens[5], "Shop"));
        // Closing removes the Fade overlay as well as the Shop panel.
        Assert.Null(Shown(screens[5], "Fade"));
    }

    [Fact]
    public void BuyingACatTakesItsPriceAndShowsItInTheHouse()
    {
        string[] screens = new Player().With("FirstRun", 1).With("Money", 1000).With("Food", 4)
            .Play("tap start", "tap shop", "tap buy_cat0", "tap buy_cat0");
        string[] offered = { "Marble", "Spot", "Sharpie", "Fluf" };
        // The cat tab lists exactly these four cats, in this order.
        Assert.Equal(offered, Offered(screens[2]));
        // 1000 - 500 = 500, so Marble costs 500, and Spot becomes the first offer.
        Assert.Equal("500", Shown(screens[3], "money_text"));
        Assert.Equal("cat_marble", Shown(screens[3], "Marble"));
        Assert.Equal("Spot", Shown(screens[3], "name"));
        Assert.Contains("Analytics event CatBought: CatN = 1", screens[3]);
        // The second tap buys nothing: the coins stay at 500 and Spot does not appear in the
        // house.
        Assert.Equal("500", Shown(screens[4], "money_text"));
        Assert.Null(Shown(screens[4], "Spot"));
    }

    [Fact]
    public void BuyingFoodPacksAndRefusedWithoutTheCoins()
    {
        string[] screens = new Player().With("FirstRun", 1).With("Money", 1000).With("Food", 4)
            .Play("tap start", "tap shop", "tap tab_food", "tap buy_food1", "tap buy_food1", "tap buy_food0");
        // The pack of ten costs 700: 1000 - 700 = 300 coins and 4 + 10 = 14 fish. With 300 left
        // the second pack is refused. The single fish at 100 still goes through, leaving 200 coins
        // and 15 fish.
        Assert.Equal("300", Shown(screens[4], "money_text"));
        Assert.Equal("14", Shown(screens[4], "fish_text"));
        Assert.Equal("14", Shown(screens[5], "fish_text"));
        Assert.Equal("200", Shown(screens[6], "money_text"));
        Assert.Equal("15", Shown(screens[6], "fish_text"));
    }

    [Fact]
    public void BuyingFurnitureShowsThePieceInTheHouse()
    {
        // The first buy_furniture is tapped before any tab switch and buys the sofa: 24000 - 20000
        // = 4000.
        string[] screens = new Player().With("FirstRun", 1).With("Money", 24000).With("Food", 4)
            .Play("tap start", "tap shop", "tap buy_furniture", "tap tab_furniture", "tap buy_furniture", "tap tab_furniture", "tap buy_furniture0", "tap buy_furniture0");
        Assert.Equal("sofa", Shown(screens[3], "sofa"));
        Assert.Equal("4000", Shown(screens[3], "money_text"));
        Assert.Contains("Analytics event FurnitureBought: Furniture Number = 0", screens[3]);
        // Once the sofa is bought, the furniture tab offers only the remaining pieces.
        Assert.Equal(new[] { "Lamp", "Rug", "Scratching post" }, Offered(screens[4]));
        // On the furniture tab the shop's buy button takes that tab's piece, the rug.
        Assert.Equal("rug", Shown(screens[5], "rug"));
        Assert.Contains("Analytics event FurnitureBought: Furniture Number = 2", screens[5]);
        // The rug costs 3000: 4000 - 3000 = 1000.
        Assert.Equal("1000", Shown(screens[5], "money_text"));
        Assert.Equal(new[] { "Lamp", "Scratching post" }, Offered(screens[6]));
        // buy_furniture0 now takes the lamp for the last 1000, leaving 0.
        Assert.Equal("lamp", Shown(screens[7], "lamp"));
        Assert.Equal("0", Shown(screens[7], "money_text"));
        // At 0 coins the scratching post is refused.
        Assert.Null(Shown(screens[8], "scratching_post"));
    }

    [Fact]
    public void BuyingAnUpgradeCosts500()
    {
        string[] screens = new Player().With("FirstRun", 1).With("Money", 600).With("Food", 4)
            .Play("tap start", "tap shop", "tap tab_food", "tap buy_upgrade", "tap buy_upgrade");
        // 600 - 500 = 100. The second upgrade is refused at 100 coins.
        Assert.Equal("100", Shown(screens[4], "money_text"));
        Assert.Contains("Static plays buy", screens[4]);
        Assert.Equal("100", Shown(screens[5], "money_text"));
    }

    [Fact]
    public void SendingACatToWorkSchedulesItsReturnAndRefusesAHungryCat()
    {
        // screens[2] is the quest list, screens[3] the tapped quest, screens[4] the chosen cat,
        // and screens[5] the house after the job starts.
        string[] screens = new Player().Play("tap start", "tap work", "tap quest(Clone) 1", "tap work_cat0", "tap ButtonStart");
        Assert.Equal(6, Count(screens[2], "quest(Clone)"));
        Assert.Equal("start_job", Shown(screens[3], "ButtonStart"));
        // Match [1] is the second listed quest's time, the quest tapped as "quest(Clone) 1".
        string time = Regex.Matches(screens[2], "time: (.*)")[1].Groups[1].Value;
        // A time under ten hours prints with a one-digit hour, such as 0:05:00. The padding turns
        // it into 00:05:00 before parsing, which gives 300 seconds.
        int seconds = (int)System.TimeSpan.Parse(time.Length < 8 ? "0" + time : time).TotalSeconds;
        // The return notification fires after exactly the quest's listed time.
        Assert.Contains("Notification 0 in " + seconds + " s: Your cat is back home!", screens[5]);
        Assert.Contains("Ginger / is working / and will be back in", screens[5]);
        // The started quest leaves the list, so six become five, and the cat leaves the choice of
        // workers.
        Assert.Equal(5, Count(screens[5], "quest(Clone)"));
        Assert.Null(Shown(screens[5], "work_cat0"));

        // 400 minutes since the last feed is past the six-hour fall, so Ginger is hungry. No
        // notification is scheduled and all six quests stay.
        screens = new Player().With("GingerLastFeed", Ago(400)).Play("tap start", "tap work", "tap quest(Clone) 1", "tap work_cat0", "tap ButtonStart");
        Assert.DoesNotContain("Notification", screens[5]);
        Assert.Equal(6, Count(screens[5], "quest(Clone)"));
    }

    [Fact]
    public void CollectingAWorkingCatsCoinsCountsThemOverTime()
    {
        // Ten minutes at 1 coin a second is 600 seconds, hence "Collect 600 coins".
        string[] screens = Working(new Player(), "Ginger", 10, 60, 1).With("Manager", "0_3600 ").Play("tap start", "tap collect_Ginger");
        Assert.Equal("Collect 600 coins", Shown(screens[0], "collect_text"));
        int money = int.Parse(Shown(screens[2], "money_text"));
        // 400 + 600 = 1000. The range up to 1002 allows for the seconds that pass between seeding
        // the prefs and collecting.
        Assert.InRange(money, 1000, 1002);
        Assert.Null(Shown(screens[2], "collect_text"));
    }

    [Fact]
    public void AJobsEndShowsTheRewardAndTakingItAddsTheCoins()
    {
        // The job ran for an hour and ended two hours ago: it pays for its hour alone.
        string[] screens = Working(new Player(), "Ginger", 180, -120, 0.1f).With("Manager", "0_360 ").Play("tap reward_button");
        // The ended job shows its reward on screen 0, at start, before any tap. Its hour at 0.1
        // coin a second gives 3600 × 0.1 = 360.
        Assert.Equal("cat_ginger", Shown(screens[0], "reward_cat"));
        Assert.Equal("Your cat Ginger is back and brought 360", Shown(screens[0], "reward_text"));
        // 400 + 360 = 760 once the reward is taken.
        Assert.Equal("760", Shown(screens[1], "money_text"));
        Assert.Contains("Analytics event Job Finished", screens[1]);
        Assert.Null(Shown(screens[1], "reward_text"));
        Assert.Null(Shown(screens[1], "info_text"));
    }

    [Fact]
    public void RunMenuShowsTheExpectedGainAndSendsTheCat()
    {
        string[] screens = new Player().Play("tap start", "tap run_refill", "tap CatButton(Clone)", "tap run_start");
        // Ginger's smart, play and cute, as shown on the cat card: 1, 2 and 1.
        Assert.Equal("1/2/1", Shown(screens[2], "stats"));
        // 500 for the quest, -4.2 for smartness 1 below 2, +6.5 * 2 for play, -4.6 for cuteness 1.
        Assert.Equal("504", Shown(screens[3], "run_reward"));
        // The run returns in 900 seconds, and its quest leaves the run menu once started.
        Assert.Contains("Notification 0 in 900 s", screens[4]);
        Assert.Null(Shown(screens[4], "run_quest"));

        // A cat last fed 400 minutes ago gets the hungry panel and an expected gain of 0.
        screens = new Player().With("GingerLastFeed", Ago(400)).Play("tap start", "tap run_refill", "tap CatButton(Clone)");
        Assert.Equal("hungry", Shown(screens[3], "HungryPanel"));
        Assert.Equal("0", Shown(screens[3], "run_reward"));
    }

    [Fact]
    public void SoundMutesAndTheIconFollowsAlsoAfterALanguageSwitch()
    {
        // Sound is muted on the title screen. The icon keeps its off state through the language
        // switch and turns on again in Russian. With sound back on, the start tap plays at full
        // volume.
        string[] screens = new Player().Play("tap sound", "tap language", "tap sound", "tap start");
        Assert.Equal("sound_off_en", Shown(screens[1], "sound"));
        Assert.Equal("sound_off_ru", Shown(screens[2], "sound"));
        Assert.Equal("sound_on_ru", Shown(screens[3], "sound"));
        Assert.Contains("Static plays tap at volume 1", screens[4]);
    }

    [Fact]
    public void LanguageSwitchesTextsNamesAndButtons()
    {
        // screens[1] is the title in Russian, screens[3] the card in Russian after start, and
        // screens[5] is English again after the second language tap.
        string[] screens = new Player().Play("tap language", "tap start", "tap Ginger", "tap menu", "tap language");
        Assert.Equal("start_ru", Shown(screens[1], "start"));
        Assert.Equal("logo_ru", Shown(screens[1], "logo"));
        Assert.Equal("Ожидаемая оплата", Shown(screens[1], "label"));
        Assert.Equal("Выгуливать собаку", Shown(screens[1], "description"));
        Assert.Equal("Рыжик", Shown(screens[3], "upgrade_name"));
        Assert.Equal("start_en", Shown(screens[5], "start"));
        Assert.Equal("Expected gain", Shown(screens[5], "label"));
    }

    [Fact]
    public void MoreGamesOpensTheStoreLink()
    {
        // The store link opens on the screen after the tap, index 1.
        Assert.Contains("Opening market://search?q=Example+Games+Studio", new Player().Play("tap more")[1]);
    }

    [Fact]
    public void RewardedAdsGive250CoinsOrAFish()
    {
        // The coin ad adds 250 to 400, giving 650. The fish ad adds one fish, 4 to 5, and leaves
        // the coins alone.
        string[] screens = new Player().Play("tap start", "tap ad_coins", "tap ad_fish");
        Assert.Equal("650", Shown(screens[2], "money_text"));
        Assert.Equal("5", Shown(screens[3], "fish_text"));
        Assert.Equal("650", Shown(screens[3], "money_text"));
    }

    [Fact]
    public void FloorAdsUnlockFloorsAndTheirCatsAndFurniture()
    {
        // The screens are, in order: the shop's cat tab, after the floor1 ad, the cat tab, the
        // furniture tab, after the floor2 ad, and the cat tab again.
        string[] screens = new Player().With("FirstRun", 1).With("Money", 100000).With("Food", 4)
            .Play("tap start", "tap shop", "tap floor1", "tap tab_cats", "tap tab_furniture", "tap floor2", "tap tab_cats");
        // Tiger is not offered before the first floor is unlocked.
        Assert.Null(Shown(screens[2], "Tiger"));
        // The floor1 ad changes the background and removes its own button, while floor2 still
        // shows as locked.
        Assert.Equal("house_floor1", Shown(screens[3], "Background"));
        Assert.Null(Shown(screens[3], "floor1"));
        Assert.Equal("floor_locked", Shown(screens[3], "floor2"));
        // With the first floor open, the cat tab lists seven cats, Boots among them.
        Assert.Equal(7, Count(screens[4], "name"));
        Assert.Contains("name: Boots", screens[4]);
        Assert.Contains("name: Aquarium", screens[5]);
        Assert.Contains("name: Cat tree", screens[5]);
        // Unlocking floor2 changes the background again and removes that button.
        Assert.Equal("house1", Shown(screens[6], "Background"));
        Assert.Null(Shown(screens[6], "floor2"));
        Assert.Contains("name: Shadow", screens[7]);
    }

    [Fact]
    public void ProgressIsSavedAndRestoredByARestart()
    {
        Player player = new Player().With("FirstRun", 1).With("Money", 30000).With("Food", 4);
        // The costs trace to the final balance: 30000 - 500 (Marble) - 100 (one fish) - 20000
        // (sofa) - 400 (training) = 9000. The fish count becomes 4 + 1 = 5.
        player.Play("tap start", "tap shop", "tap buy_cat0", "tap tab_food", "tap buy_food0", "tap floor1", "tap tab_furniture",
            "tap buy_furniture0", "tap shop_close", "tap Marble", "tap train_cute", "tap work", "tap quest(Clone)", "tap work_cat0", "tap ButtonStart");
        // This second Play is a new process reading the same prefs file, so each value below comes
        // from what the first run saved. Index 1 is the screen after tapping Marble.
        string screen = player.Play("tap Marble")[1];
        Assert.Equal("9000", Shown(screen, "money_text"));
        Assert.Equal("5", Shown(screen, "fish_text"));
        Assert.Equal("cat_marble", Shown(screen, "Marble"));
        Assert.Equal("3/100", Shown(screen, "upgrade_cute"));
        Assert.Contains("Ginger / is working", screen);
        Assert.Equal("house_floor1", Shown(screen, "Background"));
        Assert.Equal("sofa", Shown(screen, "sofa"));
    }

    [Fact]
    public void NotificationButtonSchedulesOneAndDisablesItself()
    {
        string[] screens = new Player().Play("tap start", "tap notify", "tap notify");
        // The first tap schedules notification 1 to fire in five seconds.
        Assert.Contains("Notification 1 in 5 s: Title / Long message text", screens[2]);
        // After one use the button is gone from what can be tapped.
        Assert.Contains("Nothing to tap: notify 0", screens[3]);
    }

    [Fact]
    public void TutorialQueuesMessagesInTheCurrentLanguageAndHidesThemOneByOne()
    {
        // The Tutorial is built in-process with its panel, image and twenty sprites per language,
        // rather than played through Player.
        Tutorial tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
        tutorial.Panel = new GameObject("Panel");
        tutorial.Panel.SetActive(false);
        tutorial.Message = new GameObject("tutorial_message").AddComponent<Image>();
        tutorial.RuMessages = Enumerable.Range(0, 20).Select(i => new Sprite("ru" + i)).ToArray();
        tutorial.EnMessages = Enumerable.Range(0, 20).Select(i => new Sprite("en" + i)).ToArray();
        // The language is read when each queued message is shown, not when it is queued.
        TextController.Ru = false;
        tutorial.showMessage(new List<int> { 11, 12 });
        Assert.True(tutorial.Panel.activeSelf);
        // The first queued message shows at once, in English.
        Assert.Equal("en11", tutorial.Message.sprite.name);
        TextController.Ru = true;
        tutorial.hideMessage();
        // After the switch to Russian, hiding 11 shows the next queued message, 12, from the
        // Russian sprites.
        Assert.Equal("ru12", tutorial.Message.sprite.name);
        tutorial.showMessage(11);
        tutorial.hideMessage();
        // With nothing left in the queue, hiding the message hides the panel.
        Assert.False(tutorial.Panel.activeSelf);
    }

    [Fact]
    public void DebugLogsOnlyWhileLoggingIsOn()
    {
        // The console writer is captured so it can be restored in finally even if a log call
        // throws. Otherwise later output would keep going into this StringWriter.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // While logging is off, LogError is suppressed as well as Log.
            VelveRix.VelveRixSettings.Logging = false;
            Dordevel.Debug.Log("hidden");
            Dordevel.Debug.LogError("hidden error");
            VelveRix.VelveRixSettings.Logging = true;
            Dordevel.Debug.Log("shown");
        }
        finally
        {
            Console.SetOut(console);
        }
        // Only the message logged after logging was turned back on reaches the console.
        Assert.Equal("shown", output.ToString().Trim());
    }
}
