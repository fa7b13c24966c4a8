/*
 * Flies the player ship in the game level and checks its input handling: the start position,
 * movement and the screen-edge stop, firing with trails, and the shield with its draining and
 * refilling bar. The keyboard uses the Horizontal2 and Vertical2 axes and the Fire and Shield
 * buttons. With the controller option saved as on, the level uses Horizontal, Vertical, Fire2 and
 * Shield2 instead, which Controller sets up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests
{
    /// <summary>
    /// Loads the game level with ControllerEnabled saved as the string "True", so the ship answers
    /// to the controller's axes and buttons instead of the keys.
    /// </summary>
    static void Controller()
    {
        Play.Fresh();
        PlayerPrefs.SetString("ControllerEnabled", "True");
        Engine.LoadLevel(2);
        Play.Calm();
    }

    [Fact]
    public void ThePlayerStartsBottomCentreAndFliesWithTheKeysUntilTheEdgeHoldsIt()
    {
        Play.Level(2);
        Play.Calm();
        var player = Play.Find("Player").transform;
        Assert.Equal(0.5f, Play.Viewport(player).x, 3);
        Assert.Equal(0.1f, Play.Viewport(player).y, 3);
        Engine.Hold("Horizontal2", 1);
        Play.Frames(20);
        Assert.InRange(Play.Viewport(player).x, 0.7f, 0.99f);
        Play.Frames(60);
        // Holding right for 80 frames drives the ship to the right edge, where it is held at
        // exactly 1 in viewport x rather than going past it.
        Assert.Equal(1f, Play.Viewport(player).x, 3);
        Engine.Hold("Vertical2", -1);
        Play.Frames(30);
        Assert.Equal(0f, Play.Viewport(player).y, 3);
    }

    [Fact]
    public void WithTheControllerOnThePlayerFollowsItsAxesInstead()
    {
        Controller();
        var player = Play.Find("Player").transform;
        Engine.Hold("Horizontal2", 1);
        Play.Frames(10);
        // With the controller on, the keyboard's Horizontal2 axis leaves the ship on its starting
        // x of 0.
        Assert.Equal(0f, player.position.x, 3);
        Engine.Hold("Vertical", 1);
        Play.Frames(10);
        Assert.True(player.position.y > -4);
    }

    [Fact]
    public void FireShootsRisingBulletsEachWithATrailThatGoesPastTheTop()
    {
        Play.Level(2);
        Play.Calm();
        Engine.Hold("Fire", 1);
        // Up to 20 frames are stepped until the first bullet appears, so the later counts start
        // from the moment of the first shot.
        for (int i = 0; i < 20 && Play.Clones("FriendlyBullet").Length == 0; i++) Play.Frames(1);
        var trail = Assert.Single(Play.Clones("Trail"));
        Assert.True(trail.transform.position.y > Play.Find("FirePoint").transform.position.y);
        Play.Frames(84);
        // 84 more frames of holding Fire give 10 or 11 bullets, which allows for one shot of
        // jitter at the edge of the window.
        Assert.InRange(Play.Clones("FriendlyBullet").Length, 10, 11);
        Engine.Hold("Fire", 0);
        var heights = Play.Clones("FriendlyBullet").Select(b => b.transform.position.y).ToArray();
        Play.Frames(5);
        Assert.Empty(Play.Clones("Trail"));
        // The heights are paired with the same clones in the same order, so every surviving bullet
        // must have risen in the 5 frames.
        Assert.All(Play.Clones("FriendlyBullet").Zip(heights), pair => Assert.True(pair.First.transform.position.y > pair.Second));
    }

    [Fact]
    public void TheShieldStopsEnemyBulletsWhileTheBarLastsThenDropsAndTheBarRefills()
    {
        Play.Level(2);
        Play.Calm();
        var bar = Play.Find("ShieldBar").GetComponent<UIProgressBar>();
        Engine.Hold("Shield", 1);
        Play.Frames(2);
        Assert.NotNull(Play.Find("Shield"));
        // An enemy bullet is aimed down at the player. With the shield up it must vanish without
        // killing the player, so no game-over Container appears.
        Play.Spawn("EnemyBullet", 0, -2).GetComponent<Rigidbody2D>().velocity = Vector3.down * 5;
        Play.Frames(30);
        Assert.Empty(Play.Clones("EnemyBullet"));
        Assert.NotNull(Play.Find("Player"));
        Assert.Empty(Play.Clones("Container"));
        Assert.InRange(bar.value, 0.5f, 0.8f);
        Play.Frames(100);
        // Holding Shield for 130 frames empties the bar, and the shield drops even though the
        // button is still held.
        Assert.Equal(0, bar.value);
        Assert.Null(Play.Find("Shield"));
        Engine.Hold("Shield", 0);
        Play.Frames(30);
        // Once the button is released, 30 frames refill the bar to between 0.2 and 0.3.
        Assert.InRange(bar.value, 0.2f, 0.3f);
    }

    [Fact]
    public void WithTheControllerOnFire2ShootsAndShield2Shields()
    {
        Controller();
        Engine.Hold("Fire", 1);
        Engine.Hold("Shield", 1);
        Play.Frames(20);
        // With the controller on, the keyboard's Fire and Shield do nothing, and only Fire2 and
        // Shield2 act.
        Assert.Empty(Play.Clones("FriendlyBullet"));
        Assert.Null(Play.Find("Shield"));
        Engine.Hold("Fire2", 1);
        Engine.Hold("Shield2", 1);
        Play.Frames(20);
        Assert.NotEmpty(Play.Clones("FriendlyBullet"));
        Assert.NotNull(Play.Find("Shield"));
    }
}
