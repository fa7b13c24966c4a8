/*
 * Drives the example's score level by sending messages to the _GM object, then checks the static
 * score, the combo and the saved high score. Each test loads the level first and calms it so that
 * no ship interferes.
 */
using UnityEngine;
using Xunit;

public class ScoreTests
{
    // Kills reach _GM as the enemies send them; quick kills raise the combo, a pause resets it.
    [Fact]
    public void KillsScoreTimesTheComboAndAPauseResetsIt()
    {
        Play.Level(2);
        Play.Calm();
        var gm = Play.Find("_GM");
        gm.BroadcastMessage("EnemyKilledCombo");
        gm.BroadcastMessage("AddScore", 150);
        Play.Frames(1);
        Assert.Equal(150, ScoreUpdate.GlobalScore);
        gm.BroadcastMessage("AddScore", 100);
        gm.BroadcastMessage("EnemyKilledCombo");
        Play.Frames(1);
        // The 100 sent before the second kill adds 200: 150 + 200 = 350.
        Assert.Equal(350, ScoreUpdate.GlobalScore);
        Assert.Equal(3, ComboManager.Combo);
        // 125 frames without a kill are the pause that resets the combo to 1.
        Play.Frames(125);
        Assert.Equal(1, ComboManager.Combo);
        gm.BroadcastMessage("AddScore", 250);
        Play.Frames(1);
        // At combo 1 the 250 adds itself, 350 + 250 = 600, and the test reads the result from the
        // label.
        Assert.Equal("Score:600", Play.Find("Score").GetComponent<UILabel>().text);
    }

    [Fact]
    public void SaveScoreKeepsOnlyAHigherScore()
    {
        Play.Fresh();
        // Set before the level loads, so the level starts with 500 saved.
        PlayerPrefs.SetInt("Highscore", 500);
        Engine.LoadLevel(2);
        Play.Calm();
        Assert.Equal("Highscore:500", Play.Find("Highscore").GetComponent<UILabel>().text);
        var gm = Play.Find("_GM");
        gm.BroadcastMessage("AddScore", 400);
        gm.BroadcastMessage("SaveScore");
        Assert.Equal(500, PlayerPrefs.GetInt("Highscore"));
        gm.BroadcastMessage("AddScore", 400);
        gm.BroadcastMessage("SaveScore");
        // The second 400 brings the score to 800, above 500, so it replaces the saved value.
        Assert.Equal(800, PlayerPrefs.GetInt("Highscore"));
    }
}
