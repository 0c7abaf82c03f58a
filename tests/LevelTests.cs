/*
 * Checks one run of a level. Three boxes at the finish pay and load the next level, and fewer
 * boxes lose. It also covers boxes falling off the bed, collisions, hazard triggers, the retry
 * penalty and its limits, and going back to the title from endless mode.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void ThreeBoxesAtTheFinishPayAndLoadTheNextLevel()
    {
        // With profit level 2 the label shows +6 per delivery, twice the +3 seen at level 1 in
        // DriveTests.
        Drive.pro = 2;
        StartLevel(1);
        LoadBoxes(3);
        Truck.transform.position = new Vector3(12.5f, 0f, 100f);

        Touch("OnTriggerEnter", "Finish");

        // The three-box delivery pays 21 credits. It then loads and unlocks level 2, empties the
        // bed, puts the truck back at (12.5, 0, −11) and leaves one fresh set of bags.
        Assert.Equal(21, BoxAmount.money);
        Assert.Equal("Credits: 21 (+6/delivery)", Label("MoneyText"));
        Assert.Equal(2, BoxAmount.LevelToLoad);
        Assert.Equal(2, BoxAmount.maxLev);
        Assert.Contains("\"MAXLEVEL\":2", Saved);
        Assert.Equal(0, BoxAmount.AmountOfBoxesInBed);
        Assert.Equal(new Vector3(12.5f, 0f, -11f), Truck.transform.position);
        Assert.Equal(SpawnVehicles.bagPosition, GameObject.FindWithTag("Bags").transform.position);
        Assert.Single(GameObject.FindGameObjectsWithTag("Bags"));
        Assert.Equal("Level2(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Level")).name);
        Assert.True(Active("TransitionPanel"));
        // 60 frames at 0.02 s each are 1.2 s of game time, enough for the transition panel to
        // close.
        Host.Frame(60);
        Assert.False(Active("TransitionPanel"));
    }

    [Fact]
    public void TwoBoxesAtTheFinishLose()
    {
        StartLevel(1);
        LoadBoxes(2);

        Touch("OnTriggerEnter", "Finish");

        // Two boxes lose: the level is removed and the loser canvas replaces the game canvas, with
        // no pay and no level change.
        Assert.Null(GameObject.FindWithTag("Level"));
        Assert.True(scene.Get<Canvas>("LoserCanvas").enabled);
        Assert.False(scene.Get<Canvas>("GameCanvas").enabled);
        Assert.Equal(0, BoxAmount.money);
        Assert.Equal(1, BoxAmount.LevelToLoad);
    }

    [Fact]
    public void ABoxLeavingTheBedIsGoneAndTheLastOneLoses()
    {
        StartLevel(1);
        LoadBoxes(2);
        GameObject box = GameObject.FindGameObjectsWithTag("SingleBagTag")[0];

        // After one exit the bed count drops from 2 to 1 without losing, and three tagged boxes
        // remain in the scene.
        box.SendMessage("OnTriggerExit", scene.Get<Collider>("TruckBed"));
        Assert.Equal(1, BoxAmount.AmountOfBoxesInBed);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("SingleBagTag").Length);
        Assert.False(scene.Get<Canvas>("LoserCanvas").enabled);

        GameObject.FindGameObjectsWithTag("SingleBagTag")[0].SendMessage("OnTriggerExit", scene.Get<Collider>("TruckBed"));
        // The last box to leave the bed loses at once and stops time.
        Assert.True(scene.Get<Canvas>("LoserCanvas").enabled);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void CollisionsSparkOrExplodeAndBagsAreIgnored()
    {
        StartLevel(1);
        AudioSource sound = scene.Get<AudioSource>("HitSound");
        Collider bag = GameObject.FindWithTag("SingleBagTag").GetComponent<Collider>();
        Collider wall = GameObject.FindWithTag("BottomTrigger").GetComponent<Collider>();

        // A hit on a bag is ignored even at a relative speed of 40.
        Truck.SendMessage("OnCollisionEnter", new Collision { other = bag, relativeVelocity = new Vector3(0f, 0f, 40f) });
        Assert.False(sound.isPlaying);

        Truck.SendMessage("OnCollisionEnter", new Collision { other = wall, relativeVelocity = new Vector3(0f, 0f, 24f) });
        Assert.True(scene.Get<ParticleSystem>("CarParticle").isPlaying);
        Assert.Equal("hit", sound.clip.name);
        Assert.True(sound.isPlaying);
        // Ten frames, 0.2 s of game time, end the spark.
        Host.Frame(10);
        Assert.False(scene.Get<ParticleSystem>("CarParticle").isPlaying);

        // This relative velocity has magnitude 25 (15² + 20² = 25²), one more than the 24 that
        // only sparked. This hit explodes, and the explosion is placed at the truck.
        Truck.SendMessage("OnCollisionEnter", new Collision { other = wall, relativeVelocity = new Vector3(0f, 15f, 20f) });
        Assert.True(scene.Get<ParticleSystem>("Explosion1").isPlaying);
        Assert.True(scene.Get<ParticleSystem>("Explosion2").isPlaying);
        Assert.Equal(Truck.transform.position, scene["Explosion2"].transform.position);
        Assert.Equal("explode", sound.clip.name);
    }

    [Fact]
    public void HazardTriggersActOnTheTruck()
    {
        StartLevel(1);
        Rigidbody body = Truck.GetComponent<Rigidbody>();

        // Each fan sets one velocity component to 37, first upward and then forward, and keeps the
        // other.
        Touch("OnTriggerStay", "FanForce");
        Assert.Equal(new Vector3(0f, 37f, 0f), body.velocity);
        Touch("OnTriggerStay", "FanForceForward");
        Assert.Equal(new Vector3(0f, 37f, 37f), body.velocity);

        Assert.False(GameObject.FindWithTag("RBFallRecipent").GetComponent<Rigidbody>().useGravity);
        Touch("OnTriggerEnter", "RBFallTrigger");
        Assert.True(GameObject.FindWithTag("RBFallRecipent").GetComponent<Rigidbody>().useGravity);

        Touch("OnTriggerExit", "FinishGameTrigger");
        Assert.True(scene.Get<MeshRenderer>("DeliveryGuyText2").enabled);

        // A fall into the bottom trigger loses but leaves the level in place, unlike a loss at the
        // finish.
        Touch("OnTriggerEnter", "BottomTrigger");
        Assert.True(scene.Get<Canvas>("LoserCanvas").enabled);
        Assert.False(scene.Get<Canvas>("GameCanvas").enabled);
        Assert.NotNull(GameObject.FindWithTag("Level"));
    }

    [Fact]
    public void RetryWithTwoBoxesCostsThreeToSevenAndResetsTheLevel()
    {
        BoxAmount.money = 100;
        StartLevel(1);
        LoadBoxes(2);
        GameObject oldBags = GameObject.FindWithTag("Bags");
        // Two boxes at the finish lose, so Retry is pressed from the loser screen.
        Touch("OnTriggerEnter", "Finish");
        Truck.transform.position = new Vector3(3f, 2f, 60f);

        Press("RetryButton");

        // The penalty is somewhere from 3 to 7, so only the range is checked.
        Assert.InRange(BoxAmount.money, 93, 97);
        Assert.Equal(new Vector3(12.5f, 0f, -11f), Truck.transform.position);
        Assert.NotSame(oldBags, GameObject.FindWithTag("Bags"));
        Assert.Equal("Level1(Clone)", GameObject.FindWithTag("Level").name);
        Assert.False(scene.Get<Canvas>("LoserCanvas").enabled);
        Assert.Equal(0, BoxAmount.AmountOfBoxesInBed);
    }

    [Fact]
    public void RetryPenaltyNeverGoesBelowZeroAndSkipsFullBeds()
    {
        BoxAmount.money = 2;
        StartLevel(1);
        // 2 credits minus a penalty of at least 3 stops at 0.
        Press("RetryButton");
        Assert.Equal(0, BoxAmount.money);

        BoxAmount.money = 50;
        LoadBoxes(3);
        // With three boxes in the bed, Retry costs nothing.
        Press("RetryButton");
        Assert.Equal(50, BoxAmount.money);
    }

    [Fact]
    public void BackToTitleClearsTheRunAndFreezesTheTruck()
    {
        Press("EndlessButton", "SemiButton");
        Host.Frame(2);
        // The best distance is taken from this z when going back to the title.
        Truck.transform.position = new Vector3(0f, 40f, 250f);

        Press("PauseButton", "ResetButton");

        Assert.False(ReloadLevelPT1.isEndless || Drive.isEndless || SpawnVehicles.isEndless);
        Assert.Equal(250f, ReloadLevelPT1.bestDistance);
        Assert.Equal("Best: 250m", Label("BestDistance"));
        Assert.Contains("\"BESTDISTANCE\":250", Saved);
        Assert.Empty(GameObject.FindGameObjectsWithTag("TerrainTile"));
        Assert.Null(GameObject.FindWithTag("BeforeSemi"));
        Assert.Null(GameObject.FindWithTag("Bags"));
        Assert.False(Active("LandscapeGen") || Active("FogBG") || Active("PausePanel"));
        Assert.False(RenderSettings.fog);
        Assert.Equal(new Vector3(12.5f, 0f, -11f), Truck.transform.position);
        // At the title the truck can neither move nor turn; starting a level frees it again.
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, Truck.GetComponent<Rigidbody>().constraints);
        Assert.True(scene.Get<Canvas>("TitleCanvas").enabled);

        StartLevel(1);
        Assert.NotNull(GameObject.FindWithTag("BeforeSemi"));
        Assert.Equal(RigidbodyConstraints.None, Truck.GetComponent<Rigidbody>().constraints);
    }
}
