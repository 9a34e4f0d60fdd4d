/*
 * Plays the game end to end through Program.Run and checks scenes, panels, tiles, time and
 * highscores after each group of lines. Each test gets a fresh splash scene from the GameTest
 * constructor, and most first run "wait 5" and "click Home Go" to reach the puzzle scene, Scena1.
 * Every line runs one frame, and a wait runs frames of a sixteenth of a second. Assertions then
 * find objects by name or path, and Find returns the first live match, so objects of an unloaded
 * scene no longer answer.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job in shared/JOBS.md, in its order.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void SplashLoadsTheStartMenuAfterFourSeconds()
    {
        // "wait 3.9" runs 62 full frames (3.875 s) and then one of 0.025 s. It and the 0.2 after
        // it fall on either side of four seconds.
        Play("wait 3.9");
        Assert.Equal("Splash", Host.scene);
        Play("wait 0.2");
        Assert.Equal("Scena2", Host.scene);
    }

    [Fact]
    public void MusicIsSpawnedOnceAndPlaysOnAcrossScenes()
    {
        Play("wait 1");
        GameObject music = GameObject.FindGameObjectWithTag("GameController");
        Play("wait 4", "click Home Go");
        // Menu builds a second MusicGenerator, but only the object found on the splash may carry
        // the tag. The prefab is not counted, since Host.Prefab took it out of the live objects.
        Assert.Equal(new[] { music }, Host.objects.Where(go => go.tag == "GameController"));
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SoundOffSwapsTheButtonsAndSilencesTheGameInBothScenes()
    {
        Play("wait 5", "click Home SoundOff");
        AudioSource music = GameObject.FindGameObjectWithTag("GameController").GetComponent<AudioSource>();
        Assert.True(music.mute);
        Assert.True(Shown("SoundOffButton") && !Shown("SoundOnButton"));
        // Once Scena1 is loaded, Find reaches the puzzle's own sound buttons, not the destroyed
        // ones of the menu.
        Play("click Home Go", "drag Tile1 Cell1", "click Tile1 Rotation");
        Assert.True(Shown("SoundOffButton") && !Shown("SoundOnButton"));
        Draggable tile = Get<Draggable>("Tile1");
        Rotate turn = Get<Rotate>("Tile1");
        // The stub AudioSource never clears isPlaying, so any Play call on these sources since the
        // tiles were built fails this.
        Assert.False(tile.drag.isPlaying || tile.drop.isPlaying || turn.rotSound.isPlaying);
        Play("click GameManager SoundOn", "click Tile1 Rotation");
        Assert.False(music.mute);
        Assert.True(turn.rotSound.isPlaying);
        Assert.True(Shown("SoundOnButton") && !Shown("SoundOffButton"));
    }

    [Fact]
    public void StartMenuSwapsPanelsAsksBeforeQuittingAndStartsThePuzzle()
    {
        Play("wait 5", "click Home HighscoresButton");
        Assert.True(Shown("HighscoresScreen") && !Shown("StartScreen"));
        Play("click Home BackButton");
        Assert.True(Shown("StartScreen") && !Shown("HighscoresScreen"));
        // Host.Frame clears the key after one frame, so each Escape is seen only once.
        Play("key Escape");
        Assert.True(Shown("QuitScreen") && !Shown("StartScreen"));
        Play("key Escape");
        Assert.True(Shown("StartScreen") && !Shown("QuitScreen"));
        // Play returns what was written to the console, and the stub Quit writes its name there.
        Assert.Contains("Application.Quit", Play("click Home QuitGame"));
        Play("click Home Go");
        Assert.Equal("Scena1", Host.scene);
    }

    [Fact]
    public void RateMeOpensTheStoreListingInBothScenes()
    {
        // Only the start of the store link is checked, not the id after it.
        Assert.Contains("Application.OpenURL market://details?id=", Play("wait 5", "click Home rateMe"));
        Assert.Contains("Application.OpenURL market://details?id=", Play("click Home Go", "click GameManager rateMe"));
    }

    [Fact]
    public void EachPuzzleShufflesAndTurnsTheNineTiles()
    {
        HashSet<string> orders = new HashSet<string>();
        HashSet<float> angles = new HashSet<float>();
        Play("wait 5", "click Home Go");
        for (int round = 0; round < 5; round++)
        {
            Transform tray = Program.Find("Tray").transform;
            Transform[] tiles = Enumerable.Range(0, tray.childCount).Select(tray.GetChild).ToArray();
            Assert.Equal(9, tiles.Select(tile => tile.gameObject.name).Distinct().Count());
            orders.Add(string.Join(" ", tiles.Select(tile => tile.gameObject.name)));
            angles.UnionWith(tiles.Select(tile => tile.eulerAngles.z));
            // Restart reloads the scene, so the next round finds new tiles.
            Play("click GameManager Restart");
        }
        Assert.True(orders.Count > 1);
        // Over the 45 tiles of five rounds, exactly the four quarter turns must appear.
        Assert.Equal(new HashSet<float> { 0, 90, 180, 270 }, angles);
    }

    [Fact]
    public void DraggedTileMovesToTheZoneOrGoesBack()
    {
        // Border1 has no drop handler, so nothing takes Tile2's drop and it must stay in Tray.
        Play("wait 5", "click Home Go", "drag Tile1 Cell2", "drag Tile2 Border1");
        Assert.Equal("Cell2", Program.Find("Tile1").transform.parent.gameObject.name);
        Assert.Equal("Tray", Program.Find("Tile2").transform.parent.gameObject.name);
        // Nine tiles minus the one moved to Cell2.
        Assert.Equal(8, Program.Find("Tray").transform.childCount);
        Assert.True(Get<CanvasGroup>("Tile1").blocksRaycasts);
        Assert.True(Get<Draggable>("Tile1").drag.isPlaying && Get<Draggable>("Tile1").drop.isPlaying);
    }

    [Fact]
    public void RotationTurnsATileAQuarterWithItsSound()
    {
        Play("wait 5", "click Home Go");
        Transform tile = Program.Find("Tile3").transform;
        float angle = tile.eulerAngles.z;
        Play("click Tile3 Rotation");
        // The stub keeps angles as they were set, with no wrap, so 270 becomes 360 here.
        Assert.Equal(angle + 90, tile.eulerAngles.z);
        Assert.True(Get<Rotate>("Tile3").rotSound.isPlaying);
    }

    [Fact]
    public void TileIsPlacedOnlyWhileAllFourSensorsFlag()
    {
        // Contact sends Enter to both sides and keeps the pair, so Stay is sent before each frame.
        // The flag must wait for all four sensors.
        Play("wait 5", "click Home Go", "touch Tile1/GreenTop Border1", "touch Tile1/YellowTop Border2", "touch Tile1/BlueBot Border3");
        Assert.False(Card1.flag);
        Play("touch Tile1/RedBot Border4");
        Assert.True(Card1.flag);
        // Part sends Exit and drops the pair, so one sensor that parts is enough to clear the
        // flag.
        Play("part Tile1/RedBot Border4");
        Assert.False(Card1.flag);
        string log = Play("touch Tile1/GreenTop Tile2/GreenBot", "part Tile1/GreenTop Tile2/GreenBot");
        // All output of the two lines must be just these two lines.
        Assert.Equal(new[] { "true", "false" }, log.Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void TimerShowsMinutesAndSecondsAndFreezesRedOnFinnish()
    {
        Play("wait 5", "click Home Go", "wait 125.7");
        // 125 whole seconds are 2 minutes and 5 seconds. The 0.7 is dropped and the seconds have
        // no leading zero.
        Assert.Equal("2:5", Get<Text>("TimerText").text);
        Assert.Equal("2:5", Get<Text>("WinScreen/WinTimeText").text);
        // The text must stay frozen through ten more seconds.
        Play("click GameManager Finnish", "wait 10");
        Assert.Equal("2:5", Get<Text>("TimerText").text);
        Assert.Equal(Color.red, Get<Text>("TimerText").color);
    }

    [Fact]
    public void PlacingAllNineTilesWinsTheRound()
    {
        Play("wait 5", "click Home Go");
        List<string> touches = new List<string>();
        for (int n = 1; n <= 9; n++)
        {
            Transform tile = Program.Find("Tile" + n).transform;
            // Each tile has four sensors, so this makes 36 touch lines, all against Border1.
            for (int k = 0; k < tile.childCount; k++)
                touches.Add($"touch Tile{n}/{tile.GetChild(k).gameObject.name} Border1");
        }
        // With 35 of the 36 sensors flagged, no win yet.
        Play(touches.SkipLast(1).ToArray());
        Assert.False(Shown("WinScreen"));
        Play(touches.Last(), "wait 1");
        Assert.True(Shown("WinScreen"));
        Assert.False(Shown("PauseButton"));
        Assert.Equal(Color.red, Get<Text>("TimerText").color);
    }

    [Fact]
    public void PauseStopsGameTimeUntilUnpaused()
    {
        Play("wait 5", "click Home Go", "click GameManager PauseGame");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PauseScreen") && !Shown("PauseButton"));
        // Host.Frame scales each frame by timeScale, so at zero these 30 seconds add no game time.
        Play("wait 30", "key Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("PauseButton") && !Shown("PauseScreen"));
        Play("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Play("click GameManager UnPauseGame", "wait 30");
        Assert.Equal(1f, Time.timeScale);
        // Only the 30 seconds after unpausing count, giving "0:30".
        Assert.Equal("0:30", Get<Text>("TimerText").text);
    }

    [Fact]
    public void RestartAndHomeSetTimeGoingResetThePanelsAndLoadTheirScenes()
    {
        Play("wait 5", "click Home Go", "click GameManager PauseGame");
        GameObject pauseScreen = Program.Find("PauseScreen");
        // The constructor leaves no ad ready, and the stub Show would print "Advertisement".
        Assert.DoesNotContain("Advertisement", Play("click GameManager Restart"));
        Assert.False(pauseScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Scena1", Host.scene);
        // The old panel is kept to show that it was reset and that the scene was built anew.
        Assert.NotSame(pauseScreen, Program.Find("PauseScreen"));
        Play("click GameManager PauseGame", "click GameManager Home");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Scena2", Host.scene);
    }

    [Fact]
    public void HighscoresListFastestFirstAndSubmissionLocksUntilReset()
    {
        // Run splits a line into at most four words, so "Ann" reaches GetUsername as its argument.
        Play("wait 5", "click Home Go", "wait 10", "click GameManager GetUsername Ann", "click GameManager SetHighscore");
        Assert.False(Get<Button>("ApplyButton").interactable);
        Assert.False(Get<InputField>("InputField").interactable);
        Play("click GameManager ResetGame");
        Assert.True(Get<Button>("ApplyButton").interactable && Get<InputField>("InputField").interactable);
        Play("click GameManager Restart", "wait 5", "click GameManager GetUsername Bob", "click GameManager SetHighscore");
        Play("click GameManager Home", "click Home HighscoresButton");
        // PlayerPrefs lives in memory across scene loads, and Highscores.Start reads it back,
        // fastest first.
        Assert.Equal("Bob 5\nAnn 10", Get<Text>("HighscoresScreen").text);
    }
}
