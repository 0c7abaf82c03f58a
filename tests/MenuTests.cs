/*
 * Presses title-menu buttons on a loaded scene and checks the static game fields, labels, canvases
 * and PlayerPrefs that follow. Tests that need a save set static fields, call SaveInfo.SaveAll,
 * then clear them, so any later value must come from the load that Play performs.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PlayLoadsTheSaveShowsCreditsAndOpensLevelSelect()
    {
        // Money is saved as 50, then zeroed and time frozen, so both labels and a time scale of 1
        // must come from Play loading the save and resuming time.
        BoxAmount.money = 50;
        SaveInfo.SaveAll();
        BoxAmount.money = 0;
        Time.timeScale = 0;

        Press("PlayButton");

        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Credits: 50", Label("MoneyText"));
        Assert.Equal("Credits: 50", Label("TitleCredits"));
        Assert.False(scene.Get<Canvas>("TitleCanvas").enabled);
        Assert.True(Active("LevelSelectScreen"));
    }

    [Fact]
    public void CreditsNeverShowBelowZero()
    {
        // A balance of -5 must be clamped to 0 in both the field and the label.
        BoxAmount.money = -5;

        Press("PlayButton");

        Assert.Equal(0, BoxAmount.money);
        Assert.Equal("Credits: 0", Label("MoneyText"));
    }

    [Fact]
    public void PanelsShowAndHide()
    {
        CanvasDisable canvasDisable = scene.Get<CanvasDisable>("VSelectPanel");
        canvasDisable.Disable();
        Assert.False(scene.Get<Canvas>("TitleCanvas").enabled);
        canvasDisable.Enable();
        Assert.True(scene.Get<Canvas>("TitleCanvas").enabled);

        Press("PauseButton");
        Assert.True(Active("PausePanel"));

        Press("AgreeButton");
        Assert.False(Active("DevAgreementPane"));

        Press("PlayButton", "Button1");
        Assert.True(Active("VSelectPanel"));
        Press("SemiButton");
        Assert.False(Active("VSelectPanel"));
    }

    [Fact]
    public void QuitEndsTheFrameLoop()
    {
        Press("QuitButton");
        // Read after Quit: if frames kept running, Time.time would advance over the five frames
        // below.
        float time = Time.time;

        Host.Frame(5);

        Assert.Equal(time, Time.time);
    }

    [Fact]
    public void LevelSelectOpensLevelsUpToMaxLevel()
    {
        // With maxLev 3, Button3 opens and Level3 is stored as 1, while Button4 and Level4 stay
        // locked at 0.
        BoxAmount.maxLev = 3;
        SaveInfo.SaveAll();

        Press("PlayButton");

        Assert.Equal("3", Label("LevelText3"));
        Assert.True(scene.Get<Button>("Button3").interactable);
        Assert.False(scene.Get<Button>("Button4").interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level4"));

        // A locked button spawns nothing tagged Level; an open one spawns the prefab, named with
        // Unity's (Clone) suffix.
        Press("Button4");
        Assert.Null(GameObject.FindWithTag("Level"));
        Assert.True(Active("LevelSelectScreen"));

        Press("Button2");
        Assert.Equal("Level2(Clone)", GameObject.FindWithTag("Level").name);
        Assert.Equal(2, BoxAmount.LevelToLoad);
        Assert.False(Active("LevelSelectScreen"));
    }

    [Fact]
    public void LevelOneStaysOpenWithNothingCleared()
    {
        BoxAmount.maxLev = 0;
        SaveInfo.SaveAll();

        Press("PlayButton");

        Assert.True(scene.Get<Button>("Button1").interactable);
        Assert.False(scene.Get<Button>("Button2").interactable);
    }

    [Theory]
    [InlineData("LowGFXButton", 0)]
    [InlineData("MedGFXButton", 1)]
    [InlineData("HighGFXButton", 4)]
    public void GraphicsButtonsSetQualityAndMarkTheChoice(string chosen, int quality)
    {
        // Each button sets its own quality level and colours only itself cyan, leaving the other
        // two white.
        Press(chosen);

        Assert.Equal(quality, QualitySettings.GetQualityLevel());
        foreach (string button in new[] { "LowGFXButton", "MedGFXButton", "HighGFXButton" })
        {
            Color expected = button == chosen ? Color.cyan : Color.white;
            Assert.Equal(expected, scene.Get<Button>(button).colors.normalColor);
            Assert.Equal(expected, scene.Get<Button>(button).colors.highlightedColor);
        }
    }

    [Fact]
    public void GraphicsStartMarksTheCurrentQuality()
    {
        // Quality 4 is set before the scene reloads, so the marking done at start has to reflect
        // it.
        Host.Reset();
        QualitySettings.SetQualityLevel(4, true);
        scene = Scene.Load();
        Host.Frame();

        Assert.Equal(Color.cyan, scene.Get<Button>("HighGFXButton").colors.normalColor);
        Assert.Equal(Color.white, scene.Get<Button>("LowGFXButton").colors.normalColor);
    }
}
