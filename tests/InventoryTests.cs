/*
 * Tests the inventory screen: opening crates with and without keys, the loot popup, selling items
 * and buying keys. Most tests save counts to PlayerPrefs in the setup so that the game loads them
 * on start. They then drive the game by clicks and check both the live Values fields and what was
 * saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameRun;

public class InventoryTests
{
    /// <summary>
    /// Every crate kind gets the same count. The one saved key count shows up as
    /// Values.thefirstkeyown, and the keyed crates use it.
    /// </summary>
    static void OpenInventory(int crates, int keys)
    {
        Start(Folder(), () =>
        {
            PlayerPrefs.SetInt("firstopened21112017", 1);
            foreach (string crate in new[] { "Gamescomcratesown", "Desperadocratesown", "Wanderercratesown", "Survivorcratesown", "Bikercratesown" })
            {
                PlayerPrefs.SetInt(crate, crates);
            }
            PlayerPrefs.SetInt("Gamescomkeysown", keys);
        });
        Run("click Inventar");
    }

    [Fact]
    public void OpeningACrateGrantsOneItemAndShowsTheLoot()
    {
        OpenInventory(1, 1);
        Run("click Gamescom Crate");
        Assert.Equal(0, Values.Gamescomcratesown);
        Assert.Equal(0, Values.thefirstkeyown);
        // The single granted item must lie in the Gamescom slice, indices 0 to 17.
        int item = System.Array.FindIndex(Values.skinsown, n => n > 0);
        Assert.InRange(item, 0, 17);
        Assert.Equal(1, Values.skinsown.Sum());
        Assert.Equal(1, PlayerPrefs.GetInt("Skinno" + item));
        Assert.Equal(Values.skinnames[item], Text("lootedskintxt"));
        Assert.Equal(Values.skinsaverageprice[item].ToString("F2") + " $", Text("Lootedskinvalue"));
        Assert.Equal("Rarity " + Values.skinrarity[item], GameObject.Find("Lootedskinrarity").GetComponent<Image>().sprite.name);
        Assert.Equal("Value : " + Values.skinsaverageprice[item].ToString("F2") + "$", Text("Inventory Value"));
        Assert.Equal(Values.skinnames[item], Text("Skinname " + item));
        Run("click Cratelootprefab(Clone)");
        Assert.False(Shown("Cratelootprefab(Clone)"));
    }

    [Fact]
    public void KeyLockedCratesStayShutWithoutAKey()
    {
        OpenInventory(1, 0);
        Run("click Gamescom Crate", "click Desperado Crate");
        Assert.Equal(1, Values.Gamescomcratesown);
        Assert.Equal(1, Values.Desperadocratesown);
        Assert.Equal(0, Values.skinsown.Sum());
        Assert.False(Shown("Cratelootprefab(Clone)"));
    }

    [Fact]
    public void EachCrateGrantsFromItsOwnSliceOfTheItems()
    {
        string[] buttons = { "Gamescom Crate", "Wanderer Crate", "Survivor Crate", "Desperado Crate", "Biker Crate" };
        // Crate k owns indices first[k] to first[k + 1] - 1, in button order. For example,
        // Wanderer owns 18 to 43 and Biker owns 92 to 117.
        int[] first = { 0, 18, 44, 70, 92, 118 };
        for (int crate = 0; crate < buttons.Length; crate++)
        {
            // Each crate gets a fresh start with 40 crates and 40 keys, so all 40 grants must land
            // in that crate's slice alone.
            OpenInventory(40, 40);
            for (int i = 0; i < 40; i++)
            {
                Run("click " + buttons[crate], "click Cratelootprefab(Clone)");
            }
            Assert.Equal(40, Values.skinsown.Skip(first[crate]).Take(first[crate + 1] - first[crate]).Sum());
            Assert.Equal(40, Values.skinsown.Sum());
        }
    }

    [Fact]
    public void DesperadoBucket800To1599GrantsItsOwnItem()
    {
        OpenInventory(1, 1);
        // Makes the first Random.Range(0, 10000) fall in 800..1599, the bucket that the Desperado
        // crate maps to item 87.
        Roll(10000, 800, 1599);
        Run("click Desperado Crate");
        Assert.Equal(1, Values.skinsown[87]);
        Assert.Equal(Values.skinnames[87], Text("lootedskintxt"));
    }

    [Fact]
    public void SellingLowersTheCountAndRemovesTheLastItem()
    {
        Start(Folder(), () => { PlayerPrefs.SetInt("Skinno5", 2); PlayerPrefs.SetInt("Skinno7", 1); });
        Run("click Inventar", "click Inventoryslot 5", "click Sell 5");
        float price = Values.skinsaverageprice[5];
        Assert.Equal(price, Values.Dollar);
        Assert.Equal(1, Values.skinsown[5]);
        Assert.Equal("1x", Text("Skinamount 5"));
        Run("click Sell 5");
        Assert.Equal(0, Values.skinsown[5]);
        Assert.Equal(0, PlayerPrefs.GetInt("Skinno5"));
        // After both sales the saved dollars equal two prices, compared to 4 decimal places.
        Assert.Equal(2 * price, PlayerPrefs.GetFloat("$"), 4);
        Assert.False(Shown("Inventoryslot 5"));
        Assert.Equal("Value : " + Values.skinsaverageprice[7].ToString("F2") + "$", Text("Inventory Value"));
        // Clicking the sell panel itself closes it without selling.
        Run("click Inventoryslot 7", "click Sellpanel 7");
        Assert.False(Shown("Sellpanel 7"));
        Assert.Equal(1, Values.skinsown[7]);
    }

    [Fact]
    public void AKeyCostsTwoFiftyInDollars()
    {
        Start(Folder(), () => PlayerPrefs.SetFloat("$", 3f));
        // From 3 dollars the first key leaves 0.50, too little for the second click to buy
        // another.
        Run("click Inventar", "click Buy Key", "click Buy Key");
        Assert.Equal(1, Values.thefirstkeyown);
        Assert.Equal(0.5f, Values.Dollar);
        Assert.Equal("1x", Text("Keys"));
    }
}
