/*
 * Checks endless mode: entering it, and the strip of shaped terrain tiles kept around the truck.
 * It also checks the 3 credits paid for each new 100 m of distance and the best distance kept on
 * retry and shown after a restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndlessTests : GameTest
{
    /// <summary>
    /// Returns the z positions of all tiles, sorted, so a test can compare the whole strip with a
    /// range.
    /// </summary>
    static float[] TileZs()
    {
        return GameObject.FindGameObjectsWithTag("TerrainTile").Select(t => t.transform.position.z).OrderBy(z => z).ToArray();
    }

    /// <summary>
    /// Returns the vertices of the one tile at exactly this z; Single fails if no tile or several
    /// tiles match.
    /// </summary>
    static Vector3[] Vertices(float z)
    {
        return GameObject.FindGameObjectsWithTag("TerrainTile").Single(t => t.transform.position.z == z).GetComponent<MeshFilter>().mesh.vertices;
    }

    [Fact]
    public void EndlessKeepsShapedTilesAroundTheTruck()
    {
        Press("EndlessButton");
        Assert.True(ReloadLevelPT1.isEndless && Drive.isEndless && SpawnVehicles.isEndless);
        Assert.True(RenderSettings.fog);
        Assert.True(Active("FogBG") && scene.Get<FogBGUpdate>("FogBG").enabled);
        Assert.False(Active("VSelInfoScreen"));
        Host.Frame();
        // Eleven tiles 10 apart, from z −60 to 40, before any truck is chosen.
        Assert.Equal(Enumerable.Range(-6, 11).Select(i => i * 10f), TileZs());

        Press("SemiButton");
        Host.Frame(2);
        // With the truck at z 0 the strip recentres on it, from −50 to 50.
        Assert.Equal(new Vector3(0f, 40f, 0f), Truck.transform.position);
        Assert.Equal(new Vector3(0f, 41.5f, -2f), GameObject.FindWithTag("Bags").transform.position);
        Assert.Equal(Enumerable.Range(-5, 11).Select(i => i * 10f), TileZs());
        Vector3[] here = Vertices(0f), ahead = Vertices(10f);
        // Vertices come in rows of 11. Indexes 110 to 120 are the far row of one tile and must
        // equal the first row of the next, so the tiles meet without a step. Corners 0 and 120
        // differ, so the tile is not flat.
        Assert.NotEqual(here[0].y, here[120].y);
        for (int i = 0; i < 11; i++) Assert.Equal(here[110 + i].y, ahead[i].y);
        Assert.Equal(1f, GameObject.Find("Tree(Clone)").transform.forward.y, 3);

        Truck.transform.position = new Vector3(0f, 40f, 100f);
        Host.Frame();
        // A jump to z 100 moves the whole strip to 50..150 in one frame.
        Assert.Equal(Enumerable.Range(5, 11).Select(i => i * 10f), TileZs());

        // Leaving endless mode and entering it again rebuilds the strip without doubling it.
        Press("PauseButton", "ResetButton", "EndlessButton");
        Host.Frame();
        Assert.Equal(11, TileZs().Length);
    }

    [Fact]
    public void EndlessPaysThreeAtEachNew100Metres()
    {
        Press("EndlessButton", "SemiButton");
        // Reaching 100 pays 3. 199.6 pays 3 more, so it counts as the 200 mark. 100.3, 150 and
        // going back to −100 reach no new hundred.
        float[] path = { 0f, 100f, 100.3f, 150f, -100f, 199.6f };
        int[] money = { 0, 3, 3, 3, 3, 6 };
        for (int i = 0; i < path.Length; i++)
        {
            Truck.transform.position = new Vector3(0f, 40f, path[i]);
            Host.Frame();
            Assert.Equal(money[i], BoxAmount.money);
        }
        Assert.True(Active("CreditsEndlessText"));
        Assert.Contains("\"PLAYERMONEY\":6", Saved);
    }

    [Fact]
    public void RetryInEndlessKeepsTheBestDistance()
    {
        Press("EndlessButton", "SemiButton");
        // The best distance is taken from the truck's z at the moment of retrying: 180.
        Truck.transform.position = new Vector3(0f, 40f, 180f);

        Press("RetryButton");

        Assert.Equal(180f, ReloadLevelPT1.bestDistance);
        Assert.Equal("Best: 180m", Label("BestDistance"));
        Assert.Equal(new Vector3(0f, 40f, 0f), Truck.transform.position);
        Assert.Null(GameObject.FindWithTag("Level"));
    }

    [Fact]
    public void StartShowsTheSavedBestDistance()
    {
        ReloadLevelPT1.bestDistance = 123.4f;
        SaveInfo.SaveAll();

        Restart();

        // 123.4 shows rounded to 123.
        Assert.Equal("Best: 123m", Label("BestDistance"));
    }
}
