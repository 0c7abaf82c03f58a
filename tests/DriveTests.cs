/*
 * Checks the truck upgrades from save to screen. Saved levels come back after a restart and change
 * the wheels, the torque and the labels, and shop presses charge their price up to a cap. It also
 * covers the size slider, the one-time trail purchase and the shop trigger with its panels. Each
 * test acts only through button presses, input axes, slider values, trigger messages and host
 * frames. It then reads the game's statics, scene components, label texts and the save file.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class DriveTests : GameTest
{
    [Fact]
    public void StartAppliesSavedUpgradesToWheelsAndLabels()
    {
        // Restart rebuilds the scene but keeps the statics and the save file. The expected values
        // fit these rules: torque is 265 + 5 per speed level, suspension is 0.3 + 0.028 per level,
        // WheelC… scale is 1 + 0.125 per wheel-size level and WheelM… scale is 1 + 0.07 per level.
        Drive.speedM = 4; Drive.susp = 3; Drive.wheelS = 2; Drive.pro = 1;
        SaveInfo.SaveAll();

        Restart();

        Assert.Equal(0.3f + 3 * 0.028f, scene.Get<WheelCollider>("WheelCRL").suspensionDistance, 4);
        Assert.Equal(1.25f, scene["WheelCFL"].transform.localScale.x, 4);
        Assert.Equal(1.14f, scene["WheelMFR"].transform.localScale.y, 4);
        Assert.Equal(285f, Drive.maxTorque);
        Assert.Equal("(285)", Label("TorqueValue"));
        Assert.Equal("Speed x4", Label("SpeedValue"));
        Assert.Equal("Suspension x3", Label("SuspValue"));
        Assert.Equal("Wheel Size x2", Label("WheelSValue"));
        Assert.Equal("Profiting x1", Label("ProValue"));
    }

    [Fact]
    public void EachStepDrivesAllWheelsAndFollowsThem()
    {
        StartLevel(1);
        CrossPlatformInputManager.SetAxis("Vertical", -0.5f);
        Truck.transform.position = new Vector3(12.5f, 0f, 41.6f);
        Truck.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 14f);

        Host.Frame();

        foreach (string wheel in new[] { "WheelCFL", "WheelCFR", "WheelCRR", "WheelCRL" })
        {
            // A Vertical axis of -0.5 times the base torque of 265 (no speed level) gives -132.5
            // on each of the four colliders.
            Assert.Equal(-132.5f, scene.Get<WheelCollider>(wheel).motorTorque);
        }
        Assert.Equal(scene["WheelCRR"].transform.position, scene["WheelMRR"].transform.position);
        // The truck's z of 41.6 shows rounded as 42 m.
        Assert.Equal("Distance: 42m", Label("DistanceText"));
        Assert.Equal(2f, Truck.GetComponent<AudioSource>().pitch);
    }

    [Fact]
    public void SizeSliderScalesTruckTorqueAndMusic()
    {
        Drive.speedM = 2;

        // Setting the value fires onValueChanged at once, so no frame is needed before the checks.
        scene.Get<Slider>("ScaleSlider").value = 1.5f;

        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), Truck.transform.localScale);
        // 407.5 fits 265 × 1.5 + 5 × 2: the size scales the base torque but not the speed bonus.
        // The label rounds it to 408.
        Assert.Equal(407.5f, Drive.maxTorque);
        Assert.Equal("(408)", Label("TorqueValue"));
        Assert.Equal(1, scene.Get<ParticleSystem>("BubbleParticle").particleCount);
        Assert.Equal(0.5f, scene.Get<AudioSource>("Music").pitch);
    }

    [Fact]
    public void BuyingSpeedRaisesTorqueAndLabels()
    {
        BoxAmount.money = 120;
        Drive.pro = 1;

        // SpeedButton costs 50 (see Upgrades), so 120 − 50 = 70 credits are left.
        Press("SpeedButton");

        Assert.Equal(70, BoxAmount.money);
        Assert.Equal(1, Drive.speedM);
        Assert.Equal(270f, Drive.maxTorque);
        Assert.Equal("(270)", Label("TorqueValue"));
        Assert.Equal("Speed x1", Label("SpeedValue"));
        Assert.Equal("Credits: 70 (+3/delivery)", Label("MoneyText"));
        Assert.Contains("\"SPEED\":1", Saved);
    }

    [Fact]
    public void SuspensionWheelSizeAndProfitUpgradesApply()
    {
        BoxAmount.money = 255;

        // 255 is exactly 75 + 80 + 100, the three prices in Upgrades, so all three buys go through
        // and nothing is left.
        Press("SuspButton", "WheelSButton", "ProButton");

        Assert.Equal(0, BoxAmount.money);
        Assert.Equal(0.328f, scene.Get<WheelCollider>("WheelCFR").suspensionDistance, 4);
        Assert.Equal(1.125f, scene["WheelCRR"].transform.localScale.z, 4);
        Assert.Equal(1.07f, scene["WheelMRL"].transform.localScale.x, 4);
        Assert.Equal("Suspension x1", Label("SuspValue"));
        Assert.Equal("Wheel Size x1", Label("WheelSValue"));
        Assert.Equal("Profiting x1", Label("ProValue"));
        Assert.Contains("\"SUSPENSION\":1,\"WHEELSIZE\":1,\"PROFITING\":1", Saved);
    }

    /// <summary>
    /// Each row gives a button, its price and its cap, the highest level it can reach.
    /// </summary>
    public static TheoryData<string, int, int> Upgrades = new TheoryData<string, int, int> {
        { "SpeedButton", 50, 30 }, { "SuspButton", 75, 12 }, { "WheelSButton", 80, 6 }, { "ProButton", 100, 20 } };

    /// <summary>
    /// Maps a button name to the static level it raises; any other name falls through to Drive.pro.
    /// </summary>
    static int Level(string button)
    {
        return button == "SpeedButton" ? Drive.speedM : button == "SuspButton" ? Drive.susp : button == "WheelSButton" ? Drive.wheelS : Drive.pro;
    }

    [Theory]
    [MemberData(nameof(Upgrades))]
    public void UpgradesCostTheirPriceUpToTheirCap(string button, int price, int cap)
    {
        // One credit short of the price: no level is gained and nothing is charged.
        BoxAmount.money = price - 1;
        Press(button);
        Assert.Equal(0, Level(button));
        Assert.Equal(price - 1, BoxAmount.money);

        // This is enough for cap buys plus 1000, and the two extra presses must neither raise the
        // level nor charge. For SpeedButton: 50 × 30 + 1000 = 2500 credits, 32 presses, 30 levels,
        // 1000 left.
        BoxAmount.money = price * cap + 1000;
        for (int i = 0; i < cap + 2; i++) Press(button);

        Assert.Equal(cap, Level(button));
        Assert.Equal(1000, BoxAmount.money);
    }

    [Fact]
    public void ShopTriggerShowsTheShopAndLeavingClosesIt()
    {
        BoxAmount.maxLev = 5;
        StartLevel(5);

        Touch("OnTriggerEnter", "ShopTrigger");
        Assert.True(Active("ShopEnterButton"));

        // Opening the shop stops time and shows the panel of the level being played.
        Press("ShopEnterButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("ShopPanel"));
        Assert.True(Active("Level5Panel"));
        Assert.False(Active("ShopEnterButton"));

        Press("DoneButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("ShopPanel"));
        Assert.True(Active("ShopEnterButton"));

        // The level panel follows LevelToLoad each time the shop opens, and it replaces the panel
        // shown before.
        BoxAmount.LevelToLoad = 16;
        Press("ShopEnterButton");
        Assert.True(Active("Level16Panel"));
        Assert.False(scene["Level5Panel"].activeSelf);

        // Leaving the trigger hides both the shop and its button and leaves time running.
        Touch("OnTriggerExit", "ShopTrigger");
        Assert.False(Active("ShopEnterButton"));
        Assert.False(Active("ShopPanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void BinaryCubesCost3500AndPlayTheTrail()
    {
        ParticleSystem trail = GameObject.FindWithTag("PlayerTrail").GetComponent<ParticleSystem>();
        scene["ShopPanel"].SetActive(true);
        // One credit below the 3500 price: nothing is bought and the trail stays off.
        BoxAmount.money = 3499;
        Press("BinaryCubesButton");
        Assert.Equal(0, ShopScript.BinaryCubesBought);
        Assert.False(trail.isPlaying);

        BoxAmount.money = 3600;
        // The second press charges nothing: 3600 − 3500 = 100.
        Press("BinaryCubesButton", "BinaryCubesButton");

        Assert.Equal(100, BoxAmount.money);
        Assert.True(trail.isPlaying);
        Assert.Equal("Already bought!", Label("BinaryCubesButtonText"));
        Assert.Contains("\"BOUGHTBINARYCUBES\":1", Saved);

        // The purchase is read back from the save file after a restart, and the new trail plays
        // again.
        Restart();
        Assert.True(GameObject.FindWithTag("PlayerTrail").GetComponent<ParticleSystem>().isPlaying);
    }
}
