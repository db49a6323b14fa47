/*
 * These tests check the shop: buying crates, keys and grenades with BP, buying upgrades with
 * shards, and the crate reward panels. Each test seeds PlayerPrefs through Start, issues click
 * commands through Run, and then checks Values, PlayerPrefs and the text shown on screen.
 */
using UnityEngine;
using Xunit;
using static GameRun;

public class ShopTests
{
    /// <summary>
    /// Starts on a fresh folder with BP seeded to the given amount, then opens the shop.
    /// </summary>
    static void OpenShop(float bp)
    {
        Start(Folder(), () => PlayerPrefs.SetFloat("BP", bp));
        Run("click Shop");
    }

    [Fact]
    public void CratesAndKeysAreBoughtWithBp()
    {
        OpenShop(5000);
        Run("click Buy Gamescom Crate", "click Buy Gamescom Key");
        Assert.Equal(1, Values.Gamescomcratesown);
        Assert.Equal(1, Values.thefirstkeyown);
        // Crate and key together cost 3200, so 5000 leaves 1800.
        Assert.Equal(1800f, Values.BP);
        string log = Output("click Buy Random Crate");
        // Exactly one of the four crate counts must be 1. IndexOf finds it, and its name must
        // match the log line.
        int[] counts = { Values.Desperadocratesown, Values.Bikercratesown, Values.survivorcratesown, Values.wanderercratesown };
        string[] names = { "Desperadocrate", "Bikercrate", "Survivorcrate", "Wanderercrate" };
        Assert.Equal(1, counts[0] + counts[1] + counts[2] + counts[3]);
        Assert.Contains("You got 1 " + names[System.Array.IndexOf(counts, 1)] + " and have 1 now", log);
        // The random crate costs 700 (1800 to 1100), and the crate number advances from 1 to 2 in
        // the label and in the "Crateno" pref.
        Assert.Equal(1100f, Values.BP);
        Assert.Equal("Random Crate #2", Text("Randomcrate"));
        Assert.Equal(2, PlayerPrefs.GetInt("Crateno"));
        Assert.Equal("1100.0", Text("Shop BP"));
    }

    [Fact]
    public void NothingIsBoughtWithoutEnoughBp()
    {
        // 449 BP is too little for any of the six purchases, so BP, every count and crateno stay
        // unchanged.
        OpenShop(449);
        Run("click Buy Gamescom Crate", "click Buy Gamescom Key", "click Buy Random Crate", "click Buy Grenade", "click Buy Flashgrenade", "click Buy Smokegrenade");
        Assert.Equal(449f, Values.BP);
        Assert.Equal(0, Values.Gamescomcratesown + Values.thefirstkeyown + Values.Desperadocratesown + Values.Bikercratesown + Values.survivorcratesown + Values.wanderercratesown);
        Assert.Equal(0, Values.grenadesown + Values.flashgrenadesown + Values.smokegrenadesown);
        Assert.Equal(1, Values.crateno);
    }

    [Fact]
    public void GrenadesAreBoughtWithBp()
    {
        OpenShop(1500);
        Run("click Buy Grenade", "click Buy Flashgrenade", "click Buy Smokegrenade");
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Values.grenadesown, Values.flashgrenadesown, Values.smokegrenadesown });
        // The three grenades cost 1500 in all, which uses up the seeded BP exactly.
        Assert.Equal(0f, Values.BP);
        Assert.Equal("1x", Text("Smokegrenades"));
        Assert.Equal(1, PlayerPrefs.GetInt("Grenadesown"));
    }

    [Fact]
    public void UpgradesArePaidInShardsUpToLevelThree()
    {
        Start(Folder(), () => { PlayerPrefs.SetInt("firstopened21112017", 1); PlayerPrefs.SetInt("tapshardsown", 96); PlayerPrefs.SetInt("timeshardsown", 8); PlayerPrefs.SetInt("afkshardsown", 7); });
        Run("click Shop", "click Tap Upgrade", "click Tap Upgrade");
        // The label names the next level. Two upgrades cost 33 of the 96 shards, which leaves 63,
        // exactly the price of the third.
        Assert.Equal("Tap Upgrade 3", Text("Tapupgradelevel"));
        Assert.Equal("63 / 63", Text("Tapshards"));
        Run("click Tap Upgrade", "click Time Upgrade", "click AFK Upgrade");
        // The third tap upgrade spends all 63 shards and maxes the tap upgrade. The time upgrade
        // spends all 8 shards. AFK keeps 7 of the 8 it needs, so it stays at level 0.
        Assert.Equal(new[] { 3, 0, 1, 0, 0, 7 }, new[] { Values.taplevel, Values.tapshardsown, Values.timelevel, Values.timeshardsown, Values.afklevel, Values.afkshardsown });
        Assert.Equal("Tap Upgrade maxed", Text("Tapupgradelevel"));
        Assert.Equal("Max", Text("Tapshards"));
        Assert.Equal("Time Upgrade 2", Text("Timeupgradelevel"));
        Assert.Equal("7 / 8", Text("AFKshards"));
        // At the maximum level, clicking again changes neither the level nor the 100 shards.
        Values.tapshardsown = 100;
        Run("click Tap Upgrade");
        Assert.Equal(3, Values.taplevel);
        Assert.Equal(100, Values.tapshardsown);
    }

    [Fact]
    public void RewardPanelsOpenUnderTheRandomCrateAndCloseOnClick()
    {
        OpenShop(0);
        Run("click Wanderer Info");
        GameObject panel = GameObject.Find("Crateinfo(Clone)");
        // The info panel is created as "Crateinfo(Clone)" under "Rewards Random Crate". Its sprite
        // shows which crate's rewards it displays.
        Assert.Equal("Rewards Random Crate", panel.transform.parent.gameObject.name);
        Assert.Equal("Wanderer Rewards", panel.GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Clicking the panel removes it, and another info button then opens a new panel with its
        // own sprite.
        Run("click Crateinfo(Clone)");
        Assert.False(Shown("Crateinfo(Clone)"));
        Run("click Survivor Info");
        Assert.Equal("Survivor Rewards", GameObject.Find("Crateinfo(Clone)").GetComponent<UnityEngine.UI.Image>().sprite.name);
    }
}
