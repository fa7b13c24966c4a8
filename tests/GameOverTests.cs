/*
 * Checks the game level's surroundings: game over and the choices after it, the pause panel with
 * its volume sliders, volumes kept in sync with the saved values, the frame counter, and the
 * scrolling background. The tests drive the level's objects by name, through BroadcastMessage to
 * _GM or through Engine.Press. They then check level changes with Engine.Level and stored values
 * with PlayerPrefs.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class GameOverTests
{
    [Fact]
    public void AnEnemyBulletEndsTheGameClearsItSavesTheHighscoreAndReturnGoesToTheMenu()
    {
        Play.Level(2);
        Play.Frames(1);
        // The score is raised directly by broadcasting AddScore, so the highscore saved at game
        // over can be checked against a known 300.
        Play.Find("_GM").BroadcastMessage("AddScore", 300);
        Play.Spawn("FriendlyBullet", 0, -4);
        // A friendly bullet on the player's spot must not end the game. Only an enemy bullet does.
        Play.Frames(3);
        Assert.NotNull(Play.Find("Player"));
        Assert.Empty(Play.Clones("Container"));
        Play.Spawn("EnemyBullet", 0, -4);
        Play.Frames(3);
        Assert.Single(Play.Clones("Container"));
        Assert.Single(Play.Clones("ExitDetector"));
        // At game over the player, the spawner and the in-game UI are removed, and every ship and
        // bullet is cleared by tag, leaving the Container label and the ExitDetector.
        foreach (var name in new[] { "Player", "ShipSpawner", "UI Root" }) Assert.Null(Play.Find(name));
        foreach (var tag in new[] { "Ships", "Bullet", "FriendlyBullet" }) Assert.Empty(GameObject.FindGameObjectsWithTag(tag));
        Assert.Equal(300, PlayerPrefs.GetInt("Highscore"));
        Engine.Press("Return");
        Play.Frames(1);
        Assert.Equal(1, Engine.Level);
    }

    [Fact]
    public void AfterTheGameTheKeysOrTheControllersButtonsLoadTheMenuOrPlayAgain()
    {
        // Each case gives the control scheme, the key that should act after the game, and the
        // level that key must load. Space restarts with the keys, while ReturnMenu and Restart are
        // the controller's buttons.
        foreach (var (controller, key, level) in new[] { (false, "Space", 2), (true, "ReturnMenu", 1), (true, "Restart", 2) })
        {
            Play.Fresh();
            PlayerPrefs.SetString("ControllerEnabled", controller ? "True" : "False");
            Engine.LoadLevel(2);
            Play.Calm();
            // With the controller on, the game is ended by an enemy ship placed on the player
            // rather than by a bullet.
            Play.Spawn(controller ? "EnemyType2" : "EnemyBullet", 0, -4);
            Play.Frames(3);
            var label = Assert.Single(Play.Clones(controller ? "ContainerController" : "Container"));
            // First the other scheme's key is pressed, and the game-over label must stay, showing
            // that each scheme only listens to its own buttons.
            Engine.Press(controller ? "Return" : "ReturnMenu");
            Play.Frames(1);
            Assert.NotNull(Play.Find(label.name));
            Engine.Press(key);
            Play.Frames(1);
            Assert.Equal(level, Engine.Level);
            Assert.Null(Play.Find(label.name));
        }
    }

    [Fact]
    public void PauseStopsTheGameAndShowsTheScoresUntilTheSecondPress()
    {
        Play.Fresh();
        // A saved highscore of 700 and a score of 100 give the pause panel two distinct values to
        // show.
        PlayerPrefs.SetInt("Highscore", 700);
        Engine.LoadLevel(2);
        Play.Frames(1);
        Play.Untouchable();
        Play.Find("_GM").BroadcastMessage("AddScore", 100);
        var music = Play.Find("Music").GetComponent<AudioSource>();
        var ship = GameObject.FindGameObjectsWithTag("Ships")[0].transform;
        Engine.Press("PauseGame");
        Play.Frames(1);
        Assert.Equal(0, Time.timeScale);
        Assert.False(music.isPlaying);
        Assert.Equal("100", Play.Find("PauseScore").GetComponent<UILabel>().text);
        Assert.Equal("700", Play.Find("PauseHighscore").GetComponent<UILabel>().text);
        Play.Find("MusicBar").GetComponent<UISlider>().value = 0.5f;
        Play.Find("_GM").BroadcastMessage("MusicValueChanged");
        // Moving the slider does nothing until MusicValueChanged is broadcast, which both saves
        // the value and applies it to the playing music.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.Equal(0.5f, music.volume);
        var at = ship.position;
        Play.Frames(60);
        // With timeScale at 0 the ship stays exactly where it was for 60 frames. After the second
        // press it moves again.
        Assert.Equal(at, ship.position);
        Engine.Press("PauseGame");
        Play.Frames(10);
        Assert.Equal(1, Time.timeScale);
        Assert.True(music.isPlaying);
        Assert.Null(Play.Find("PausePanel"));
        Assert.NotEqual(at, ship.position);
    }

    [Fact]
    public void ThePanelsSlidersShowAndSaveTheVolumesAndExitGoesToTheMenu()
    {
        Play.Fresh();
        // With the controller on, Start opens the pause panel, and the sliders get key navigation
        // so the controller can move between them.
        PlayerPrefs.SetString("ControllerEnabled", "True");
        PlayerPrefs.SetInt("MusicSet", 1);
        PlayerPrefs.SetFloat("MusicVolume", 0.3f);
        PlayerPrefs.SetInt("SFXSet", 1);
        PlayerPrefs.SetFloat("SFXVolume", 0.6f);
        Engine.LoadLevel(2);
        Play.Calm();
        Engine.Press("Start");
        Play.Frames(1);
        var musicBar = Play.Find("MusicBar").GetComponent<UISlider>();
        var sfxBar = Play.Find("SFXBar").GetComponent<UISlider>();
        // The sliders open at the saved volumes 0.3 and 0.6, since MusicSet and SFXSet mark them
        // as saved.
        Assert.Equal(0.3f, musicBar.value);
        Assert.Equal(0.6f, sfxBar.value);
        Assert.True(Play.Find("MusicBar").GetComponent<UIKeyNavigation>().enabled);
        musicBar.value = 0.8f;
        sfxBar.value = 0.1f;
        Play.Find("_GM").BroadcastMessage("MusicValueChanged");
        Play.Find("_GM").BroadcastMessage("SFXValueChanged");
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("SFXVolume"));
        Play.Find("_GM").BroadcastMessage("PauseExitGame");
        Play.Frames(2);
        Assert.Equal(1, Engine.Level);
        // Leaving through PauseExitGame must set timeScale back to 1, because the static value
        // would otherwise carry the paused 0 into the menu level.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void InGameVolumesFollowTheSavedOnes()
    {
        Play.Level(2);
        Play.Calm();
        var music = Play.Find("Music").GetComponent<AudioSource>();
        var sound = Play.Find("Sound").GetComponent<AudioSource>();
        Assert.Equal(1, music.volume);
        PlayerPrefs.SetInt("MusicSet", 1);
        PlayerPrefs.SetFloat("MusicVolume", 0.3f);
        PlayerPrefs.SetInt("SFXSet", 1);
        PlayerPrefs.SetFloat("SFXVolume", 0.6f);
        // Changing the saved values mid-game is enough: one frame later both audio sources follow
        // them without any message being sent.
        Play.Frames(1);
        Assert.Equal(0.3f, music.volume);
        Assert.Equal(0.6f, sound.volume);
    }

    [Fact]
    public void F12ShowsTheFrameCounterAndHidesIt()
    {
        Play.Level(2);
        Play.Calm();
        Engine.Press("F12");
        Play.Frames(30);
        var label = Play.Find("FPSLabel").GetComponent<UILabel>();
        // After 30 frames the label shows a rate between 55 and 61.
        Assert.InRange(float.Parse(label.text, CultureInfo.InvariantCulture), 55, 61);
        Engine.Press("F12");
        Play.Frames(1);
        Assert.Null(Play.Find("FPSLabel"));
    }

    [Fact]
    public void TheBackgroundMovesDownTwoUnitsASecondAndWrapsOverItsTile()
    {
        Play.Level(2);
        Play.Calm();
        var background = Play.Find("Tilebackground").transform;
        Play.Frames(58);
        Assert.Equal(8f, background.position.y, 2);
        Play.Frames(270);
        // After 270 more frames the background is at 9, not far below 8, because it wraps over its
        // tile instead of scrolling on.
        Assert.Equal(9f, background.position.y, 2);
    }
}
