// The start: plays the Unity engine's part for the game's scripts. It declares the build list,
// builds each scene's objects with the scripts wired as a scene would hold them (no art), loads
// scene 0 and reads typed commands, one a line, until Application.Quit or the end of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Example
{
    /// <summary>
    /// Taps and swipes all start from this point, the middle of the fixed 800 x 600 screen that
    /// Camera.ScreenPointToRay assumes.
    /// </summary>
    static readonly Vector3 centre = new Vector3(400, 300, 0);
    /// <summary>
    /// Each swipe releases 200 points from the centre. That is well over the 50-point length under
    /// which CharacterController takes a touch as a tap. For "right" the release is at (600, 300,
    /// 0), so the swipe is (200, 0, 0); x² = 40000 beats y² = 0, and the runner moves one lane
    /// right.
    /// </summary>
    static readonly Dictionary<string, Vector3> swipes = new Dictionary<string, Vector3> { ["left"] = new Vector3(-200, 0, 0), ["right"] = new Vector3(200, 0, 0), ["up"] = new Vector3(0, 200, 0), ["down"] = new Vector3(0, -200, 0) };

    /// <summary>
    /// Prints the status once after scene 0 loads and again after each command. The loop stops as
    /// soon as Engine.quit is set, even with more input waiting.
    /// </summary>
    public static void Main()
    {
        Start();
        Console.WriteLine("Commands: wait S, click NAME, swipe left|right|up|down, tap");
        Console.WriteLine(Status());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Do(line);
            Console.WriteLine(Status());
        }
    }

    /// <summary>
    /// The order of the build list sets the scene indices: Splash 0, MainMenu 1, Tutorial 2, Game
    /// 3. That is why the Play button loads index 2.
    /// </summary>
    public static void Start()
    {
        // Reset also clears the build list, objects, routines, prefs and time, so Start can run
        // again without doubling the scenes.
        Engine.Reset();
        Engine.buildList.Add(("Splash", Splash));
        Engine.buildList.Add(("MainMenu", MainMenu));
        Engine.buildList.Add(("Tutorial", Tutorial));
        Engine.buildList.Add(("Game", Game));
        SceneManager.LoadScene(0);
        // Engine.Frame builds a pending scene only at its end, after Start and Update have run.
        // The new scene's scripts are woken now but first get Start on the following frame.
        Engine.Frame();
    }

    // Runs one command; what the scripts print shows on the way.
    public static void Do(string line)
    {
        // Splits at the first space only, so a name after click may itself hold spaces, as "Main
        // Camera" does. Extra spaces before the argument are trimmed off below.
        string[] words = line.Trim().Split(' ', 2);
        // A missing argument becomes empty: "swipe" alone matches no swipe key, and "click" alone
        // finds no object.
        string argument = words.Length > 1 ? words[1].Trim() : "";
        // The number is read in invariant form, so "0.5" works whatever the machine's culture.
        // "wait x" falls through to "Not understood".
        if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // Each frame is 1/60 s of real time, so seconds are rounded to frames: wait 0.5 gives
            // 30 frames, wait 0.01 gives 1 (0.6 rounds up), wait 0.005 gives none. Game time per
            // frame is also scaled by Time.timeScale, so while paused frames pass but the runner
            // stays put.
            for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++) Engine.Frame();
        }
        else if (words[0] == "click")
        {
            // A frame runs only after a click that reached a handler, so what the handler leaves
            // for the frame is done before the status prints.
            if (Click(argument)) Engine.Frame();
        }
        else if (words[0] == "tap" || words[0] == "swipe" && swipes.ContainsKey(argument))
        {
            // A touch takes two frames: the press frame lets Update see the button go down and
            // record where, and the release comes in the next. Engine.Frame clears both flags at
            // its end, so each is seen by one frame only.
            Engine.Press(centre);
            Engine.Frame();
            // A tap releases where it pressed, a distance of 0, under the runner's 50-point tap
            // limit. Swipe up releases at (400, 500, 0).
            Engine.Release(words[0] == "tap" ? centre : centre + swipes[argument]);
            Engine.Frame();
        }
        else
        {
            Console.WriteLine("Not understood: " + line);
        }
    }

    // Clicks the active button, or the active IPointerClickHandler, of that name.
    static bool Click(string name)
    {
        // Names repeat, such as each tutorial panel's OK button, so only an active object counts,
        // and an OK under a hidden panel is skipped. The first active match in Engine.objects
        // order is the only one tried.
        GameObject target = Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (target != null && target.GetComponent<Button>() != null)
        {
            // A Button wins over a click handler on the same object; its onClick is the plain
            // Action given to Button() below.
            target.GetComponent<Button>().onClick();
            return true;
        }
        // The handler gets a fresh PointerEventData with nothing filled in here.
        if (target != null && target.GetComponent<IPointerClickHandler>() != null)
        {
            target.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());
            return true;
        }
        Console.WriteLine("No active button " + name);
        return false;
    }

    // The scene, time scale, labels, buttons, and where the runner, camera and track pieces are.
    public static string Status()
    {
        var active = Engine.objects.Where(o => o.activeInHierarchy).ToList();
        // Each active Text shows as name:text, such as Score:0 for the score label.
        string labels = string.Join(", ", active.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.name + ":" + t.text.Trim()));
        string buttons = string.Join(", ", active.Where(o => o.GetComponent<Button>() != null).Select(o => o.name));
        // Places are listed only for the runner (tag Player), the camera and copies of the track
        // piece. The prefab piece is out of Engine.objects and never listed, and a root copy is
        // told apart by the "(Clone)" that Engine.Copy adds to its name.
        string places = string.Join(", ", active.Where(o => o.tag == "Player" || o.tag == "MainCamera" || o.name == "TrackPiece(Clone)").Select(o => o.name + " " + o.transform.position));
        return "[" + SceneManager.GetActiveScene().name + "] time scale " + Time.timeScale + " | labels: " + labels + " | buttons: " + buttons + " | at: " + places;
    }

    /// <summary>
    /// Position is set after parenting, so x, y and z are relative to the parent when one is given.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// A label or button under a hidden parent is hidden too, since activeInHierarchy follows the
    /// parent.
    /// </summary>
    static GameObject Label(string name, string text, GameObject parent = null, bool active = true)
    {
        GameObject label = Make(name, parent: parent, active: active);
        label.AddComponent<Text>().text = text;
        return label;
    }

    static GameObject Button(string name, Action onClick, GameObject parent = null, bool active = true)
    {
        GameObject button = Make(name, parent: parent, active: active);
        button.AddComponent<Button>().onClick = onClick;
        return button;
    }

    /// <summary>
    /// Sizes are full widths, centred on the object: a size of 20 reaches 10 either side. The
    /// object itself is returned so calls to Make can be wrapped.
    /// </summary>
    static GameObject Box(GameObject target, float x, float y, float z, bool trigger = true)
    {
        Collider box = target.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return target;
    }

    /// <summary>
    /// Clips have no sound data, only a name.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Scene 0 holds only the splash script and a sound manager, with its two AudioSources and
    /// three clips wired by hand.
    /// </summary>
    static void Splash()
    {
        Make("SplashScreen").AddComponent<UISplashScreen>();
        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        sound.background2D = sound.gameObject.AddComponent<AudioSource>();
        sound.gameplayAsource = sound.gameObject.AddComponent<AudioSource>();
        sound.bgSound = Clip("menu music");
        sound.buttonClick = Clip("button click");
        sound.enemyDeath = Clip("enemy death");
    }

    /// <summary>
    /// The Quit, RateUs and MoreApps scripts sit on the Menu object only so their methods can be
    /// handed to the buttons.
    /// </summary>
    static void MainMenu()
    {
        Make("Ads").AddComponent<AdsInitialization>();
        LoadSceneOnClick menu = Make("Menu").AddComponent<LoadSceneOnClick>();
        // loadingIMG is an empty object that is active from the start.
        menu.loadingIMG = Make("Loading");
        Button("Play", () => menu.LoadByIndex(2));
        Button("Quit", menu.gameObject.AddComponent<QuitOnClick>().Quit);
        Button("RateUs", menu.gameObject.AddComponent<RateUs>().rateUs);
        Button("MoreApps", menu.gameObject.AddComponent<MoreApps>().moreApps);
    }

    /// <summary>
    /// Scene 2 lies at height 129.3: the runner, a coin line and a left-side shooting zone from z
    /// 190 to 260 around an enemy at z 220.
    /// </summary>
    static void Tutorial()
    {
        GameObject camera = MainCamera();
        camera.AddComponent<CameraControllerTutorial>();
        // The enemy is at x 0, left of the runner's x 3.6. Its box runs from z 197.5 to 242.5.
        Enemy("Enemy", 0, 129.3f, 220, true);
        // The track passed is null; the tutorial builds no EnvironmentTrigger for the runner to
        // reach.
        Runner(129.3f, camera, null, new List<GameObject>());
        Coins(129.3f);
        // The runner's 1-deep box overlaps a 1-deep trigger only while their z gap is under 1. It
        // therefore enters this one once, between z 189 and 191.
        Box(Make("ShootLeftTrigger_EnterMode", 3.6f, 129.3f, 190, tag: "ShootLeftTrigger_EnterMode"), 20, 20, 1);
        Box(Make("ShootLeftTrigger_ExitMode", 3.6f, 129.3f, 260, tag: "ShootLeftTrigger_ExitMode"), 20, 20, 1);
        Gems();

        // Each panel starts hidden and holds its own OK button, bound to the matching method of
        // this TutorialPopupScript.
        TutorialPopupScript tutorial = Make("Tutorial").AddComponent<TutorialPopupScript>();
        tutorial.MoveRightPanel = Panel("MoveRightPanel", "Swipe right to move right", tutorial.moveRightOK);
        tutorial.MoveLeftPanel = Panel("MoveLeftPanel", "Swipe left to move left", tutorial.moveLeftOK);
        tutorial.JumpPanel = Panel("JumpPanel", "Swipe up to jump", tutorial.JumpOK);
        tutorial.rollOverPanel = Panel("RollOverPanel", "Swipe down to roll", tutorial.rollOverOK);
        tutorial.enemyKillPanel = Panel("EnemyKillPanel", "Tap to shoot the enemy", tutorial.enemyOk);
        tutorial.readyToPlayPanel = Panel("ReadyToPlayPanel", "Ready to play", tutorial.readyToPlayOK);
    }

    static GameObject Panel(string name, string text, Action ok)
    {
        GameObject panel = Label(name, text, active: false);
        Button("OK", ok, panel);
        return panel;
    }

    /// <summary>
    /// Scene 3 holds a 50-long track piece kept as a prefab, the runner, a right-side shooting zone
    /// with its enemy, an axe thrower further on, and the pause and game-over panels.
    /// </summary>
    static void Game()
    {
        GameObject camera = MainCamera();
        camera.AddComponent<CameraController>();

        // The piece's four coins (z 10 to 40) and its trigger at z 45 are children, so MakePrefab
        // takes them out of the world with it. Copies place them relative to each new piece.
        GameObject piece = Make("TrackPiece");
        for (int z = 10; z <= 40; z += 10) Box(Make("Coin", -0.9f, -0.9f, z, piece, "Coin"), 1, 1, 1);
        Box(Make("EnvironmentTrigger", 0, 0, 45, piece, "EnvironmentTrigger"), 20, 20, 1);
        Engine.MakePrefab(piece);
        // There is one prefab, 50 long, so the runner's Random.Range pick at each
        // EnvironmentTrigger can only be index 0.
        EnvironmentManager track = Make("EnvironmentManager").AddComponent<EnvironmentManager>();
        track.environmentPrefab = new[] { piece };
        track.environmentLengthZaxis = new[] { 50f };

        // The enemy is at x 8, right of the runner. Its 45-long box spans z 49.5 to 94.5, inside
        // the shooting zone.
        GameObject enemy = Enemy("Enemy", 8, 0.1f, 72, false);
        GameObject runner = Runner(0.1f, camera, track, new List<GameObject> { enemy });
        Coins(0.1f);
        // At runSpeed 10 and time scale 1, the runner starts at z 0 and overlaps the enter trigger
        // once past z 49, about 4.9 s in. It overlaps the exit trigger at z 95 about 9.4 s in.
        Box(Make("ShootRightTrigger_EnterMode", 3.6f, 0.1f, 50, tag: "ShootRightTrigger_EnterMode"), 20, 20, 1);
        Box(Make("ShootRightTrigger_ExitMode", 3.6f, 0.1f, 95, tag: "ShootRightTrigger_ExitMode"), 20, 20, 1);

        // The thrower's axe shows when its EnemyThrow turns on, and flies at the Target.
        GameObject axe = Box(Make("Axe", 8, 0.4f, 111, active: false), 0.5f, 0.5f, 0.5f, false);
        // The axe is solid, not a trigger, so meeting the runner's solid box gives
        // OnCollisionEnter, not OnTriggerEnter.
        axe.AddComponent<AxeScript>();
        GameObject thrower = Make("Thrower", 8, 0.4f, 111);
        thrower.AddComponent<Animator>().ShowOn("EnemyThrow", axe);
        // The runner reaches this trigger at z 105 about 10.4 s in. Its EnemyAnimationTriggers is
        // handed the thrower as its only enemy.
        GameObject attack = Box(Make("EnemyAttackTrigger_0", 3.6f, 0.1f, 105), 20, 20, 1);
        attack.AddComponent<EnemyAnimationTriggers>().enemy = new List<GameObject> { thrower };
        Make("Target", tag: "Target").AddComponent<FollowPlayerScript>().erikaPlayer = runner;
        Make("Target2", tag: "Target2").AddComponent<FollowPlayerScript>().erikaPlayer = runner;
        Gems();

        // The Pause button stays outside the hidden pause panel, while Resume and its script are
        // on the panel. So Pause can be clicked while playing, and Resume only while the panel
        // shows.
        PauseGameOnClick pause = Make("PauseControl").AddComponent<PauseGameOnClick>();
        pause.GamePausePanel = Label("PausePanel", "Paused", active: false);
        ResumeGameOnClick resume = pause.GamePausePanel.AddComponent<ResumeGameOnClick>();
        resume.GamePausePanel = pause.GamePausePanel;
        Button("Pause", pause.PauseGame);
        Button("Resume", resume.ResumeGame, pause.GamePausePanel);

        // CharacterController.PlayerDeath shows this game-over panel through
        // RestartGameOnClick.rev.
        RestartGameOnClick restart = Make("GameControl").AddComponent<RestartGameOnClick>();
        restart.gameStatsPanel = Label("GameStatsPanel", "Game over", active: false);
        restart.revive = Button("Revive", restart.reviveButton, restart.gameStatsPanel);
        Button("Restart", restart.RestartGame, restart.gameStatsPanel);
        Button("MainMenu", restart.gameStatsPanel.AddComponent<MainMenuOnClick>().MainMenu, restart.gameStatsPanel);
        // The rewarded panel is nested and hidden, so its two buttons can be clicked only while it
        // and the game-over panel are both active.
        restart.rewardedRetreive = Label("RewardedPanel", "Watch a video to revive", restart.gameStatsPanel, false);
        Button("retrive", restart.retrive, restart.rewardedRetreive);
        Button("retriveWhenRewardedFails", restart.retriveWhenRewardedFails, restart.rewardedRetreive);
    }

    /// <summary>
    /// The MainCamera tag lets Camera.main find it, and the runner's camera messages are sent to
    /// this object.
    /// </summary>
    static GameObject MainCamera()
    {
        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        return camera;
    }

    static GameObject Enemy(string name, float x, float y, float z, bool active)
    {
        // The box is 45 deep, so an enemy spans z − 22.5 to z + 22.5, and it is solid.
        GameObject enemy = Box(Make(name, x, y, z, active: active), 1, 4, 45, false);
        enemy.layer = LayerMask.NameToLayer("Enemy");
        enemy.AddComponent<Animator>();
        return enemy;
    }

    /// <summary>
    /// Twelve 1-unit trigger coins at z 5, 10 … 60, all in the runner's lane at x 3.6.
    /// </summary>
    static void Coins(float y)
    {
        for (int z = 5; z <= 60; z += 5) Box(Make("Coin", 3.6f, y, z, tag: "Coin"), 1, 1, 1);
    }

    /// <summary>
    /// Each scene with a runner gets a GemsScore, with a child label starting at 0.
    /// </summary>
    static void Gems()
    {
        GameObject gems = Make("Gems");
        gems.AddComponent<GemsScore>();
        Label("GemsLabel", "0", gems);
    }

    // The runner and, kept out of the world, a prefab of it for revives.
    static GameObject Runner(float y, GameObject camera, EnvironmentManager track, List<GameObject> enemies)
    {
        // The arrow prefab leaves the world before the runner is built. Shoot copies it to the
        // runner's position, turned by ±90 degrees.
        GameObject arrow = Box(Make("Arrow"), 0.2f, 0.2f, 1, false);
        arrow.AddComponent<ArrowScript>().arrowSpeed = 0.5f;
        Engine.MakePrefab(arrow);

        // The runner is a solid 1 x 2 x 1 box in the middle lane at x 3.6. It meets trigger boxes
        // by OnTriggerEnter, and solid ones such as enemies or the axe by OnCollisionEnter.
        GameObject runner = Box(Make("Runner", 3.6f, y, 0, tag: "Player"), 1, 2, 1, false);
        CharacterController character = runner.AddComponent<CharacterController>();
        character.mainCamera = camera;
        character.arrowPrefab = arrow;
        character.environmentManager = track;
        // A lane change moves 2 to the side, so the three lanes are x 1.6, 3.6 and 5.6. A jump
        // lifts the runner 2 for 0.6 s.
        character.runSpeed = 10;
        character.laneWidth = 2;
        character.jumpHeight = 2;
        ScoreCalculator score = runner.AddComponent<ScoreCalculator>();
        score.canvas = Make("ScoreCanvas");
        Label("Score", "0", score.canvas);
        CharacterAnimationTriggers triggers = runner.AddComponent<CharacterAnimationTriggers>();
        triggers.mainCamera = camera;
        triggers.canvas = Make("ShootCanvas", active: false);
        triggers.enemyList = enemies;
        runner.AddComponent<Animator>();

        // The copy is taken after all wiring is done, so the prefab starts out as a copy of this
        // runner. Engine.Copy names a root copy "Runner(Clone)", so the name is set back.
        GameObject prefab = Object.Instantiate(runner);
        prefab.name = "Runner";
        Engine.MakePrefab(prefab);
        // Both the live runner and the prefab refer to the prefab, so a runner made from it by
        // InstantiatingCharacter has a prefab to revive from again.
        character.characterPrefab = prefab;
        prefab.GetComponent<CharacterController>().characterPrefab = prefab;
        return runner;
    }
}
