/*
 * These tests drive the game through GameRun's Start and Run and then check the settings and save
 * data it leaves behind. One test sets the volume slider and quality level, quits, starts again on
 * the same folder, and checks that the volume comes back. The other seeds PlayerPrefs, presses the
 * Save buttons in Shop and Inventory, and reads savegame.bin back with BinaryFormatter.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameRun;

public class SettingsTests
{
    /// <summary>
    /// Reads the "volume" parameter from the settings canvas's mixer; the Assert.True fails the
    /// test if GetFloat reports that no such parameter exists.
    /// </summary>
    static float Mixervolume()
    {
        float volume;
        Assert.True(GameObject.Find("Canvas Settings").GetComponent<SettingsHandler>().audiomixer.GetFloat("volume", out volume));
        return volume;
    }

    [Fact]
    public void VolumeAndQualityAreSetAndTheVolumeIsRestoredAfterARestart()
    {
        string folder = Folder();
        Start(folder);
        Run("click Settings", "set Soundslider = -20", "set Quality = 2");
        // One slider value of -20 must reach the mixer, PlayerPrefs under "backgroundmusicvolume",
        // and Values.Volume together.
        Assert.Equal(-20f, Mixervolume());
        Assert.Equal(-20f, PlayerPrefs.GetFloat("backgroundmusicvolume"));
        Assert.Equal(-20f, Values.Volume);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Run("click Close Settings", "quit");
        // Restarting on the same folder proves the -20 survives a quit, both on the slider and in
        // the mixer.
        Start(folder);
        Run("click Settings");
        Assert.Equal(-20f, GameObject.Find("Soundslider").GetComponent<Slider>().value);
        Assert.Equal(-20f, Mixervolume());
    }

    [Fact]
    public void ShopAndInventoryWriteTheSaveSnapshot()
    {
        string folder = Folder();
        // Each seeded value reappears under its own field in the snapshot; for example the
        // "Skinno9" pref is expected at index 9 of skinsown_data.
        Start(folder, () => { PlayerPrefs.SetFloat("BP", 1234.5f); PlayerPrefs.SetFloat("$", 7.25f); PlayerPrefs.SetInt("Survivorcratesown", 3); PlayerPrefs.SetInt("Skinno9", 2); PlayerPrefs.SetInt("taplevel", 2); PlayerPrefs.SetInt("Lifetimeclicked", 5); });
        var formatter = new BinaryFormatter();
        Run("click Shop", "click Save Shop");
        using (FileStream file = File.OpenRead(Path.Combine(folder, "savegame.bin")))
        {
            var data = (Input_data_values)formatter.Deserialize(file);
            Assert.Equal(1234.5f, data.bp_data);
            Assert.Equal(3, data.survivorcrateown_data);
            Assert.Equal(2, data.skinsown_data[9]);
            Assert.Equal(7.25f, data.dollar_data);
            Assert.Equal(2, data.taplevel_data);
            Assert.Equal(5, data.lifetimeclicked_data);
        }
        Run("click Close Shop", "click Inventar", "click Save Inventory");
        // The file is read a second time so that these checks apply to what the Inventory save
        // wrote.
        using (FileStream file = File.OpenRead(Path.Combine(folder, "savegame.bin")))
        {
            var data = (Input_data_values)formatter.Deserialize(file);
            Assert.Equal(7.25f, data.dollar_data);
            Assert.Equal(2, data.skinsown_data[9]);
            Assert.Equal(2, data.taplevel_data);
            Assert.Equal(5, data.lifetimeclicked_data);
        }
    }
}
