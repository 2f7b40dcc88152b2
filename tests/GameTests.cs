/*
 * Drives the game through Host.Command as a player would, with Host.Start in the constructor
 * giving each test a fresh Main Menu. Time passes only through wait commands, so tests press
 * buttons, hold keys and aim between waits, then check the scene, positions, the health slider,
 * playing sounds and the kill count. Objects are found by name among the active ones, the player
 * is moved straight onto a spot, and aiming turns a world point into the mouse pixel that
 * Camera.ScreenToWorldPoint maps back to it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in engine keeps its scene and time in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        // Loading Main Menu on the first frame removes every object a previous test left.
        Host.Start();
    }

    static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Command(command);
        }
    }

    /// <summary>
    /// Five frames: Level 1 is built and its scripts woken and started.
    /// </summary>
    static void Play() => Do("press Play", "wait 0.1");
    static GameObject Player => GameObject.Find("Player");
    static float Y => Player.transform.position.y;
    static float Health => GameObject.Find("Health Bar").GetComponent<Slider>().value;
    static int Count(string name) => Engine.Objects.Count(o => o.activeSelf && o.name == name);
    static bool Playing(GameObject go) => go.GetComponent<AudioSource>().isPlaying;
    static GameObject Nearest(string name) => Engine.Objects.Where(o => o.activeSelf && o.name == name)
        .OrderBy(o => Vector3.Distance(o.transform.position, Player.transform.position)).First();

    // Moves the player as an exit would, dx along the row from there, and runs the game on.
    static void Put(GameObject there, float dx = 0f, float seconds = 2f)
    {
        // With dx = -5 the two 0.5 circles are 5 apart and cannot touch unless the target moves.
        Player.transform.position = there.transform.position + new Vector3(dx, 0f, 0f);
        Do($"wait {seconds}");
    }

    static void ShootAt(GameObject target)
    {
        Vector3 d = target.transform.position - GameObject.Find("Main Camera").transform.position;
        // Inverts ScreenToWorldPoint's 108 pixels a unit about (960, 540): a target 5 units right
        // of the camera gives mouse 1500 540; the waits let the player turn, then the bullet fly.
        Do($"mouse {(int)(960 + d.x * 108)} {(int)(540 + d.y * 108)}", "wait 0.5", "click", "wait 1.6");
    }

    static void Open(int kills)
    {
        // One short, so killing the nearest red lands on the count: Open(21) sets 20 and the shot
        // makes 21.
        GameController.Instance.killCount = kills - 1;
        ShootAt(Nearest("Red Enemy"));
    }

    [Fact]
    public void PlayStartsLevel1()
    {
        Play();
        Assert.Equal("Level 1", Engine.Scene);
    }

    [Fact]
    public void CreditsShowForFiveAndThreeSecondsThenTheMenu()
    {
        // Credits 1 holds 5 s and Credits 2 3 s: checks at 4.9, 5.1 and 8.2 s fall either side of
        // each switch.
        Do("press Credits", "wait 4.9");
        Assert.Equal("Credits 1", Engine.Scene);
        Do("wait 0.2");
        Assert.Equal("Credits 2", Engine.Scene);
        Do("wait 3.1");
        Assert.Equal("Main Menu", Engine.Scene);
    }

    [Fact]
    public void ExitQuits()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Do("press Exit");
        Assert.True(quit);
    }

    [Theory]
    [InlineData("Game Over")]
    [InlineData("Win")]
    public void MainMenuButtonLeavesTheEndScreens(string scene)
    {
        SceneManager.LoadScene(scene);
        Do("wait 0.1", "press Main Menu", "wait 0.1");
        Assert.Equal("Main Menu", Engine.Scene);
    }

    [Fact]
    public void KeysMoveThePlayerThatFacesTheMouse()
    {
        // Mouse 960 1000 lies straight above the screen centre, so the player faces 90 degrees.
        Do("press Play", "mouse 960 1000", "wait 0.5");
        Assert.Equal(90f, Player.transform.eulerAngles.z, 0.5f);
        Do("key w down", "wait 1");
        float y = Y;
        Do("wait 1", "key w up");
        // 10 units in the second second of holding w, and no drift after release.
        Assert.Equal(10f, Y - y, 0.2f);
        Do("wait 1");
        y = Y;
        Do("wait 1");
        Assert.Equal(y, Y, 0.01f);
    }

    [Fact]
    public void ClicksFireABulletAheadAtMostEveryTwoSeconds()
    {
        Do("press Play", "mouse 960 1000", "wait 0.5", "click", "wait 0.1");
        Assert.True(GameObject.Find("Bullet(Clone)").transform.position.y > 2f);
        Assert.True(Playing(GameObject.Find("Gun")));
        // The second click, about 1.8 s after the first, adds no bullet; the third, about 2.1 s
        // after, does.
        Do("wait 1.7", "click", "wait 0.1");
        Assert.Equal(1, Count("Bullet(Clone)"));
        Do("wait 0.2", "click", "wait 0.1");
        Assert.Equal(2, Count("Bullet(Clone)"));
        Do("wait 10");
        Assert.Equal(0, Count("Bullet(Clone)"));
    }

    [Fact]
    public void CameraAndMinimapFollowThePlayer()
    {
        Do("press Play", "key w down", "wait 1", "key w up", "wait 2");
        Assert.Equal(Y, GameObject.Find("Main Camera").transform.position.y, 0.1f);
        Assert.Equal(Y, GameObject.Find("Minimap Camera").transform.position.y, 0.01f);
    }

    [Fact]
    public void RedEnemyDiesToABulletAndChasesIntoThePlayer()
    {
        Play();
        GameObject first = Nearest("Red Enemy");
        // The shot red's sound plays and the bullet is gone; the second red must close the 5 units
        // itself, and both end up removed and counted.
        ShootAt(first);
        Assert.True(Playing(first));
        Assert.Equal(0, Count("Bullet(Clone)"));
        GameObject second = Nearest("Red Enemy");
        Put(second, -5f);
        Assert.False(Engine.Objects.Contains(first) || Engine.Objects.Contains(second));
        Assert.Equal(4f, Health);
        Assert.Equal(2, GameController.Instance.killCount);
    }

    [Fact]
    public void TurretDiesToFiveHitsAndItsShotsCostHealthOnceASecondUntilGameOver()
    {
        Play();
        GameObject turret = Nearest("Yellow Enemy");
        Put(turret, -40f);
        for (int hit = 1; hit <= 5; hit++)
        {
            Assert.False(Playing(turret));
            ShootAt(turret);
        }
        Assert.True(Playing(turret));
        Do("wait 0.5");
        turret = Nearest("Yellow Enemy");
        Put(turret, -20f, 2.5f);
        // By 2.5 s, 20 units off, the turret faces left, 180 degrees; its shots then cost one
        // point a second.
        Assert.Equal(180f, turret.transform.eulerAngles.z, 0.5f);
        Assert.Equal(4f, Health);
        Do("wait 1");
        Assert.Equal(3f, Health);
        // Frame by frame until health reaches zero, so the next waits place Game Over between 0.9
        // and 1.1 s later.
        while (Health > 0f)
        {
            Do("wait 0.02");
        }
        Do("wait 0.9");
        Assert.Equal("Level 1", Engine.Scene);
        Do("wait 0.2");
        Assert.Equal("Game Over", Engine.Scene);
    }

    [Fact]
    public void BossChasesAndKillsThePlayerOnTouch()
    {
        Play();
        Open(61);
        Put(GameObject.Find("Exit 3"));
        GameObject boss = GameObject.Find("Purple Enemy");
        float x = boss.transform.position.x;
        Do("wait 5");
        Assert.Equal(x - 10f, boss.transform.position.x, 0.1f);
        Do("wait 70");
        Assert.Equal("Game Over", Engine.Scene);
    }

    [Fact]
    public void PickUpsRestoreHealthUpToFive()
    {
        Play();
        Put(Nearest("Health Pick-up"));
        Assert.Equal(5f, Health);
        Assert.True(Playing(GameObject.Find("Health")));
        Put(Nearest("Red Enemy"), -5f);
        Assert.Equal(4f, Health);
        Put(Nearest("Health Pick-up"));
        Assert.Equal(5f, Health);
    }

    [Fact]
    public void ExitsOpenAtTheirCountsMoveThePlayerOnAndTheBossDiesAtThe30thHit()
    {
        Play();
        // Exit 1 stays inactive at 20 kills and opens at 21, the enemies of row 0; 43 and 61 add
        // rows 100 and 200.
        Open(20);
        Assert.Null(GameObject.Find("Exit 1"));
        Open(21);
        Put(GameObject.Find("Exit 1"));
        Assert.Equal(100f, Y, 1f);
        Open(43);
        Put(GameObject.Find("Exit 2"));
        Assert.Equal(200f, Y, 1f);
        Open(61);
        Put(GameObject.Find("Exit 3"));
        Assert.Equal(300f, Y, 1f);
        Assert.True(Playing(GameObject.Find("Boss Music")) && !Playing(GameObject.Find("Music")));
        GameObject boss = GameObject.Find("Purple Enemy");
        for (int hit = 1; hit <= 29; hit++)
        {
            ShootAt(boss);
        }
        Assert.False(Playing(boss));
        // 65 is 61 plus the four reds Level places at y 330.
        GameController.Instance.killCount = 65;
        ShootAt(boss);
        Assert.True(Playing(boss));
        Put(GameObject.Find("Exit 4"));
        Assert.Equal("Win", Engine.Scene);
    }

    [Fact]
    public void PauseStopsTheGameUntilResumeAndQuitLeaves()
    {
        Play();
        // While paused, held w and a click neither move the player nor fire, and the music is
        // paused.
        Do("press Pause", "key w down", "click", "wait 1");
        Assert.False(Playing(GameObject.Find("Music")));
        Assert.Equal(0f, Y);
        Assert.Equal(0, Count("Bullet(Clone)"));
        Do("press Resume", "wait 1", "key w up");
        Assert.True(Playing(GameObject.Find("Music")));
        Assert.True(Y > 1f);
        Do("press Pause", "press Quit", "wait 0.1");
        Assert.Equal("Main Menu", Engine.Scene);
    }

    [Fact]
    public void TurretHoldsFireUntilAimed()
    {
        Play();
        GameObject turret = Nearest("Yellow Enemy");
        // The turret starts at 0 degrees, so facing the player on its left is a half turn: 3.6 s
        // at 50 degrees a second, between the checks at 3.4 and 3.8 s.
        turret.GetComponent<YellowEnemy>().rotationSpeed = 50f;
        Put(turret, -20f, 3.4f);
        Assert.Equal(0, Count("Turret Bullet(Clone)"));
        Do("wait 0.4");
        Assert.Equal(1, Count("Turret Bullet(Clone)"));
    }
}
