/*
 * Shop screen that spends BP on crates, keys and grenades, and spends per-upgrade shards on tap,
 * time and AFK levels, all held as statics in Values. Each BP purchase checks the balance, deducts
 * the cost, adds to the stock and calls FarmscreenHandler.Savevalues; the upgrade purchases change
 * levels and shards without calling it. updateupgradetexts redraws the upgrade labels when the
 * panel is enabled and after each upgrade attempt, while Update redraws BP, the crate number and
 * the grenade counts every frame. saveeveryxxseconds copies Values into an Input_data_values
 * snapshot and serializes it to disk.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;

public class ShopHandler : MonoBehaviour
{
	private void Start()
	{
		// Costs are written only once, here, and are not redrawn afterwards.
		this.Grenadecosttxt.text = "" + Values.grenadecost;
		this.Flashgrenadecosttxt.text = "" + Values.flashgrenadecost;
		this.Smokegrenadecosttxt.text = "" + Values.smokegrenadecost;
		this.Randomcratecosttxt.text = "" + Values.wanderercratecost;
		this.updateupgradetexts();
	}

	private void Update()
	{
		GameObject.Find("Randomcrate").GetComponent<Text>().text = "Random Crate #" + Values.crateno;
		this.BPowntxt.text = "" + Values.BP.ToString("F1");
		// The "3x" format written here replaces the "3 x" that updateupgradetexts writes, because
		// Update runs every frame.
		this.grenadesshow.text = Values.grenadesown + "x";
		this.flashgrenadesshow.text = Values.flashgrenadesown + "x";
		this.smokegrenadesshow.text = Values.smokegrenadesown + "x";
	}

	private void OnEnable()
	{
		this.updateupgradetexts();
	}

	public void updateupgradetexts()
	{
		// Level 3 is the cap. Below it, the label names the next level and shows shards owned
		// against upgradelvlscost at that next index, so the table needs entries 1 to 3. At
		// taplevel 1 with 40 shards it shows "Tap Upgrade 2" and "40 / " followed by
		// upgradelvlscost[2].
		if (Values.taplevel == 3)
		{
			this.tapupgradelevel.text = "Tap Upgrade maxed";
			this.tapshardsown.text = "Max";
		}
		else
		{
			this.tapupgradelevel.text = "Tap Upgrade " + (Values.taplevel + 1);
			this.tapshardsown.text = Values.tapshardsown + " / " + Values.upgradelvlscost[Values.taplevel + 1];
		}
		if (Values.timelevel == 3)
		{
			this.timeupgradelevel.text = "Time Upgrade maxed";
			this.timeshardsown.text = "Max";
		}
		else
		{
			this.timeupgradelevel.text = "Time Upgrade " + (Values.timelevel + 1);
			this.timeshardsown.text = Values.timeshardsown + " / " + Values.upgradelvlscost[Values.timelevel + 1];
		}
		if (Values.afklevel == 3)
		{
			this.afkupgradelevel.text = "AFK Upgrade maxed";
			this.afkshardsown.text = "Max";
		}
		else
		{
			this.afkupgradelevel.text = "AFK Upgrade " + (Values.afklevel + 1);
			this.afkshardsown.text = Values.afkshardsown + " / " + Values.upgradelvlscost[Values.afklevel + 1];
		}
		this.grenadesshow.text = Values.grenadesown + " x";
		this.flashgrenadesshow.text = Values.flashgrenadesown + " x";
		this.smokegrenadesshow.text = Values.smokegrenadesown + " x";
	}

	public void buygamescomCrate()
	{
		// The check uses >=, so an exact balance can buy and BP can reach zero but not go below
		// it.
		if (Values.BP >= Values.gamescomcratecost)
		{
			Values.Gamescomcratesown++;
			Values.BP -= Values.gamescomcratecost;
			FarmscreenHandler.Savevalues();
			Debug.Log("You bought 1 Gamescomcrate and have " + Values.Gamescomcratesown + " now");
		}
	}

	public void buygamescomCratekey()
	{
		if (Values.BP >= Values.thefirstkeycost)
		{
			Values.thefirstkeyown++;
			Values.BP -= Values.thefirstkeycost;
			FarmscreenHandler.Savevalues();
			Debug.Log("You bought 1 Gamescomcratekey and have " + Values.thefirstkeyown + " now");
		}
	}

	public void buyrandomcrate()
	{
		// The price is always wanderercratecost, whichever crate is drawn.
		if (Values.BP >= Values.wanderercratecost)
		{
			// Random.Range(0, 100) gives 0 to 99, so the split is 30% Desperado (0–29), 30% Biker
			// (30–59), 20% survivor (60–79) and 20% wanderer (80–99).
			int num = UnityEngine.Random.Range(0, 100);
			if (num <= 29)
			{
				Values.Desperadocratesown++;
				Debug.Log("You got 1 Desperadocrate and have " + Values.Desperadocratesown + " now");
			}
			else if (num >= 30 && num <= 59)
			{
				Values.Bikercratesown++;
				Debug.Log("You got 1 Bikercrate and have " + Values.Bikercratesown + " now");
			}
			else if (num >= 60 && num <= 79)
			{
				Values.survivorcratesown++;
				Debug.Log("You got 1 Survivorcrate and have " + Values.survivorcratesown + " now");
			}
			else
			{
				Values.wanderercratesown++;
				Debug.Log("You got 1 Wanderercrate and have " + Values.wanderercratesown + " now");
			}
			Values.BP -= Values.wanderercratecost;
			// crateno counts bought random crates and feeds the "Random Crate #" label in Update.
			Values.crateno++;
			FarmscreenHandler.Savevalues();
		}
	}

	public void buytapupgrade()
	{
		// Levels rise one step per call, from 0 to 3, each costing upgradelvlscost at the new
		// level in tap shards. At level 0 with exactly upgradelvlscost[1] shards, the shards drop
		// to zero and the level becomes 1. At level 3 no branch matches and only the labels are
		// redrawn.
		if (Values.taplevel == 2)
		{
			if (Values.upgradelvlscost[3] <= Values.tapshardsown)
			{
				Values.tapshardsown -= Values.upgradelvlscost[3];
				Values.taplevel = 3;
			}
		}
		else if (Values.taplevel == 1)
		{
			if (Values.upgradelvlscost[2] <= Values.tapshardsown)
			{
				Values.tapshardsown -= Values.upgradelvlscost[2];
				Values.taplevel = 2;
			}
		}
		else if (Values.taplevel == 0 && Values.upgradelvlscost[1] <= Values.tapshardsown)
		{
			Values.tapshardsown -= Values.upgradelvlscost[1];
			Values.taplevel = 1;
			Debug.Log("Upgrade succed");
		}
		this.updateupgradetexts();
	}

	public void buytimeupgrade()
	{
		// Uses the same one-step scheme as buytapupgrade, paid in time shards.
		if (Values.timelevel == 2)
		{
			if (Values.upgradelvlscost[3] <= Values.timeshardsown)
			{
				Values.timeshardsown -= Values.upgradelvlscost[3];
				Values.timelevel = 3;
			}
		}
		else if (Values.timelevel == 1)
		{
			if (Values.upgradelvlscost[2] <= Values.timeshardsown)
			{
				Values.timeshardsown -= Values.upgradelvlscost[2];
				Values.timelevel = 2;
			}
		}
		else if (Values.timelevel == 0 && Values.upgradelvlscost[1] <= Values.timeshardsown)
		{
			Values.timeshardsown -= Values.upgradelvlscost[1];
			Values.timelevel = 1;
			Debug.Log("Upgrade succed");
		}
		this.updateupgradetexts();
	}

	public void buyafkupgrade()
	{
		// Uses the same one-step scheme as buytapupgrade, paid in AFK shards.
		if (Values.afklevel == 2)
		{
			if (Values.upgradelvlscost[3] <= Values.afkshardsown)
			{
				Values.afkshardsown -= Values.upgradelvlscost[3];
				Values.afklevel = 3;
			}
		}
		else if (Values.afklevel == 1)
		{
			if (Values.upgradelvlscost[2] <= Values.afkshardsown)
			{
				Values.afkshardsown -= Values.upgradelvlscost[2];
				Values.afklevel = 2;
			}
		}
		else if (Values.afklevel == 0 && Values.upgradelvlscost[1] <= Values.afkshardsown)
		{
			Values.afkshardsown -= Values.upgradelvlscost[1];
			Values.afklevel = 1;
			Debug.Log("Upgrade succed");
		}
		this.updateupgradetexts();
	}

	public void buygrenade()
	{
		// PlayGame checks these grenade stocks to enable its buttons and spends one on each use.
		if (Values.BP >= Values.grenadecost)
		{
			Values.BP -= Values.grenadecost;
			Values.grenadesown++;
			FarmscreenHandler.Savevalues();
		}
	}

	public void buyflashgrenade()
	{
		if (Values.BP >= Values.flashgrenadecost)
		{
			Values.BP -= Values.flashgrenadecost;
			Values.flashgrenadesown++;
			FarmscreenHandler.Savevalues();
		}
	}

	public void buysmokegrenade()
	{
		if (Values.BP >= Values.smokegrenadecost)
		{
			Values.BP -= Values.smokegrenadecost;
			Values.smokegrenadesown++;
			FarmscreenHandler.Savevalues();
		}
	}

	public void closeShop()
	{
		// Switches back to the main canvas through the static canvas references in
		// FarmscreenHandler.
		FarmscreenHandler.Maincanvas.SetActive(true);
		FarmscreenHandler.Shopcanvas.SetActive(false);
	}

	/// <summary>
	/// Writes the snapshot to savegame.bin under persistentDataPath.
	/// </summary>
	public void saveeveryxxseconds()
	{
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		// Each stored Values member is copied into its matching _data field; gamescomkeyown_data
		// takes thefirstkeyown.
		Input_data_values input_data_values = new Input_data_values();
		input_data_values.bp_data = Values.BP;
		input_data_values.dollar_data = Values.Dollar;
		input_data_values.inventoryvalue_data = Values.Inventoryvalue;
		input_data_values.gamescomcrateown_data = Values.Gamescomcratesown;
		input_data_values.gamescomkeyown_data = Values.thefirstkeyown;
		input_data_values.survivorcrateown_data = Values.survivorcratesown;
		input_data_values.wanderercrateown_data = Values.wanderercratesown;
		input_data_values.tapshardsown_data = Values.tapshardsown;
		input_data_values.taplevel_data = Values.taplevel;
		input_data_values.timeshardsown_data = Values.timeshardsown;
		input_data_values.timelevel_data = Values.timelevel;
		input_data_values.afkshardsown_data = Values.afkshardsown;
		input_data_values.afklevel_data = Values.afklevel;
		input_data_values.grenadesown_data = Values.grenadesown;
		input_data_values.flashgrenadesown_data = Values.flashgrenadesown;
		input_data_values.smokegrenadesown_data = Values.smokegrenadesown;
		input_data_values.firstopened21112017_data = Values.firstopened21112017;
		input_data_values.lifetimeclicked_data = Values.lifetimeclicked;
		input_data_values.lifetimecratesopened_data = Values.lifetimecratesopened;
		input_data_values.crateno_data = Values.crateno;
		input_data_values.lifetimedollarearned_data = Values.lifetimedollarearned;
		input_data_values.lifetimebpearned_data = Values.lifetimebpearned;
		// The loop bound is Values.skinsown.Length, the same length the snapshot's array is
		// created with.
		for (int i = 0; i < Values.skinsown.Length; i++)
		{
			input_data_values.skinsown_data[i] = Values.skinsown[i];
		}
		Debug.Log("Game saved!");
		// File.Create replaces any existing savegame.bin, so only the latest snapshot is kept.
		FileStream fileStream = File.Create(Application.persistentDataPath + "/savegame.bin");
		// BinaryFormatter can write the snapshot only because Input_data_values is marked
		// [Serializable].
		binaryFormatter.Serialize(fileStream, input_data_values);
		fileStream.Close();
	}

	public void wandererinfo()
	{
		// Both info methods add the shared info prefab under "Rewards Random Crate" and differ
		// only in the sprite; each call adds another instance.
		GameObject info = Instantiate(this.infoprefabcrate);
		info.GetComponent<Image>().sprite = this.wandererinfosprite;
		info.transform.SetParent(GameObject.Find("Rewards Random Crate").transform, false);
	}

	public void survivorinfo()
	{
		GameObject info = Instantiate(this.infoprefabcrate);
		info.GetComponent<Image>().sprite = this.survivorinfosprite;
		info.transform.SetParent(GameObject.Find("Rewards Random Crate").transform, false);
	}

	public Text BPowntxt;

	public Text Randomcratecosttxt;

	public GameObject infoprefabcrate;

	public Sprite survivorinfosprite;

	public Sprite wandererinfosprite;

	public Text Grenadecosttxt;

	public Text Flashgrenadecosttxt;

	public Text Smokegrenadecosttxt;

	/// <summary>
	/// These six Text fields share names with Values members but are only labels, which
	/// updateupgradetexts writes into.
	/// </summary>
	public Text tapupgradelevel;

	public Text timeupgradelevel;

	public Text afkupgradelevel;

	public Text tapshardsown;

	public Text timeshardsown;

	public Text afkshardsown;

	public Text grenadesshow;

	public Text flashgrenadesshow;

	public Text smokegrenadesshow;
}
