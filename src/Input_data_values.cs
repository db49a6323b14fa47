/*
 * Serializable snapshot of the saved game state. ShopHandler.saveeveryxxseconds fills each field
 * from the matching Values member and writes the snapshot with BinaryFormatter.
 */
using System;

[Serializable]
public class Input_data_values
{
	public float bp_data;

	public float dollar_data;

	public float inventoryvalue_data;

	public int gamescomcrateown_data;

	public int gamescomkeyown_data;

	public int survivorcrateown_data;

	public int wanderercrateown_data;

	public int tapshardsown_data;

	public int taplevel_data;

	public int timeshardsown_data;

	public int timelevel_data;

	public int afkshardsown_data;

	public int afklevel_data;

	public int grenadesown_data;

	public int flashgrenadesown_data;

	public int smokegrenadesown_data;

	public int firstopened21112017_data;

	/// <summary>
	/// Sized from Values.skinsown.Length when the snapshot is created, so the save loop has one
	/// slot per skin.
	/// </summary>
	public int[] skinsown_data = new int[Values.skinsown.Length];

	public int lifetimeclicked_data;

	public int lifetimecratesopened_data;

	public int crateno_data;

	public float lifetimedollarearned_data;

	public float lifetimebpearned_data;
}
