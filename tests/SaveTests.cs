/*
 * Checks how SaveInfo writes and reads static game fields, and how the data-wipe and upgrade-reset
 * menus act on them. Each round trip sets values, saves, clears the fields and loads, so a match
 * proves the value came back from storage. Wipes go through their confirmation windows: the No
 * button must leave state untouched before Yes is pressed.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void SaveAllThenLoadAllBringsBackTheSavedState()
    {
        // Every value differs from the zero it is cleared to, so any field that is not saved or
        // not loaded shows up as 0.
        BoxAmount.money = 420; BoxAmount.maxLev = 7;
        Drive.speedM = 3; Drive.susp = 2; Drive.wheelS = 1; Drive.pro = 4;
        BuyVehicle.hasBoughtRV = 1; ShopScript.BinaryCubesBought = 1; ReloadLevelPT1.bestDistance = 321f;
        SaveInfo.SaveAll();

        BoxAmount.money = BoxAmount.maxLev = Drive.speedM = Drive.susp = Drive.wheelS = Drive.pro = 0;
        BuyVehicle.hasBoughtRV = ShopScript.BinaryCubesBought = 0;
        ReloadLevelPT1.bestDistance = 0f;
        SaveInfo.LoadAll();

        Assert.Equal(new[] { 420, 7, 3, 2, 1, 4, 1, 1 }, new[] { BoxAmount.money, BoxAmount.maxLev, Drive.speedM, Drive.susp, Drive.wheelS, Drive.pro, BuyVehicle.hasBoughtRV, ShopScript.BinaryCubesBought });
        Assert.Equal(321f, ReloadLevelPT1.bestDistance);
    }
}

public class LoadRuleTests : GameTest
{
    [Theory]
    [InlineData(null)]
    [InlineData("not json {")]
    [InlineData("null")]
    public void LoadAllChangesNothingWithoutAReadableFile(string text)
    {
        // Null writes no file, while the others write unparsable text or a JSON null; in each case
        // LoadAll must keep the values already in memory.
        if (text != null) File.WriteAllText(SavePath, text);
        BoxAmount.money = 5;
        Drive.speedM = 2;

        SaveInfo.LoadAll();

        Assert.Equal(5, BoxAmount.money);
        Assert.Equal(2, Drive.speedM);
    }
}

public class DataTests : GameTest
{
    [Fact]
    public void DestroyAllDataDeletesPrefsAndSaveAfterTheWindow()
    {
        SaveInfo.SaveAll();
        PlayerPrefs.SetInt("Level3", 1);
        GameObject.FindWithTag("PlayerTrail").GetComponent<ParticleSystem>().Play();

        Press("DestroyDataButton");
        Assert.True(Active("DestroyWindow"));
        Press("DestroyNoButton");
        Assert.False(Active("DestroyWindow"));
        Assert.True(File.Exists(SavePath));

        // Yes deletes the save file, clears the PlayerPrefs key set above, stops the trail
        // particles and swaps the window for a restart notice.
        Press("DestroyDataButton", "DestroyYesButton");

        Assert.False(File.Exists(SavePath));
        Assert.Equal(0, PlayerPrefs.GetInt("Level3"));
        Assert.False(GameObject.FindWithTag("PlayerTrail").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(Active("DestroyWindow"));
        Assert.True(Active("RestartNotify"));
    }

    [Fact]
    public void RemoveAllUpgradesResetsLevelsAndTrailOnYes()
    {
        Drive.speedM = 5; Drive.susp = 4; Drive.wheelS = 3; Drive.pro = 2;
        ShopScript.BinaryCubesBought = 1;

        Press("RemoveUpgradesButton");
        Assert.True(Active("RemoveUpgradesPanel"));
        Press("RemoveNoButton");
        Assert.False(Active("RemoveUpgradesPanel"));
        Assert.Equal(5, Drive.speedM);

        Press("RemoveUpgradesButton", "RemoveYesButton");

        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { Drive.speedM, Drive.susp, Drive.wheelS, Drive.pro, ShopScript.BinaryCubesBought });
        // The reset is also written out, as the saved text records zero binary cubes.
        Assert.Contains("\"BOUGHTBINARYCUBES\":0", Saved);
        Assert.True(Active("RestartNotify"));
    }
}
