// The scenes and prefabs of the Unity project, which are not in this repository, built in code: each object
// with the name, tag, components, children and inspector fields that the scripts look up. Art is blank.
using UnityEngine;

public static class Levels
{
    // Where type 3's fire points sit and shoot: down, up, right, left and the four diagonals.
    static readonly Vector3[] FireDirections =
    {
        Vector3.down, Vector3.up, Vector3.right, Vector3.left,
        Vector3.down + Vector3.left, Vector3.down + Vector3.right, Vector3.up + Vector3.right, Vector3.up + Vector3.left,
    };

    /// <summary>
    /// Must run before Engine.LoadLevel(0), because LoadLevel calls the action registered for the
    /// index. The prefabs are built here, once, and RegisterPrefab takes each one out of the scene,
    /// so a level only ever holds copies of them.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterLevel(0, Intro);
        Engine.RegisterLevel(1, Menu);
        Engine.RegisterLevel(2, Game);
        // The last argument is the number of fire points. Type 3 gets eight, one for each
        // FireDirections entry; a count above eight would index past that array.
        Engine.RegisterPrefab("EnemyType1", Enemy<EnemyType1AI>("EnemyType1", 1));
        Engine.RegisterPrefab("EnemyType2", Enemy<EnemyType2AI>("EnemyType2", 1));
        Engine.RegisterPrefab("EnemyType3", Enemy<EnemyType3AI>("EnemyType3", 8));
        // Both bullets are bodies of radius 0.1 and differ only in name and tag, so the tag is
        // what tells an enemy shot from the player's.
        Engine.RegisterPrefab("EnemyBullet", Body("EnemyBullet", "Bullet", 0.1f));
        Engine.RegisterPrefab("FriendlyBullet", Body("FriendlyBullet", "FriendlyBullet", 0.1f));
        Engine.RegisterPrefab("Container", Label(Make("Container"), "GAME OVER - press Enter for the main menu, Space to play again"));
        // Same panel as Container, but the text names the controller actions instead of keys.
        Engine.RegisterPrefab("ContainerController", Label(Make("ContainerController"), "GAME OVER - press ReturnMenu for the main menu, Restart to play again"));
        // RegisterPrefab returns the prefab itself, so the component is added to the registered
        // object and every copy of it carries the component.
        Engine.RegisterPrefab("ExitDetector", Make("ExitDetector")).AddComponent<EnterDetect>();
        Engine.RegisterPrefab("Trail", Make("Trail")).AddComponent<MoveTrail>();
    }

    /// <summary>
    /// The position is in world space. The object has no children yet, so setting the parent before
    /// the position moves nothing else. A null parent leaves the object at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, Vector3 position = default(Vector3), string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.position = position;
        return gameObject;
    }

    static GameObject Label(GameObject gameObject, string text)
    {
        gameObject.AddComponent<UILabel>().text = text;
        return gameObject;
    }

    static GameObject Music()
    {
        // Tagged "Music" so the scripts can find it by tag instead of by name.
        var music = Make("Music", tag: "Music");
        music.AddComponent<AudioSource>();
        return music;
    }

    // A ship or bullet: a blank sprite, a body and a circle collider.
    static GameObject Body(string name, string tag, float radius, Vector3 position = default(Vector3))
    {
        var body = Make(name, null, position, tag);
        // The sprite's bounds are a square centred on the body, twice the radius wide. For
        // example, radius 0.5 gives a 1 by 1 box and radius 0.1 gives 0.2 by 0.2.
        body.AddComponent<SpriteRenderer>().bounds = new Bounds(position, new Vector3(2 * radius, 2 * radius, 0));
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Collider2D>().radius = radius;
        return body;
    }

    static GameObject Enemy<T>(string name, int firePoints) where T : MonoBehaviour, new()
    {
        // Every enemy type is a radius 0.5 body tagged "Ships"; only the AI component and the fire
        // points differ.
        var ship = Body(name, "Ships", 0.5f);
        ship.AddComponent<T>();
        // The first point is named "FirePoint" and the rest "FirePoint2" to "FirePoint8".
        // Positions are FireDirections[i] * 0.6, so down is (0,-0.6,0) and down-left is
        // (-0.6,-0.6,0): the diagonal points sit about 0.85 from the centre, farther out than the
        // straight ones.
        for (int i = 0; i < firePoints; i++) Make(i == 0 ? "FirePoint" : "FirePoint" + (i + 1), ship, FireDirections[i] * 0.6f);
        return ship;
    }

    // Level 0: the splash overlays fade, then the menu loads.
    static void Intro()
    {
        var root = Make("UI Root");
        // Overlay starts transparent and the other two start opaque; these are the starting alphas
        // that the fade components change.
        Make("Overlay", root).AddComponent<UITexture>().alpha = 0;
        Make("Overlay2", root).AddComponent<UITexture>().alpha = 1;
        Make("Overlay5", root).AddComponent<UITexture>().alpha = 1;
        var intro = Make("Intro");
        intro.AddComponent<FadeScene>();
        intro.AddComponent<FadeScene2>();
    }

    // Level 1: the main menu, the difficulty choice and the options window.
    static void Menu()
    {
        Music();
        var menu = Make("Menu");
        menu.AddComponent<StartGame>();
        menu.AddComponent<MenuScript>();
        var root = Make("UI Root");
        Make("Start", root);
        Make("Exit", root);
        // The label is a child of Highscore, so its path is UI Root/Highscore/Label and not UI
        // Root/Label.
        Label(Make("Label", Make("Highscore", root)), "").AddComponent<UpdateText>();
        Make("Difficulty", root);
        Make("HardDesc", root);
        Make("Standard", root).AddComponent<UIButton>();
        Make("Hard", root).AddComponent<UIButton>();
        var options = Make("Options", root);
        Make("MusicBar", options).AddComponent<UISlider>();
        Make("SFXBar", options).AddComponent<UISlider>();
        Make("FPSDropdown", options).AddComponent<UIPopupList>();
        Make("DifficultyDropdown", options).AddComponent<UIPopupList>();
        Make("EnableController", options).AddComponent<UIToggle>();
    }

    // Level 2: the game.
    static void Game()
    {
        Music();
        // The camera sits 10 units in front of the z = 0 plane the ships use.
        var camera = Make("GameCamera", null, new Vector3(0, 0, -10)).AddComponent<Camera>();
        camera.orthographicSize = 5;
        // With size 5 and a 16:9 aspect, the view spans y from -5 to 5 and x from about -8.89 to
        // 8.89.
        camera.aspect = 16f / 9;
        var background = Make("Tilebackground", null, new Vector3(0, 0, 1));
        // At 20 by 10, the background is wider than the 17.78 by 10 view.
        background.AddComponent<SpriteRenderer>().bounds = new Bounds(Vector3.zero, new Vector3(20, 10, 0));
        background.AddComponent<ScrollingBackground>();

        var root = Make("UI Root");
        Label(Make("Score", root), "");
        Label(Make("Highscore", root), "");
        Make("ShieldBar", root).AddComponent<UIProgressBar>().value = 1;
        var fpsLabel = Label(Make("FPSLabel", root), "");
        // Hidden from the start; GameObject.Find skips inactive objects, so FPSCounter gets it
        // through its FpsLabel field instead.
        fpsLabel.SetActive(false);
        var pausePanel = Make("PausePanel", root);
        var musicBar = Make("MusicBar", pausePanel);
        musicBar.AddComponent<UISlider>();
        // Key navigation on the music bar starts switched off.
        musicBar.AddComponent<UIKeyNavigation>().enabled = false;
        var sfxBar = Make("SFXBar", pausePanel);
        sfxBar.AddComponent<UISlider>();
        var pauseScore = Label(Make("PauseScore", pausePanel), "");
        var pauseHighscore = Label(Make("PauseHighscore", pausePanel), "");
        // Deactivating the panel also makes every child inactive in the hierarchy. That is why
        // PauseGame is handed the slider and label objects directly, just below, instead of
        // looking them up.
        pausePanel.SetActive(false);

        // _GM holds the score, combo, sound, FPS and pause components together; per ComboManager,
        // the enemies send their kills to this object.
        var gm = Make("_GM");
        gm.AddComponent<ScoreUpdate>();
        gm.AddComponent<ComboManager>();
        var sound = gm.AddComponent<SoundOptions>();
        sound.MusicVolume = 1;
        sound.SFXVolume = 1;
        gm.AddComponent<FPSCounter>().FpsLabel = fpsLabel;
        var pause = gm.AddComponent<PauseGame>();
        pause.PausePanel = pausePanel;
        pause.MusicSlider = musicBar;
        pause.SFXSlider = sfxBar;
        pause.ScoreText = pauseScore;
        pause.HighscoreText = pauseHighscore;

        // The player starts at (0,-4), near the bottom of the five-unit half-height view.
        var player = Body("Player", "Player", 0.5f, new Vector3(0, -4, 0));
        player.AddComponent<PlayerMovementScript>();
        // Resources.Load only finds "Trail" because Register registered it, so Register must have
        // run before this level is built.
        player.AddComponent<RaycastShooting>().TrailPrefab = ((GameObject)Resources.Load("Trail", typeof(GameObject))).transform;
        player.AddComponent<PlayerHealth>();
        // The fire point is placed 0.6 above the player's centre and turned 90 degrees about z.
        Make("FirePoint", player, new Vector3(0, -3.4f, 0)).transform.rotation = Quaternion.Euler(0, 0, 90);
        Make("Sound", player, new Vector3(0, -4, 0)).AddComponent<AudioSource>();
        var shield = Make("Shield", player, new Vector3(0, -4, 0));
        shield.AddComponent<ShieldScript>();
        // The shield's collider, radius 1.2, reaches well past the ship's 0.5, so it is entered
        // first.
        shield.AddComponent<Collider2D>().radius = 1.2f;

        var spawnLocations = Make("SpawnLocations", null, new Vector3(0, 5, 0));
        spawnLocations.AddComponent<MoveSpawnLocations>();
        // The x position is 4 * i - 8, so i = 1, 2, 3 gives -4, 0 and 4, all at y 5 beside their
        // parent.
        for (int i = 1; i <= 3; i++) Make("SpawnLocation" + i, spawnLocations, new Vector3(4 * i - 8, 5, 0));
        Make("ShipSpawner").AddComponent<SpawnerAI>();
    }
}
