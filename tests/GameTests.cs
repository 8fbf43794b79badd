// One test for each thing the game does, through the example's scenes, then the rules those rest on.
// The engine's state is static, so the tests run one at a time, each from a clean save.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter output = new StringWriter();

    void Begin(string scene)
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Engine.BuildScene = Example.Build;
        Engine.Running = true;
        Engine.Load(scene);
        Example.Step("-");
    }

    static Vector3 PlayerAt => Example.Player.transform.position;

    static PlayerHealth Health => Example.Player.GetComponent<PlayerHealth>();

    static string Scene => SceneManager.GetActiveScene().name;

    // Holds the keys, one frame at a time, until the player has passed x (or at most 600 frames).
    static void WalkTo(float x, string keys)
    {
        for (int i = 0; i < 600 && (keys == "LeftArrow" ? PlayerAt.x > x : PlayerAt.x < x); i++)
        {
            Example.Step(keys);
        }
    }

    // Fires one lightning and lets it arc on the next frame.
    static void Shoot()
    {
        Example.Step("Q");
        Example.Step("-");
    }

    [Fact]
    public void RunAndJump()
    {
        Begin("LevelOne");
        Example.Step("RightArrow 60");
        float x = PlayerAt.x;
        Example.Step("RightArrow 6");
        Assert.Equal(0.5f, PlayerAt.x - x, 2);
        Assert.True(Example.Player.transform.localScale.x > 0);
        Assert.True(Example.Player.GetComponent<Animator>().GetBool("Walking"));
        x = PlayerAt.x;
        Example.Step("- 6");
        Assert.InRange(PlayerAt.x - x, 0.1f, 0.45f);
        Example.Step("LeftArrow+Space 2");
        Assert.True(Example.Player.transform.localScale.x < 0);
        Assert.True(Example.Player.GetComponent<Animator>().GetBool("Jump"));
        Example.Step("- 10");
        Assert.True(PlayerAt.y > 2);
        Example.Step("- 60");
        Assert.Equal(1, PlayerAt.y, 3);
        Assert.Equal(0, PlayerAt.z);
    }

    [Fact]
    public void CameraFollows()
    {
        Begin("LevelOne");
        Assert.Equal(PlayerAt.y, Example.View.transform.position.y, 3);
        Example.Step("RightArrow 60");
        Assert.InRange(Example.View.transform.position.x, 0.1f, PlayerAt.x - 1);
        Example.Step("Space 20");
        Assert.InRange(Example.View.transform.position.y, 1.01f, PlayerAt.y - 0.1f);
        Example.Step("- 400");
        Assert.Equal(PlayerAt.x, Example.View.transform.position.x, 1);
    }

    [Fact]
    public void LightningArcsToTheNearestUnusedNodeInRange()
    {
        Begin("LevelOne");
        Engine.Load("LevelOne");
        Example.Step("-");
        Assert.Equal(6, Node.AllNodes.Count);
        Assert.All(Node.AllNodes, node => Assert.Same(node.transform, node.icon.transform.parent));
        Shoot();
        LineRenderer[] lines = UnityEngine.Object.FindObjectsOfType<LineRenderer>();
        Assert.Equal(new[] { 0, -1.5f, 2, 5 }, lines.Select(line => line.GetPosition(0).x));
        Assert.Equal(new[] { -1.5f, 2, 5, 8.5f }, lines.Select(line => line.GetPosition(1).x));
        Assert.Contains("Struck, subclass, 4", output.ToString());
        Assert.Null(UnityEngine.Object.FindObjectOfType<LightningScript>());
        Example.Step("- 59");
        Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<LineRenderer>().Length);
        Example.Step("-");
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<LineRenderer>());
    }

    [Fact]
    public void EnemyDiesAfterTwoStrikes()
    {
        Begin("LevelOne");
        WalkTo(-4.9f, "LeftArrow");
        for (int i = 0; i < 600 && Example.Enemy.transform.position.x < -8.2f; i++)
        {
            Example.Step("-");
        }
        Node enemy = Example.Enemy.GetComponent<Node>();
        Shoot();
        Assert.True(Example.Enemy);
        Shoot();
        Assert.False(Example.Enemy);
        Assert.False(enemy.icon);
        Assert.DoesNotContain(enemy, Node.AllNodes);
    }

    [Fact]
    public void SwitchedPlatformTurnsAtBothEnds()
    {
        Begin("LevelOne");
        Shoot();
        Shoot();
        Example.Step("- 299");
        Assert.Equal(15, Example.Platform.transform.position.x, 1);
        Shoot();
        float x = Example.Platform.transform.position.x;
        Example.Step("- 30");
        Assert.Equal(x, Example.Platform.transform.position.x);
    }

    [Fact]
    public void WireRelaysOnlyWhenBothConditionsAreSet()
    {
        Begin("LevelOne");
        WireNode wire = UnityEngine.Object.FindObjectOfType<WireNode>();
        Shoot();
        Assert.Equal(new[] { false, true }, wire.GetComponent<WireNodeConditions>().Conditions);
        Assert.False(wire.WillRelay);
        Shoot();
        Assert.True(wire.WillRelay);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<LineRenderer>(), line => line.GetPosition(0).x == 18 && line.GetPosition(1).x == 19);
    }

    [Fact]
    public void EnemyFallsPatrolsAndHurtsThePlayer()
    {
        Begin("LevelOne");
        Transform enemy = Example.Enemy.transform;
        Example.Step("- 30");
        Assert.Equal(1, enemy.position.y, 3);
        float x = enemy.position.x;
        Example.Step("- 30");
        Assert.Equal(-1, enemy.position.x - x, 2);
        for (int i = 0; i < 600 && enemy.position.x > -15.4f; i++)
        {
            Example.Step("-");
        }
        Assert.True(enemy.GetComponent<EnemyMovmentScript>().Cop.localScale.x > 0);
        for (int i = 0; i < 600 && enemy.position.x < -13; i++)
        {
            Example.Step("-");
        }
        Assert.True(enemy.GetComponent<EnemyMovmentScript>().Cop.localScale.x < 0);
        WalkTo(-2.6f, "LeftArrow");
        Example.Step("LeftArrow+Space 2");
        Example.Step("LeftArrow 70");
        Assert.Equal(65, Health.HP);
    }

    [Fact]
    public void PlayerHealthKeysBarAndDeath()
    {
        Begin("LevelOne");
        Example.Step("RightArrow 60");
        Example.Step("M");
        Assert.Equal(90, Health.HP);
        Assert.Equal(0.9f, Health.HealthBar.transform.localScale.x, 3);
        Example.Step("B");
        Assert.Equal(0.93f, Health.HealthBar.transform.localScale.x, 3);
        GameObject player = Example.Player;
        for (int i = 0; i < 10; i++)
        {
            Example.Step("- 60");
            Example.Step("M");
        }
        Example.Step("-");
        Assert.NotSame(player, Example.Player);
        Assert.Equal(new Vector3(0, 1, 0), PlayerAt);
        Assert.Equal(100, Health.HP);
    }

    [Fact]
    public void SpikesHurtAndTheKillTriggerKills()
    {
        Begin("LevelOne");
        WalkTo(17.5f, "RightArrow");
        Assert.Equal(80, Health.HP);
        GameObject player = Example.Player;
        Example.Step("RightArrow 120");
        Assert.NotSame(player, Example.Player);
        Assert.Equal("LevelOne", Scene);
    }

    [Fact]
    public void DialogueOpensOnEntryAndClosesAtCloseDialogue()
    {
        Begin("LevelOne");
        Animator box = Example.Box.GetComponent<Animator>();
        Assert.True(box.GetBool("Close"));
        WalkTo(9.6f, "RightArrow");
        Assert.False(box.GetBool("Close"));
        Assert.Equal("Mind the spikes and jump the gap", Example.Box.GetComponent<UnityEngine.UI.Text>().text);
        WalkTo(13.6f, "RightArrow");
        Assert.True(box.GetBool("Close"));
    }

    [Fact]
    public void CheckpointSavesAndResetPosReturnsThere()
    {
        Begin("LevelOne");
        Assert.Equal(1, PlayerPrefs.GetInt("Checkpoint"));
        WalkTo(11.6f, "RightArrow");
        Assert.Equal(2, PlayerPrefs.GetInt("Checkpoint"));
        Engine.Load("LevelOne");
        Example.Step("-");
        Assert.Equal(new Vector3(12, 1, 0), PlayerAt);
        Assert.Equal(2, Checkpoint.AllCheckpoints.Count);
    }

    [Fact]
    public void LevelTransitionSavesAndLoadsTheTarget()
    {
        Begin("LevelOne");
        WalkTo(11.6f, "RightArrow");
        WalkTo(20.5f, "RightArrow");
        Example.Step("RightArrow+Space 3");
        Example.Step("RightArrow 90");
        Assert.Equal("LevelTwo", Scene);
        Assert.Equal("LevelTwo", PlayerPrefs.GetString("Level"));
        Assert.Equal(1, PlayerPrefs.GetInt("Checkpoint"));
        Engine.Load("MainMenu");
        Example.Step("click Continue");
        Assert.Equal("LevelTwo", Scene);
    }

    [Fact]
    public void MainMenuButtons()
    {
        Begin("MainMenu");
        Assert.Equal(new[] { 5, -5, 80f / 9, -80f / 9 }, new[] { MainCameraMenuScript.top, MainCameraMenuScript.bottom, MainCameraMenuScript.right, MainCameraMenuScript.left });
        Example.Step("click Controls");
        Assert.Contains("Button click", output.ToString());
        Example.Step("click Start");
        Assert.Equal("LevelScene", Scene);
        Engine.Load("MainMenu");
        Example.Step("click Continue");
        Assert.Equal("LevelOne", Scene);
        PlayerPrefs.SetInt("Checkpoint", 2);
        PlayerPrefs.SetString("Level", "LevelTwo");
        Engine.Load("MainMenu");
        Example.Step("click NewGame");
        Example.Step("-");
        Assert.Equal("LevelOne", Scene);
        Assert.Equal(new Vector3(0, 1, 0), PlayerAt);
        Engine.Load("MainMenu");
        Example.Step("click Quit");
        Assert.False(Engine.Running);
    }

    [Fact]
    public void LeftAltPrintsEachNodesDistance()
    {
        Begin("LevelOne");
        Example.Step("LeftAlt");
        Assert.Contains("2, 0\n", output.ToString());
        Assert.Contains("1.5, 4\n", output.ToString());
    }

    [Fact]
    public void Movement_WallsCeilingsAndSlowerAirControl()
    {
        Begin("LevelOne");
        WalkTo(-4.9f, "LeftArrow");
        Example.Step("LeftArrow 30");
        Assert.Equal(-5, PlayerAt.x, 3);
        Example.Step("Space 2");
        Example.Step("RightArrow 12");
        Assert.InRange(PlayerAt.x, -4.9f, -4.7f);
        Engine.Load("LevelOne");
        Example.Step("RightArrow 20");
        WalkTo(12.4f, "RightArrow");
        Example.Step("- 90");
        float top = 0;
        for (int i = 0; i < 20; i++)
        {
            Example.Step("Space");
            top = Math.Max(top, PlayerAt.y);
        }
        Assert.Equal(2.25f, top, 2);
        Assert.True(PlayerAt.y < 2.2f);
    }

    [Fact]
    public void Health_IgnoresHitsWhileInvulnerableAndCapsHeals()
    {
        Begin("LevelOne");
        Health.Damage(10);
        Assert.Equal(100, Health.HP);
        Example.Step("- 60");
        Health.Damage(10);
        Health.Damage(10);
        Assert.Equal(90, Health.HP);
        Health.Heal(50);
        Assert.Equal(100, Health.HP);
    }

    [Theory]
    [InlineData(-4, false, 11)]
    [InlineData(4, true, 17)]
    public void Platform_NegativeDistanceAndMoveOnce(float distance, bool once, float end)
    {
        Begin("LevelOne");
        MovingPlatform platform = Example.Platform.GetComponent<MovingPlatform>();
        platform.moveDistance = new Vector3(distance, 0, 0);
        platform.moveOnce = once;
        platform.toggle();
        Example.Step("- 300");
        Assert.Equal(end, Example.Platform.transform.position.x, 1);
    }

    [Fact]
    public void Dialogue_ShownOnceAndClosedAfterItsDuration()
    {
        Begin("LevelOne");
        Animator box = Example.Box.GetComponent<Animator>();
        WalkTo(9.6f, "RightArrow");
        Example.Step("- 100");
        Assert.False(box.GetBool("Close"));
        Example.Step("- 30");
        Assert.True(box.GetBool("Close"));
        WalkTo(8, "LeftArrow");
        WalkTo(10, "RightArrow");
        Assert.True(box.GetBool("Close"));
    }

    [Fact]
    public void Checkpoint_SavesOnlyOnce()
    {
        Begin("LevelOne");
        WalkTo(11.6f, "RightArrow");
        WalkTo(10, "LeftArrow");
        PlayerPrefs.SetInt("Checkpoint", 1);
        WalkTo(11.6f, "RightArrow");
        Assert.Equal(1, PlayerPrefs.GetInt("Checkpoint"));
        Assert.Single(output.ToString().Split('\n'), line => line == "checkpoint");
    }
}
