// The start: a console host doing Unity's part. It lays out the scenes (missing art is an empty object),
// reads a line a step from standard input, `KEYS [FRAMES]` or `click NAME`, runs frames and prints a status line.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Build sets these only for a level. Status treats Player as a bool to tell the menu from a
    /// level, so it relies on Player being unset or destroyed while the menu is up.
    /// </summary>
    public static GameObject Player, View, Box, Platform, Enemy;
    /// <summary>
    /// Maps each button name to the method its onClick would call. Build clears it for every scene,
    /// so only the active menu's buttons can be clicked, and in a level none can.
    /// </summary>
    static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();

    public static void Main()
    {
        // Must be set before Load, because Load calls BuildScene at once.
        Engine.BuildScene = Build;
        Engine.Load("MainMenu");
        // "-" means no keys and one frame, so every Awake and Start has run before the first
        // status line.
        Console.WriteLine(Step("-"));
        string line;
        // Stops at end of input, or when Application.Quit clears Engine.Running, for example after
        // `click Quit`.
        while (Engine.Running && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Step(line));
        }
    }

    // `click NAME` calls that button's method, as its onClick would; `KEYS [FRAMES]` holds the keys (joined with +, - for none) for the frames.
    public static string Step(string line)
    {
        // Runs of spaces count as one separator, and an empty line gives no words, which means no
        // keys and one frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A lone "click" or one with extra words does not match here and fails below as "no key
        // click".
        if (words.Length == 2 && words[0] == "click")
        {
            if (!buttons.TryGetValue(words[1], out Action click))
            {
                return "no button " + words[1] + ", skipped";
            }
            click();
            // One frame after the click lets a LoadScene it requested take effect, since the load
            // happens at the frame's end.
            Engine.Frame();
            return Status();
        }
        List<KeyCode> keys = new List<KeyCode>();
        // For example, "RightArrow+Space 30" holds both keys for 30 frames.
        foreach (string name in words.Length > 0 && words[0] != "-" ? words[0].Split('+') : new string[0])
        {
            // Enum.TryParse also accepts numbers, so IsDefined is what rejects a line like "99"
            // that names no key.
            if (!Enum.TryParse(name, out KeyCode key) || !Enum.IsDefined(key))
            {
                return "no key " + name + ", skipped";
            }
            keys.Add(key);
        }
        int frames = 1;
        // More than two words, or a second word that is not an integer, is refused. A count of
        // zero or less runs no frames but still prints the status.
        if (words.Length > 2 || words.Length == 2 && !int.TryParse(words[1], out frames))
        {
            return "expected KEYS [FRAMES] or click NAME, skipped";
        }
        for (int i = 0; i < frames && Engine.Running; i++)
        {
            // The same keys are held on every frame, so GetKeyDown is true only on the first of
            // these frames.
            Engine.Frame(keys.ToArray());
        }
        return Status();
    }

    public static string Status()
    {
        string scene = SceneManager.GetActiveScene().name;
        // With nothing saved this shows Checkpoint 0 and Level LevelOne, the defaults passed here.
        string saved = " | saved Checkpoint " + PlayerPrefs.GetInt("Checkpoint") + " Level " + PlayerPrefs.GetString("Level", "LevelOne");
        if (!Player)
        {
            return scene + " | menu top " + MainCameraMenuScript.top + " bottom " + MainCameraMenuScript.bottom + " right " + MainCameraMenuScript.right.ToString("0.00") + " left " + MainCameraMenuScript.left.ToString("0.00") + saved;
        }
        PlayerHealth health = Player.GetComponent<PlayerHealth>();
        // Enemy shows "gone" once it has been destroyed, since it is tested as a bool.
        return scene + " | player " + Player.transform.position + " HP " + health.HP + " | bar " + health.HealthBar.transform.localScale.x.ToString("0.00")
            + " | camera " + View.transform.position + " | dialogue \"" + Box.GetComponent<Text>().text + "\" " + (Box.GetComponent<Animator>().GetBool("Close") ? "closed" : "open")
            + " | platform " + Platform.transform.position + " | enemy " + (Enemy ? Enemy.transform.position.ToString() : "gone") + " | nodes " + Node.AllNodes.Count + saved;
    }

    // "MainMenu" is the menu; any other name is the one small level, laid out along x with the floor's top at y = 0.
    public static void Build(string scene)
    {
        buttons.Clear();
        if (scene == "MainMenu")
        {
            GameObject menuCamera = Make("Main Camera", 0, 0);
            menuCamera.tag = "MainCamera";
            menuCamera.AddComponent<Camera>();
            menuCamera.AddComponent<MainCameraMenuScript>();
            // Each delegate is bound to the component just added, so a click calls that instance's
            // method.
            buttons["NewGame"] = Make("NewGame", 0, 2).AddComponent<NewGameButton>().NewGame;
            buttons["Continue"] = Make("Continue", 0, 1).AddComponent<ContinueButton>().ContinueGame;
            buttons["Start"] = Make("Start", 0, 0).AddComponent<StartButtonMainMenuController>().DoStuff;
            buttons["Controls"] = Make("Controls", 0, -1).AddComponent<ControlsButtonScript>().DoStuff;
            buttons["Quit"] = Make("Quit", 0, -2).AddComponent<QuitGameButtonScript>().QuitGame;
            return;
        }
        Make("General", 0, 0).AddComponent<GeneralScript>().NodeIcon = Engine.Prefab("NodeIcon");
        // Checkpoint1 has no collider because width 0 skips the box in Make, so it cannot be
        // touched. Checkpoint2 at x = 12 is a trigger that saves.
        Make("Checkpoint1", 0, 1).AddComponent<Checkpoint>().identifier = 1;
        Checkpoint checkpoint = Make("Checkpoint2", 12, 1, 1, 2, true).AddComponent<Checkpoint>();
        checkpoint.identifier = 2;
        checkpoint.saveOnTouch = true;

        // Nodes: the wire puzzle to the right of the spawn, its relay lands by the platform's switch; a test node and the enemy to the left.
        WireNodeConditions conditions = Make("Wire", 5, 1).AddComponent<WireNodeConditions>();
        // The array has two entries, one per ConditionActivator below that targets this component.
        conditions.Conditions = new bool[2];
        WireNode wire = conditions.gameObject.AddComponent<WireNode>();
        wire.number = 2;
        // WireEnd at x = 18 sits next to PlatformSwitch at x = 19.
        wire.TargetPos = Make("WireEnd", 18, 1).transform;
        Make("Switch0", 2, 1).AddComponent<ConditionActivator>().targetNode = conditions;
        ConditionActivator other = Make("Switch1", 8.5f, 1).AddComponent<ConditionActivator>();
        other.targetNode = conditions;
        other.number = 1;
        Platform = Make("Platform", 13, 3.5f, 2, 0.5f);
        MovingPlatform platform = Platform.AddComponent<MovingPlatform>();
        platform.movement = new Vector3(2, 0, 0);
        platform.moveDistance = new Vector3(4, 0, 0);
        MovingPlatformActivator lever = Make("PlatformSwitch", 19, 1).AddComponent<MovingPlatformActivator>();
        lever.Target = Platform;
        lever.number = 3;
        Make("TestingNode", -1.5f, 1).AddComponent<TestingNode>().number = 4;
        // The enemy's 2-high controller starts at y = 3, so its bottom is 2 above the floor.
        // LowWall at x = -6 stands between it and the spawn.
        Enemy = Make("Enemy", -10, 3);
        Enemy.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
        Enemy.AddComponent<EnemyHealth>().MaxHP = 100;
        Enemy.AddComponent<EnemyNode>().number = 5;
        EnemyMovmentScript patrol = Enemy.AddComponent<EnemyMovmentScript>();
        patrol.maxSpeed = 2;
        patrol.Cop = Make("Cop", -10, 3).transform;
        // Cop starts at the enemy's own position and is parented to it.
        patrol.Cop.parent = Enemy.transform;

        Box = Make("DialogueBox", 0, 0);
        DialogueBox box = Box.AddComponent<DialogueBox>();
        box.text = Box.AddComponent<Text>();
        Box.AddComponent<Animator>();
        DialogueTrigger talk = Make("DialogueTrigger", 10, 1, 1, 2, true).AddComponent<DialogueTrigger>();
        talk.Dialogue = "Mind the spikes and jump the gap";
        talk.duration = 2;
        talk.isActive = true;
        talk.dialogueSystem = box;
        Make("CloseDialogue", 14, 1, 1, 2, true).AddComponent<CloseDialogue>().dialogueSystem = box;
        // The spikes span x = 16 to 17 and rise to y = 0.5 above the floor.
        Make("Spikes", 16.5f, 0.25f, 1, 0.5f, true).AddComponent<SpikesScript>().Damage = 20;
        // Floor spans x = -17 to 21 and FloorPastGap spans 23 to 31. This trigger covers x = 17 to
        // 27 at y = -7 to -5, so a fall through the gap reaches it.
        Make("KillTrigger", 22, -6, 10, 2, true).AddComponent<KillTrigger>();
        // LevelTwo leads to LevelOne and any other level leads to LevelTwo, so the two alternate,
        // and both get this same layout.
        Make("LevelTransition", 27, 1, 1, 2, true).AddComponent<LevelTransitionTrigger>().TargetLevel = scene == "LevelTwo" ? "LevelOne" : "LevelTwo";
        Make("Floor", 2, -0.5f, 38, 1);
        Make("FloorPastGap", 27, -0.5f, 8, 1);
        Make("LeftWall", -16.5f, 3, 1, 6);
        Make("LowWall", -6, 0.5f, 1, 1);
        Make("RightWall", 30.5f, 3, 1, 6);

        // At y = 1 with height 2 the player's bottom sits at y = 0, on the floor's top. Touching
        // does not count as overlapping, so the player starts free.
        Player = Make("Player", 0, 1);
        Player.tag = "Player";
        Player.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
        Player.AddComponent<Animator>();
        PlayerMovementScript movement = Player.AddComponent<PlayerMovementScript>();
        movement.maxSpeed = 5;
        movement.acceleration = 20;
        movement.deceleration = 5;
        movement.JumpForce = 8;
        movement.midairAccelerationMultipier = 0.5f;
        PlayerHealth health = Player.AddComponent<PlayerHealth>();
        health.MaxHP = 100;
        health.invulnerabilityTime = 1;
        // A plain object; Status reads its localScale.x as the bar.
        health.HealthBar = Make("HealthBar", 0, 0);
        // Prefabs stay out of the scene: the line goes inside the lightning, and the lightning's
        // transform is what ShootLightningScript gets.
        GameObject line = Engine.Prefab("LightningLine");
        line.AddComponent<LineRenderer>();
        line.AddComponent<LightningLineSegmentScript>();
        LightningScript lightning = Engine.Prefab("Lightning").AddComponent<LightningScript>();
        lightning.ConductRange = 4;
        lightning.LightningLine = line;
        Player.AddComponent<ShootLightningScript>().LightningPrefab = lightning.transform;
        Player.AddComponent<TestScript>();
        // A second object named "Main Camera" and tagged MainCamera, given the player to follow.
        View = Make("Main Camera", 0, 5);
        View.tag = "MainCamera";
        View.AddComponent<Camera>();
        View.AddComponent<CameraScript>().player = Player;
    }

    // An object at (x, y), with a box collider of width by height when one is given.
    static GameObject Make(string name, float x, float y, float width = 0, float height = 0, bool trigger = false)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        // Only width decides whether a collider is added, so a positive width with height 0 gives
        // a flat box.
        if (width > 0)
        {
            BoxCollider box = obj.AddComponent<BoxCollider>();
            box.size = new Vector3(width, height, 1);
            box.isTrigger = trigger;
        }
        return obj;
    }
}
