// Level 1, wired as the editor would: four areas in rows 100 units apart, each ending in an exit.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Each number is both a GameObject layer and a bit in Mask: Mask(RedLayer, YellowLayer) is 1
    /// &lt;&lt; 8 | 1 &lt;&lt; 9 = 768.
    /// </summary>
    const int PlayerLayer = 6, BulletLayer = 7, RedLayer = 8, YellowLayer = 9, TurretBulletLayer = 10, BossLayer = 11;
    /// <summary>
    /// Level sets both before any Area call, since Area hands them to every turret.
    /// </summary>
    static GameObject player, turretBullet;

    static void Level()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        GameObject bullet = Prefab("Bullet", BulletLayer);
        Set(bullet.AddComponent<Bullet>(), ("bulletDestroyedBy", Mask(RedLayer, YellowLayer, BossLayer)));
        turretBullet = Prefab("Turret Bullet", TurretBulletLayer);
        Set(turretBullet.AddComponent<TurretBullet>(), ("bulletSpeed", 20f), ("bulletDestroyedBy", Mask(PlayerLayer)));

        player = Body("Player", PlayerLayer, 0f, 0f);
        camera.AddComponent<CameraMovement>().target = player.transform;
        Set(new GameObject("Minimap Camera").AddComponent<MinimapCamera>(), ("minimapCamera", player));
        Pause pause = new GameObject("Pause").AddComponent<Pause>();
        pause.playerMovement = player.AddComponent<PlayerMovement>();
        // Pause gets the player's movement and shooting scripts; the gun is the player's own
        // transform.
        pause.playerShooting = Set(player.AddComponent<PlayerShooting>(), ("bullet", bullet), ("gun", player.transform), ("gunAudioSound", Sound("Gun")));
        // PlayerHealth gets two masks, red enemies with turret bullets and the boss layer alone;
        // the rest comes from the player's own components and two sound objects.
        Set(player.AddComponent<PlayerHealth>(), ("redEnemyAndBullet", Mask(RedLayer, TurretBulletLayer)), ("purpleEnemy", Mask(BossLayer)),
            ("gameCamera", camera), ("playerRenderer", player.GetComponent<Renderer>()), ("playerCollider", player.GetComponent<Collider2D>()),
            ("playerParticleSystem", player.GetComponent<ParticleSystem>()), ("playerDamageAudioSource", Sound("Damage")), ("healthAudioSource", Sound("Health")));
        GameObject bar = new GameObject("Health Bar");
        Set(bar.AddComponent<HealthBar>(), ("healthBarSlider", bar.AddComponent<Slider>()));

        AudioSource music = Sound("Music"), bossMusic = Sound("Boss Music");
        // Level music starts with the scene; boss music is only handed on, to Pause and Exit 3.
        music.Play();
        pause.pauseMenuUI = new GameObject("Pause Menu");
        // Inactive at start, so Command refuses Resume and Quit, whose panel it is.
        pause.pauseMenuUI.SetActive(false);
        Set(pause, ("musicAudioSource", music), ("bossAudioSource", bossMusic));
        Button("Pause", pause.PauseConroller);
        Button("Resume", pause.ResumeGame, pause.pauseMenuUI);
        Button("Quit", pause.QuitGame, pause.pauseMenuUI);

        GameController controller = new GameObject("Game Controller").AddComponent<GameController>();
        GameObject boss = Body("Purple Enemy", BossLayer, 150f, 300f, 1.5f);
        Set(boss.AddComponent<PurpleEnemy>(), Parts(boss, "purpleEnemy", ("playerMask", Mask(PlayerLayer)), ("speed", 2f)));
        // The boss waits inactive at (150, 300); Exit 3's controller holds it.
        boss.SetActive(false);
        // Each exit lies 40 past its row's last turret: row 0 ends at 5 + 18·15 + 3·70 = 485, so
        // Exit 1 is at 525, then 595 and 535. Running enemy totals are 21, 43 and 61.
        float end1 = Area(0f, 18, 3), end2 = Area(100f, 18, 4), end3 = Area(200f, 14, 4);
        // Four reds at y 330, no turret, and too few reds for a pick-up.
        Area(330f, 4, 0);
        (string, object)[] spawn = [("player", player), ("playerLayerMask", Mask(PlayerLayer)), ("SpawnInAudioSource", Sound("Spawn In")), ("playerParticleSystem", player.GetComponent<ParticleSystem>())];
        // Each of the first three exits gets the spawn fields plus the next row's y; Exit 3 also
        // gets the boss and both music sources.
        Set(controller, ("player", player),
            ("exit1", Door<Exit1Controller>("Exit 1", end1, 0f, [.. spawn, ("y", 100f)])),
            ("exit2", Door<Exit2Controller>("Exit 2", end2, 100f, [.. spawn, ("y", 200f)])),
            ("exit3", Door<Exit3Controller>("Exit 3", end3, 200f, [.. spawn, ("y", 300f), ("boss", boss), ("musicAudioSource", music), ("bossFightAudioSource", bossMusic)])),
            ("exit4", Door<Exit4Controller>("Exit 4", -30f, 300f, ("player", Mask(PlayerLayer)))));
    }

    // Reds 15 apart, a pick-up out of their reach after every sixth, then turrets 70 apart; returns the exit's x.
    static float Area(float y, int reds, int yellows)
    {
        // x grows before each use, so the first red stands at 20 and the 18th at 275.
        float x = 5f;
        for (int i = 0; i < reds; i++)
        {
            GameObject red = Body("Red Enemy", RedLayer, x += 15f, y);
            Set(red.AddComponent<RedEnemy>(), Parts(red, "redEnemy", ("playerMask", Mask(PlayerLayer)), ("speed", 3f)));
            // After the 6th, 12th and 18th red: the 6th is at 95, so its pick-up lies at (102.5, y
            // - 12).
            if (i % 6 == 5) Set(Place("Health Pick-up", x + 7.5f, y - 12f, 0.5f).AddComponent<AddHealth>(), ("player", Mask(PlayerLayer)));
        }
        for (int i = 0; i < yellows; i++)
        {
            // Turrets continue 70 apart from the last red: after a red at 275 they stand at 345,
            // 415, 485.
            GameObject yellow = Body("Yellow Enemy", YellowLayer, x += 70f, y);
            // The turret renderer is a second Renderer; GetComponent in Parts returns the first,
            // from Body, so the two renderer fields hold different components.
            Set(yellow.AddComponent<YellowEnemy>(), Parts(yellow, "yellowEnemy", ("yellowEnemyTurretRenderer", yellow.AddComponent<Renderer>()), ("turretObject", yellow),
                ("player", player.transform), ("turret", yellow.transform), ("turretBullet", turretBullet)));
        }
        return x + 40f;
    }

    // Every enemy's particles, renderer and collider, named with its prefix, and the player's bullet layer.
    static (string, object)[] Parts(GameObject body, string prefix, params (string, object)[] more) =>
        [(prefix + "ParticleSystem", body.GetComponent<ParticleSystem>()), (prefix + "Renderer", body.GetComponent<Renderer>()),
        (prefix + "Collider", body.GetComponent<Collider2D>()), ("bullet", Mask(BulletLayer)), .. more];

    static GameObject Place(string name, float x, float y, float radius, int layer = 0)
    {
        GameObject go = new GameObject(name) { layer = layer };
        go.transform.position = new Vector3(x, y, 0f);
        go.AddComponent<CircleCollider2D>().radius = radius;
        return go;
    }

    static GameObject Body(string name, int layer, float x, float y, float radius = 0.5f)
    {
        GameObject body = Place(name, x, y, radius, layer);
        body.AddComponent<Renderer>();
        body.AddComponent<AudioSource>();
        body.AddComponent<ParticleSystem>();
        return body;
    }

    // A prefab is kept out of the scene: only its copies play.
    static GameObject Prefab(string name, int layer)
    {
        GameObject prefab = Body(name, layer, 0f, 0f);
        prefab.AddComponent<Rigidbody2D>();
        // Out of Engine.Objects the prefab never wakes, updates or moves; Instantiate's copies
        // join through the GameObject constructor.
        Engine.Objects.Remove(prefab);
        return prefab;
    }

    static GameObject Door<T>(string name, float x, float y, params (string, object)[] fields) where T : Component, new()
    {
        GameObject door = Place(name, x, y, 2f);
        // Fields are set while the door is active but not yet awake, so SetActive(false) sends it
        // no OnDisable.
        Set(door.AddComponent<T>(), fields);
        door.SetActive(false);
        return door;
    }

    /// <summary>
    /// Each sound is its own named object, which is how show and the tests find Music, Boss Music
    /// or Gun.
    /// </summary>
    static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

    /// <summary>
    /// One bit per layer, or'ed: Mask(PlayerLayer) is 1 &lt;&lt; 6 = 64.
    /// </summary>
    static LayerMask Mask(params int[] layers) => layers.Aggregate(0, (mask, layer) => mask | 1 << layer);
}
