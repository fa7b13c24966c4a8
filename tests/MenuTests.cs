/*
 * Drives the intro and menu levels, the first by stepping frames and the second by broadcasting
 * the menu's click and change handlers to the Menu object. It checks the intro fades, the
 * difficulty choice with Hard locked below a highscore, the highscore label, and the options
 * screen with its defaults, saving and application of saved settings. The widgets are set through
 * Set, and their handlers are called through Send, in that order, so a handler always reads the
 * new value.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// BroadcastMessage stands in for the widget events: the handler named here runs as if its
    /// button or control had been used.
    /// </summary>
    static void Send(string method) => Play.Find("Menu").BroadcastMessage(method);

    /// <summary>
    /// Looks up the named object's component of type T and passes it to change, so a test can set a
    /// widget's value in one line.
    /// </summary>
    static void Set<T>(string name, System.Action<T> change) where T : Component => change(Play.Find(name).GetComponent<T>());

    [Fact]
    public void IntroFadesTheOverlaysHoldingTheCursorThenLoadsTheMenu()
    {
        Play.Level(0);
        var overlay = Play.Find("Overlay").GetComponent<UITexture>();
        var overlay2 = Play.Find("Overlay2").GetComponent<UITexture>();
        var overlay5 = Play.Find("Overlay5").GetComponent<UITexture>();
        Play.Frames(1);
        Assert.True(Screen.lockCursor);
        Play.Frames(420);
        // By 421 frames overlays 2 and 5 have faded out and the cursor has been released, but the
        // intro is still level 0.
        Assert.Equal(0, overlay2.alpha);
        Assert.Equal(0, overlay5.alpha);
        Assert.False(Screen.lockCursor);
        Assert.Equal(0, Engine.Level);
        Play.Frames(180);
        Assert.Equal(1f, overlay.alpha);
        // 180 frames later the first overlay is fully opaque and the menu, level 1, has been
        // loaded.
        Assert.Equal(1, Engine.Level);
    }

    [Fact]
    public void StartShowsTheDifficultiesWithHardLockedThenStandardLoadsTheGame()
    {
        Play.Level(1);
        Play.Frames(15);
        Assert.Null(Play.Find("Standard"));
        Send("OnClickButton");
        Assert.Null(Play.Find("Start"));
        Assert.Null(Play.Find("Highscore"));
        Assert.Null(Play.Find("Exit"));
        Assert.NotNull(Play.Find("Difficulty"));
        Assert.NotNull(Play.Find("Standard"));
        Assert.NotNull(Play.Find("HardDesc"));
        var hard = Play.Find("Hard").GetComponent<UIButton>();
        // Hard is locked in two ways: its button is in the Disabled colour state and the component
        // itself is disabled.
        Assert.Equal(UIButtonColor.State.Disabled, hard.state);
        Assert.False(hard.enabled);
        Send("OnClickStandard");
        Play.Frames(1);
        Assert.Equal(2, Engine.Level);
        Assert.Equal("Standard", PlayerPrefs.GetString("Difficulty"));
    }

    [Fact]
    public void HardUnlocksOnlyAboveAHighscoreOf50000()
    {
        // A highscore of exactly 50000 still leaves Hard locked, and 50001 unlocks it, so the
        // comparison is strictly greater.
        foreach (var (highscore, locked) in new[] { (50000, true), (50001, false) })
        {
            Play.Fresh();
            PlayerPrefs.SetInt("Highscore", highscore);
            Engine.LoadLevel(1);
            Play.Frames(15);
            Send("OnClickButton");
            Assert.Equal(locked, Play.Find("HardDesc") != null);
            Assert.Equal(!locked, Play.Find("Hard").GetComponent<UIButton>().enabled);
        }
    }

    [Fact]
    public void BackShowsTheMenuAgainHardLoadsTheGameAndQuitEnds()
    {
        Play.Level(1);
        Play.Frames(15);
        Send("OnClickButton");
        Send("OnClickBack");
        Assert.NotNull(Play.Find("Start"));
        Assert.NotNull(Play.Find("Highscore"));
        Assert.NotNull(Play.Find("Exit"));
        Send("OnClickHard");
        Play.Frames(1);
        Assert.Equal(2, Engine.Level);
        Assert.Equal("Hard", PlayerPrefs.GetString("Difficulty"));
        // The menu is loaded again so that QuitGame is sent to a fresh menu, and through
        // Application.Quit this sets QuitRequested.
        Play.Level(1);
        Send("QuitGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheMenuShowsTheSavedHighscore()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("Highscore", 1234);
        Engine.LoadLevel(1);
        Play.Frames(1);
        Assert.Equal("Current Highscore: 1234", Play.Find("Label").GetComponent<UILabel>().text);
    }

    [Fact]
    public void OptionsShowDefaultsOnTheFirstRunAndSaveChangesOnceLoaded()
    {
        Play.Level(1);
        Play.Frames(1);
        Set<UISlider>("MusicBar", bar => bar.value = 0.5f);
        Send("MusicValueChanged");
        // Before LoadOptions has run, a slider change is not saved, so nothing is written over the
        // values the options screen has yet to load.
        Assert.False(PlayerPrefs.HasKey("MusicVolume"));
        Send("LoadOptions");
        Send("LoadDifficultyValue");
        Assert.Equal(1, Play.Find("MusicBar").GetComponent<UISlider>().value);
        Assert.Equal(1, Play.Find("SFXBar").GetComponent<UISlider>().value);
        Assert.Equal("30", Play.Find("FPSDropdown").GetComponent<UIPopupList>().value);
        Assert.False(Play.Find("EnableController").GetComponent<UIToggle>().value);
        // On a first run the options show 1, 1, "30", controller off and Medium, since nothing has
        // been saved yet.
        Assert.Equal("Medium", Play.Find("DifficultyDropdown").GetComponent<UIPopupList>().value);

        Set<UISlider>("MusicBar", bar => bar.value = 0.4f);
        Send("MusicValueChanged");
        Set<UISlider>("SFXBar", bar => bar.value = 0.3f);
        Send("SFXValueChanged");
        Set<UIToggle>("EnableController", toggle => toggle.value = true);
        Send("CheckboxValueChanged");
        Set<UIPopupList>("DifficultyDropdown", list => list.value = "Hard");
        Send("OnDifficultyChange");
        Send("OnClickBackButton");
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.Equal(0.4f, Play.Find("Music").GetComponent<AudioSource>().volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("SFXVolume"));
        Assert.Equal("True", PlayerPrefs.GetString("ControllerEnabled"));
        Assert.Equal("Hard", PlayerPrefs.GetString("Difficulty"));
        // Choosing a difficulty also sets DifficultySet to 1, the flag that makes the saved
        // difficulty count in the game.
        Assert.Equal(1, PlayerPrefs.GetInt("DifficultySet"));
        // Leaving the options records FirstRun, so the next start applies the saved settings
        // instead of the defaults.
        Assert.True(PlayerPrefs.HasKey("FirstRun"));

        foreach (var (choice, rate) in new[] { ("60", 60), ("30", 30), ("Uncapped", -1) })
        {
            Set<UIPopupList>("FPSDropdown", list => list.value = choice);
            Send("FPSDropChanged");
            // "Uncapped" maps to -1, the no-cap value of targetFrameRate, while "60" and "30" map
            // to their numbers.
            Assert.Equal(rate, Application.targetFrameRate);
        }
        Assert.Equal("Uncapped", PlayerPrefs.GetString("FPS"));
        Send("OnClickPlay");
        Play.Frames(1);
        Assert.Equal(2, Engine.Level);
    }

    [Fact]
    public void AfterTheFirstRunTheMenuAppliesTheSavedOptions()
    {
        Play.Fresh();
        PlayerPrefs.SetString("FirstRun", "Run");
        PlayerPrefs.SetInt("MusicSet", 1);
        PlayerPrefs.SetFloat("MusicVolume", 0.25f);
        PlayerPrefs.SetFloat("SFXVolume", 0.75f);
        // FPSSET marks the saved "60" as chosen, which the menu applies at start as a target of
        // 60.
        PlayerPrefs.SetInt("FPSSET", 1);
        PlayerPrefs.SetString("FPS", "60");
        PlayerPrefs.SetString("ControllerEnabled", "True");
        Engine.LoadLevel(1);
        Play.Frames(1);
        var music = Play.Find("Music").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Equal(0.25f, music.volume);
        Assert.Equal(60, Application.targetFrameRate);
        // The cursor stays free at start even with the controller saved as on, and it is only
        // locked a frame after LoadOptions has run.
        Assert.False(Screen.lockCursor);
        Send("LoadOptions");
        Send("LoadDifficultyValue");
        Play.Frames(1);
        Assert.True(Screen.lockCursor);
        Assert.Equal(0.25f, Play.Find("MusicBar").GetComponent<UISlider>().value);
        // The SFX bar shows the saved 0.75 although SFXSet was never stored.
        Assert.Equal(0.75f, Play.Find("SFXBar").GetComponent<UISlider>().value);
        Assert.Equal("60", Play.Find("FPSDropdown").GetComponent<UIPopupList>().value);
        Assert.True(Play.Find("EnableController").GetComponent<UIToggle>().value);
        // No difficulty was saved, so the dropdown falls back to Medium.
        Assert.Equal("Medium", Play.Find("DifficultyDropdown").GetComponent<UIPopupList>().value);
        Send("OnClickExit");
        Assert.True(Engine.QuitRequested);
    }
}
