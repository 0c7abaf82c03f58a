/*
 * Exercises the vehicle selection panel: the carousel of vehicle buttons, buying vehicles with
 * credits, unlocking TheWing by watching an ad, spawning the chosen vehicle and tinting it with
 * the colour sliders. Most tests reach the panel through OpenVehicleSelect and step the carousel
 * with Previous and Next before pressing a buy button. Advertisement.answer fixes the result the
 * ad call reports, so each ad outcome can be checked, and purchases are checked both in the static
 * ownership fields and in the saved text.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class VehicleTests : GameTest
{
    void OpenVehicleSelect()
    {
        // Play, then the level 1 button, opens the vehicle panel, and one frame is run before any
        // carousel press.
        Press("PlayButton", "Button1");
        Host.Frame();
    }

    [Fact]
    public void CarouselWrapsBothWaysAndShowsBuyButtons()
    {
        OpenVehicleSelect();

        // From Semi, Previous wraps back to TheWing and Next wraps forward again; the order
        // checked is Semi, Mini, RV going forward and Limo, TheWing just before Semi.
        Press("PreviousButton");
        Assert.True(Active("TheWingButton"));
        Assert.True(Active("BuyTheWingButton"));
        Assert.False(Active("SemiButton"));

        Press("NextButton");
        Assert.True(Active("SemiButton"));
        Assert.True(Active("SemiText"));
        Assert.False(Active("TheWingButton"));
        Assert.False(Active("BuyTheWingButton"));

        Press("NextButton");
        Assert.True(Active("MiniImage"));
        Press("NextButton");
        Assert.True(Active("RVButton"));
        Assert.True(Active("BuyRVButton"));
        Assert.False(Active("MiniImage"));
    }

    [Fact]
    public void BuyingTheRVUnlocksItsButtonAndSaves()
    {
        // 200 credits leave 50 after the purchase, so the RV costs 150.
        BoxAmount.money = 200;
        OpenVehicleSelect();
        Press("NextButton", "NextButton");

        Press("BuyRVButton");

        Assert.Equal(50, BoxAmount.money);
        Assert.True(scene.Get<Button>("RVButton").interactable);
        Assert.Equal("Already bought!", Label("BuyRVText"));
        Assert.Equal("Credits: 50", Label("VSelectCredits"));
        Assert.Contains("\"HASBOUGHTRV\":1", Saved);
    }

    [Fact]
    public void BuyingIsRefusedWhenShortOrOwned()
    {
        BoxAmount.money = 169;
        OpenVehicleSelect();
        Press("PreviousButton", "PreviousButton");

        // 169 credits are not enough for the Limo, and an RV already owned is refused even with
        // 500, so money stays put in both cases.
        Press("BuyLimoButton");
        Assert.Equal(169, BoxAmount.money);
        Assert.False(scene.Get<Button>("LimoButton").interactable);

        BuyVehicle.hasBoughtRV = 1;
        BoxAmount.money = 500;
        SaveInfo.SaveAll();
        scene.Get<BuyVehicle>("VSelectPanel").OnClickBuyRV();
        Assert.Equal(500, BoxAmount.money);
    }

    [Fact]
    public void OwnedVehiclesAreRestoredOnStart()
    {
        BuyVehicle.hasBoughtLimo = 1;
        BuyVehicle.hasBoughtTheWing = 1;
        SaveInfo.SaveAll();

        OpenVehicleSelect();

        Assert.True(scene.Get<Button>("LimoButton").interactable);
        Assert.Equal("Already bought!", Label("BuyLimoText"));
        Assert.True(scene.Get<Button>("TheWingButton").interactable);
        Assert.Equal("Already watched!", Label("BuyTheWingText"));
    }

    [Fact]
    public void AFinishedAdRewardsAndUnlocksTheWing()
    {
        Advertisement.answer = ShowResult.Finished;
        OpenVehicleSelect();
        Press("PreviousButton");

        Press("BuyTheWingButton");

        Assert.Equal(1, BuyVehicle.hasBoughtTheWing);
        Assert.True(scene.Get<Button>("TheWingButton").interactable);
        Assert.Equal("Already watched!", Label("BuyTheWingText"));
        Assert.True(Active("AdDonePanel"));
        // A finished ad gives 10 credits, or 410 when the bonus panel also appears.
        Assert.Equal(Active("CongratulateAdWin") ? 410 : 10, BoxAmount.money);
        Assert.Contains("\"HASBOUGHTTHEWING\":1", Saved);
        Assert.False(UnityAdsButton.isBuyingTheWing);
    }

    [Fact]
    public void OneFinishedAdInAbout151AlsoWins400()
    {
        Advertisement.answer = ShowResult.Finished;
        OpenVehicleSelect();
        Press("PreviousButton");
        int shown = 0;
        // Ads are shown until the bonus window appears or 3000 have run; the balance must then
        // equal 10 per ad plus one bonus of 400.
        while (!Active("CongratulateAdWin") && shown < 3000)
        {
            Press("BuyTheWingButton");
            shown++;
        }

        Assert.Equal(10 * shown + 400, BoxAmount.money);
        Press("CongratulateDoneButton");
        Assert.False(Active("CongratulateAdWin"));
    }

    [Theory]
    [InlineData(ShowResult.Skipped, false)]
    [InlineData(ShowResult.Failed, true)]
    public void AnAdNotFinishedUnlocksNothing(ShowResult result, bool notShownPanel)
    {
        // Skipped shows no notice and Failed shows AdNotShownPanel, but neither unlocks TheWing,
        // pays credits or leaves isBuyingTheWing set.
        Advertisement.answer = result;
        OpenVehicleSelect();
        Press("PreviousButton");

        Press("BuyTheWingButton");

        Assert.Equal(0, BuyVehicle.hasBoughtTheWing);
        Assert.False(scene.Get<Button>("TheWingButton").interactable);
        Assert.False(UnityAdsButton.isBuyingTheWing);
        Assert.Equal(0, BoxAmount.money);
        Assert.Equal(notShownPanel, Active("AdNotShownPanel"));
    }

    [Fact]
    public void PickingAVehicleSpawnsBodyAndBagsAndFreesTheTruck()
    {
        StartLevel(1);

        GameObject body = GameObject.FindWithTag("BeforeSemi");
        Assert.Same(Truck.transform, body.transform.parent);
        Vector3 bags = GameObject.FindWithTag("Bags").transform.position;
        // The bags sit 1.5 higher and 2 back along z from the truck, and that position is stored
        // in SpawnVehicles.bagPosition.
        Assert.Equal(Truck.transform.position + new Vector3(0f, 1.5f, -2f), bags);
        Assert.Equal(bags, SpawnVehicles.bagPosition);
        Assert.Equal(RigidbodyConstraints.None, Truck.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void ColourSlidersPaintPreviewsAndVehicle()
    {
        Assert.Equal(Color.white, scene.Get<ColourSliders>("TitleCanvas").VehicleMaterial.color);

        scene.Get<Slider>("SliderRed").value = 0.25f;
        scene.Get<Slider>("SliderBlue").value = 0.5f;

        // Green keeps its starting value of 1, so only red and blue change the white material.
        Color expected = new Color(0.25f, 1f, 0.5f);
        Assert.Equal(expected, scene.Get<ColourSliders>("TitleCanvas").VehicleMaterial.color);
        foreach (string image in new[] { "SplatImage", "SemiImage", "MiniImage", "RVImage", "LimoImage", "TheWingImage" })
        {
            Assert.Equal(expected, scene.Get<Image>(image).color);
        }
    }
}
