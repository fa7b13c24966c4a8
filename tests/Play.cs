using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example does: the example's levels and prefabs, on a fresh engine.
static class Play
{
    // A fresh engine with nothing saved; set preferences, then load a level.
    public static void Fresh()
    {
        Engine.Reset();
        Levels.Register();
    }

    public static void Level(int index)
    {
        Fresh();
        Engine.LoadLevel(index);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// Unity names an instantiated object after its prefab with (Clone) added, so a renamed clone
    /// is missed.
    /// </summary>
    public static GameObject[] Clones(string prefab) => Engine.Objects.Where(o => o.name == prefab + "(Clone)").ToArray();

    // The game level started, with the spawner and its first wave gone, so that nothing shoots the player.
    public static void Calm()
    {
        // One frame so the level has started and its first wave exists.
        Frames(1);
        Object.Destroy(Find("ShipSpawner"));
        foreach (var ship in GameObject.FindGameObjectsWithTag("Ships")) Object.Destroy(ship);
        // A further frame runs before the test carries on, so the destroyed objects are gone.
        Frames(1);
    }

    // Nothing that touches the player ends the game.
    public static void Untouchable() => Find("Player").GetComponent<Collider2D>().enabled = false;

    public static Vector3 Viewport(Transform transform) => Find("GameCamera").GetComponent<Camera>().WorldToViewportPoint(transform.position);

    /// <summary>
    /// Placed at z 0 with no rotation. Returns the clone's Transform.
    /// </summary>
    public static Transform Spawn(string prefab, float x, float y) =>
        (Transform)Object.Instantiate(Resources.Load(prefab, typeof(Transform)), new Vector3(x, y, 0), Quaternion.identity);
}
