using System.IO;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void SaveAllThenLoadAllBringsBackTheSavedState()
    {
        BoxAmount.money = 420;
        BoxAmount.maxLev = 7;
        Drive.speedM = 3; Drive.susp = 2; Drive.wheelS = 1; Drive.pro = 4;
        BuyVehicle.hasBoughtRV = 1;
        ShopScript.BinaryCubesBought = 1;
        ReloadLevelPT1.bestDistance = 321f;
        SaveInfo.SaveAll();

        BoxAmount.money = 0; BoxAmount.maxLev = 1;
        Drive.speedM = Drive.susp = Drive.wheelS = Drive.pro = 0;
        BuyVehicle.hasBoughtRV = 0; ShopScript.BinaryCubesBought = 0; ReloadLevelPT1.bestDistance = 0f;
        SaveInfo.LoadAll();

        Assert.Equal(420, BoxAmount.money);
        Assert.Equal(7, BoxAmount.maxLev);
        Assert.Equal(new[] { 3, 2, 1, 4 }, new[] { Drive.speedM, Drive.susp, Drive.wheelS, Drive.pro });
        Assert.Equal(1, BuyVehicle.hasBoughtRV);
        Assert.Equal(1, ShopScript.BinaryCubesBought);
        Assert.Equal(321f, ReloadLevelPT1.bestDistance);
        Assert.True(File.Exists(SavePath));
    }
}
