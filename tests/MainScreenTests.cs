/*
 * Tests the main farming screen: taps, shard drops, the one-time swap of shards for grenades,
 * income per second and while away, the other screens, the ad reward and saving on quit. Tests
 * that need a second run quit and then start again on the same folder, so the game loads what the
 * first run saved.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;
using static GameRun;

public class MainScreenTests
{
    [Fact]
    public void TapAddsBpByLevelAndSaves()
    {
        Start(Folder());
        Run("click Farm");
        // From 0 BP the first tap at the starting level gives 0.6, and the tap at level 2 then
        // adds tapupgrade[2].
        Assert.Equal(0.6f, Values.BP);
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("BP"));
        Values.taplevel = 2;
        Run("click Farm");
        Assert.Equal(0.6f + Values.tapupgrade[2], Values.BP, 4);
        Assert.Equal(2, PlayerPrefs.GetInt("Lifetimeclicked"));
    }

    [Fact]
    public void ShardRollShowsItsImageFor2Point4Seconds()
    {
        Start(Folder());
        // Puts the first Random.Range(0, 10000) in 0..7, the range that yields a tap shard.
        Roll(10000, 0, 7);
        Run("click Farm");
        Assert.Equal(1, Values.tapshardsown);
        Assert.Equal(1, PlayerPrefs.GetInt("tapshardsown"));
        Assert.Equal("Tap Shard", GameObject.Find("Weapondrop(Clone)").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Run("wait 2.4");
        Assert.False(Shown("Weapondrop(Clone)"));
    }

    [Fact]
    public void ShardsBecomeGrenadesOnlyOnce()
    {
        string folder = Folder();
        Start(folder, () => { PlayerPrefs.SetInt("tapshardsown", 3); PlayerPrefs.SetInt("timeshardsown", 2); PlayerPrefs.SetInt("afkshardsown", 1); });
        // On this start each shard becomes one grenade of its kind: 3 tap, 2 time and 1 afk shards
        // give 3, 2 and 1 grenades.
        Assert.Equal(new[] { 3, 2, 1, 0, 0, 0 }, new[] { Values.grenadesown, Values.flashgrenadesown, Values.smokegrenadesown, Values.tapshardsown, Values.timeshardsown, Values.afkshardsown });
        Values.tapshardsown = 5;
        Run("quit");
        // After the quit the 5 shards stay shards, so the swap happens only on the first start.
        Start(folder);
        Assert.Equal(3, Values.grenadesown);
        Assert.Equal(5, Values.tapshardsown);
    }

    [Fact]
    public void TimeLevelPaysEachSecondWhileTheMainScreenIsShown()
    {
        Start(Folder(), () => PlayerPrefs.SetInt("timelevel", 1));
        float rate = Values.timeupgrade[1];
        // The start's first frame already pays once, closing the shop pays once more, and the 3
        // seconds in the shop pay nothing.
        Assert.Equal(rate, Values.BP, 4);
        Run("wait 1");
        Assert.Equal(2 * rate, Values.BP, 4);
        Run("click Shop", "wait 3");
        Assert.Equal(2 * rate, Values.BP, 4);
        Run("click Close Shop");
        Assert.Equal(3 * rate, Values.BP, 4);
    }

    [Fact]
    public void AwayIncomeIsPaidForTheTimeAwayUpToAWeek()
    {
        Start(Folder(), () => { PlayerPrefs.SetInt("afklevel", 1); PlayerPrefs.SetString("Savedate", DateTime.UtcNow.AddHours(-1).ToString("o")); });
        // One hour away pays 3600 seconds at afkupgrade[1] per minute. The second start's 30 days
        // are cut to 604800 seconds, one week.
        Assert.Equal(3600 * Values.afkupgrade[1] / 60, Values.BP, 1);
        Assert.Equal("You collected 12.00 BP while you were away!", Text("News"));
        Run("wait 3.5");
        Assert.Equal("NEWS: The new Crates are here!", Text("News"));

        Start(Folder(), () => { PlayerPrefs.SetInt("afklevel", 3); PlayerPrefs.SetString("Savedate", DateTime.UtcNow.AddDays(-30).ToString("o")); });
        Assert.Equal(604800 * Values.afkupgrade[3] / 60, Values.BP, 1);
        Assert.InRange(TimeMaster.instance.CheckDate(), 0, 5);
    }

    [Fact]
    public void ScreensOpenAndCloseBackToTheMainScreen()
    {
        Start(Folder());
        Assert.False(Shown("Canvas Shop") || Shown("Canvas Inventory") || Shown("Canvas Settings"));
        // Each row holds the button that opens a screen, the canvas it shows and the button that
        // closes it.
        string[,] screens = { { "Shop", "Canvas Shop", "Close Shop" }, { "Inventar", "Canvas Inventory", "Close Inventory" }, { "Settings", "Canvas Settings", "Close Settings" } };
        for (int i = 0; i < 3; i++)
        {
            Run("click " + screens[i, 0]);
            Assert.True(Shown(screens[i, 1]));
            Assert.False(Shown("Farm Screen"));
            Run("click " + screens[i, 2]);
            Assert.False(Shown(screens[i, 1]));
            Assert.True(Shown("Farm Screen"));
        }
        Run("click Help");
        Assert.True(Shown("Helptext(Clone)"));
        Run("click Helptext(Clone)");
        Assert.False(Shown("Helptext(Clone)"));
    }

    [Fact]
    public void AdGrantsOneCrateAndSavesIt()
    {
        Start(Folder());
        Run("click Ad");
        // Exactly one crate of some kind is granted, both live and saved.
        int crates = Values.Gamescomcratesown + Values.wanderercratesown + Values.survivorcratesown + Values.Desperadocratesown + Values.Bikercratesown;
        int saved = PlayerPrefs.GetInt("Gamescomcratesown") + PlayerPrefs.GetInt("Wanderercratesown") + PlayerPrefs.GetInt("Survivorcratesown") + PlayerPrefs.GetInt("Desperadocratesown") + PlayerPrefs.GetInt("Bikercratesown");
        Assert.Equal(1, crates);
        Assert.Equal(1, saved);
        Assert.True(Shown("addrop(Clone)"));
        Run("wait 2.4");
        Assert.False(Shown("addrop(Clone)"));
    }

    [Fact]
    public void ProgressSavedOnQuitIsLoadedByTheNextStart()
    {
        string folder = Folder();
        Start(folder);
        Run("click Farm", "click Farm", "click Farm");
        Values.skinsown[5] = 2;
        Run("quit");
        Start(folder);
        // Three taps at 0.6 give 1.8, shown as "1.8" once reloaded.
        Assert.Equal(1.8f, Values.BP, 4);
        Assert.Equal("1.8", Text("BP Text"));
        Assert.Equal(2, Values.skinsown[5]);
    }
}
