/*
 * Runs the game level with enemies spawned by prefab name and checks how they behave: how waves
 * appear, how each of the three types moves and fires, how fire rate follows the saved difficulty,
 * and how hits, kills and combo scoring add up. Each test loads the level, calls Play.Untouchable,
 * then steps whole frames and asserts on positions, bullet clones, health and
 * ScoreUpdate.GlobalScore. Hit is the one shared way to land a friendly bullet.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// The four frames let the overlap with the ship be detected and the enemy's response to it run
    /// before the caller asserts.
    /// </summary>
    static void Hit(Transform ship)
    {
        Play.Spawn("FriendlyBullet", ship.position.x, ship.position.y);
        Play.Frames(4);
    }

    [Fact]
    public void WavesOfThreeComeFromTheTopEdgeEveryThreeSeconds()
    {
        Play.Level(2);
        Play.Untouchable();
        Play.Frames(1);
        // The three spawn points must sit on the top edge at 0.3, 0.5 and 0.7 of the width. The x
        // values are rounded to three places because the viewport maths gives floats near those
        // values, not exactly on them.
        var points = Enumerable.Range(1, 3).Select(i => Play.Find("SpawnLocation" + i).transform).ToArray();
        Assert.Equal(new[] { 0.3f, 0.5f, 0.7f }, points.Select(p => (float)System.Math.Round(Play.Viewport(p).x, 3)));
        Assert.All(points, p => Assert.Equal(1f, Play.Viewport(p).y, 3));
        var wave = GameObject.FindGameObjectsWithTag("Ships");
        // This compares x in order, so the i-th ship found must stand exactly on spawn point i.
        Assert.Equal(points.Select(p => p.position.x), wave.Select(s => s.transform.position.x));
        // After 1 + 178 frames the first wave is still the only one, and three frames later a
        // second wave of three has appeared, so the spawn interval is pinned from both sides.
        Play.Frames(178);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Ships").Length);
        Play.Frames(3);
        var next = GameObject.FindGameObjectsWithTag("Ships").Except(wave).ToArray();
        Assert.Equal(3, next.Length);
        // By now the new ships have already moved a little, so their x only has to be within 0.2
        // of their point.
        Assert.All(next.Zip(points), pair => Assert.InRange(pair.First.transform.position.x - pair.Second.position.x, -0.2f, 0.2f));
    }

    [Fact]
    public void Type1SweepsThenLeavesWhileTypes2And3Fall()
    {
        Play.Level(2);
        Play.Calm();
        Play.Untouchable();
        var one = Play.Spawn("EnemyType1", 0, 3);
        var two = Play.Spawn("EnemyType2", -5, 3);
        var three = Play.Spawn("EnemyType3", 5, 3);
        // After 60 frames Type1 has kept its height of 3 and moved sideways, while Types 2 and 3
        // have fallen the 3 units to about 0.
        Play.Frames(60);
        Assert.Equal(3f, one.position.y, 3);
        Assert.NotEqual(0f, one.position.x, 1);
        Assert.Equal(0f, two.position.y, 1);
        Assert.Equal(0f, three.position.y, 1);
        Play.Frames(450);
        Assert.True(one.position.y < 3);
    }

    [Fact]
    public void EnemiesFireAtTheRateTheDifficultySets()
    {
        // Counts the enemy bullets that one Type2 ship has fired within 150 frames under the given
        // saved difficulty and DifficultySet flag.
        int Shots(string difficulty, int set)
        {
            Play.Fresh();
            PlayerPrefs.SetString("Difficulty", difficulty);
            PlayerPrefs.SetInt("DifficultySet", set);
            Engine.LoadLevel(2);
            Play.Calm();
            Play.Untouchable();
            Play.Spawn("EnemyType2", 5, 3);
            Play.Frames(150);
            return Play.Clones("EnemyBullet").Length;
        }
        Assert.Equal(4, Shots("Easy", 1));
        Assert.Equal(6, Shots("Medium", 1));
        Assert.Equal(11, Shots("Hard", 1));
        // Hard with DifficultySet 0 fires as often as Medium, so the saved difficulty only counts
        // once it is marked as set.
        Assert.Equal(6, Shots("Hard", 0));
    }

    [Fact]
    public void Type3FiresEightWays()
    {
        Play.Level(2);
        Play.Calm();
        Play.Untouchable();
        Play.Spawn("EnemyType3", 5, 0);
        Play.Frames(30);
        // Each bullet's direction is reduced to the signs of its velocity, which allows nine pairs
        // in all. Eight distinct pairs means the shots spread over straight and diagonal
        // directions.
        var ways = Play.Clones("EnemyBullet").Select(b => b.GetComponent<Rigidbody2D>().velocity).Select(v => (System.Math.Sign(v.x), System.Math.Sign(v.y)));
        Assert.Equal(8, ways.Distinct().Count());
    }

    [Fact]
    public void HitsTurnAShipRedAndTakeHealthAndKillsScoreTimesTheCombo()
    {
        Play.Level(2);
        Play.Calm();
        Play.Untouchable();
        var one = Play.Spawn("EnemyType1", 5, 3);
        Play.Frames(1);
        var sprite = one.GetComponent<SpriteRenderer>();
        Hit(one);
        // One hit takes Type1 from 3 health to 2. The two later hits kill it.
        Assert.Equal(2, one.GetComponent<EnemyType1AI>().Health);
        // The hit tints the sprite red by zeroing green, and 31 frames later green is back to 1.
        Assert.Equal(0f, sprite.color.g);
        Play.Frames(31);
        Assert.Equal(1f, sprite.color.g);
        Hit(one);
        Hit(one);
        // The kills come only a few frames apart, well inside ComboManager's 2-second window. The
        // combo therefore keeps rising from ship to ship instead of falling back to 1, which is
        // why the totals grow faster than the ships' order alone suggests.
        Assert.Equal(150, ScoreUpdate.GlobalScore);
        Assert.Empty(Play.Clones("EnemyType1"));
        var two = Play.Spawn("EnemyType2", 5, 3);
        Play.Frames(1);
        Hit(two);
        Assert.Equal(350, ScoreUpdate.GlobalScore);
        var three = Play.Spawn("EnemyType3", 5, 3);
        Play.Frames(1);
        Hit(three);
        Hit(three);
        // Type3 survives two hits and dies on the third, whereas Type2 died from a single hit.
        Assert.Single(Play.Clones("EnemyType3"));
        Hit(three);
        Assert.Equal(1100, ScoreUpdate.GlobalScore);
    }

    [Fact]
    public void TwoBulletsInOneStepOnTheLastHealthStillKill()
    {
        Play.Level(2);
        Play.Calm();
        Play.Untouchable();
        // Each pair gives a prefab and the number of hits that leave it on its last health point.
        // The extra bullet spawned just before Hit puts two bullets on the ship in the same step,
        // and the ship must still be gone afterwards.
        foreach (var (prefab, hits) in new[] { ("EnemyType1", 2), ("EnemyType2", 0), ("EnemyType3", 2) })
        {
            var ship = Play.Spawn(prefab, 5, 3);
            Play.Frames(1);
            for (int i = 0; i < hits; i++) Hit(ship);
            Play.Spawn("FriendlyBullet", ship.position.x, ship.position.y);
            Hit(ship);
            Assert.Empty(Play.Clones(prefab));
        }
    }
}
