// Does the part of Unity's scene files, which are not written: when SceneManager loads a scene, builds
// its objects from the game's scripts as the scene would hold them. Prefabs are active children of an
// inactive holder, so that they do not run while their clones do.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The level's kunai prefab, which whoever plays throws with Instantiate.
    /// </summary>
    public static GameObject Kunai;

    /// <summary>
    /// The sceneLoaded handler: "mainmenu", or a level "levelW.L"; levels W.4 hold the boss fight.
    /// </summary>
    public static void Build(Scene scene)
    {
        // A boss level needs both tests: "level3.4" builds with bosses and "level3.2" without. A
        // name that matches neither branch builds nothing.
        if (scene.name == "mainmenu")
            MainMenu();
        else if (scene.name.StartsWith("level"))
            Level(scene.name.EndsWith(".4"));
    }

    /// <summary>
    /// Creates the object at the root or under parent, then sets its own flag. A new object starts
    /// active, so only false changes anything, and an active child of an inactive parent still does
    /// not run.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The new object is always active itself. AddComponent wakes the object in the engine stub, so
    /// T's Awake runs at once when all parents are active and waits otherwise, as under the Prefabs
    /// holder.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Builds the menu: an ad caller and a manager at the root, and a canvas whose mainMenuScript
    /// is handed the panels, buttons and texts it drives as fields.
    /// </summary>
    static void MainMenu()
    {
        Add<AdCallerScript>("AdCaller");
        Add<manager>("Manager");
        var canvas = Make("Canvas");
        canvas.AddComponent<Animator>();
        var start = Make("StartPanel", canvas);
        var play = Make("Play", start);
        play.AddComponent<Animator>();
        play.AddComponent<AudioSource>();
        play.AddComponent<audioScriptPlayButton>().playSound = new AudioClip { name = "click" };
        var menu = canvas.AddComponent<mainMenuScript>();
        menu.playBtn = play.AddComponent<Button>();
        menu.start_panel = start;
        menu.buttonsAnimator = Add<Animator>("Buttons", start);
        menu.lighteningEffectAnimator = Add<Animator>("LighteningEffect", canvas);
        menu.coinsText = Add<Text>("Coins", start);
        menu.SoundOn = new Sprite { name = "SoundOn" };
        menu.SoundOff = new Sprite { name = "SoundOff" };
        menu.SoundButton = Add<Image>("Sound", start).gameObject;
        menu.getMoreCoinsButton = Make("GetMoreCoins", start);
        // These panels start inactive, so nothing under them runs, and the stub's GameObject.Find
        // skips them until they are set active.
        menu.CoinsRewardedPanel = Make("CoinsRewardedPanel", canvas, false);
        menu.world_selection = Make("WorldSelection", canvas, false);
        menu.gameart_panel = Make("GameArtPanel", canvas, false);
        menu.loading_panel = Make("LoadingPanel", canvas, false);
        menu.loadingMeter = Add<Image>("LoadingMeter", menu.loading_panel);
        menu.shop_panel = Make("ShopPanel", canvas, false);
        menu.shop_panel.AddComponent<Animator>();
        // World w, for w from 1 to 4, goes in slot w - 1; for example, World3 goes in worlds[2].
        menu.worlds = new GameObject[4];
        for (int w = 1; w <= 4; w++)
        {
            menu.worlds[w - 1] = Make("World" + w, canvas, false);
            for (int l = 1; l <= 4; l++)
            {
                var lockImage = Add<LockImageUpdate>("Level" + w + "." + l, menu.worlds[w - 1]);
                // levelName takes the same "W.L" form that playerPrefScript.nextLevelUnlock uses
                // as a PlayerPrefs key; for example, w = 2 and l = 3 give "2.3".
                lockImage.levelName = w + "." + l;
                lockImage.childLock = Make("Lock", lockImage.gameObject);
            }
        }
    }

    /// <summary>
    /// Builds services and UI first, then the character, camera and world, then the inactive prefab
    /// holder. Only bossLevel adds the boss spawner and the wave generator.
    /// </summary>
    static void Level(bool bossLevel)
    {
        Add<AdCallerScript>("AdCaller");
        Add<playerPrefScript>("PlayerPrefs");
        var canvas = Make("Canvas");
        var ui = canvas.AddComponent<UIscript>();
        ui.Panel = Make("PlayPanel", canvas);
        ui.panelRestart = Make("RestartPanel", canvas, false);
        ui.pausePanel = Make("PausePanel", canvas, false);
        ui.panelWin = Make("WinPanel", canvas, false);
        ui.VictoryPanel = Make("VictoryPanel", canvas, false);
        // The boss panel is built active on plain and boss levels alike, while Badge1 to Badge3
        // under it start hidden.
        ui.BossLifePanel = Make("BossLifePanel", canvas);
        ui.BossLifePanel.AddComponent<Animator>();
        Make("BossHealthBar", ui.BossLifePanel);
        for (int i = 1; i <= 3; i++)
            Make("Badge" + i, ui.BossLifePanel, false);
        ui.coinsText = Add<Text>("Coins", ui.Panel);
        Add<Text>("Score", ui.Panel).gameObject.AddComponent<ScoreScript>();
        var bar = Add<Image>("HealthBar", ui.Panel);
        bar.gameObject.AddComponent<healthBar>().image = bar;
        var meter = Add<Image>("RechargeMeter", ui.Panel);
        meter.gameObject.AddComponent<powerRechargeMeter>().image = meter;

        var character = Make("Character");
        // The tag goes on the character object itself, which also carries the Rigidbody2D that
        // playerController moves. With speed 5, a full left axis of -1 gives an x velocity of -5.
        character.tag = "Player";
        character.AddComponent<Rigidbody2D>();
        character.AddComponent<Collider2D>();
        character.AddComponent<playerController>().speed = 5f;
        character.AddComponent<playerHealth>();
        var cam = Make("Main Camera");
        cam.transform.position = new Vector3(0f, 1f, -10f);
        cam.AddComponent<Animator>();
        var follow = cam.AddComponent<camControlScript>();
        follow.target = character.transform;
        follow.smoothing = 5f;
        Make("Ground").tag = "Ground";
        // This enemy stands at the root, so it runs. Speed -1 gives it a velocity of (-1, 0),
        // toward the character at x = 0.
        Enemy("Enemy", null, -1f).transform.position = new Vector3(5f, 0f);
        var special = Make("LighteningSpecial");
        special.AddComponent<Collider2D>();
        special.AddComponent<lightening_special>();
        Add<Animator>("Lightening", special);
        Add<fallCheck>("FallZone");
        Add<limitCheck>("CameraLimit");
        var platform = Make("Platform");
        platform.layer = 8;
        Add<platformCollider>("PlatformTrigger").platForm = platform;

        // Instantiate puts a clone at the root with the template's own active flag, which Make
        // left true. The clone therefore runs, while the template, held down by this parent, does
        // not.
        var prefabs = Make("Prefabs", null, false);
        Kunai = Make("Kunai", prefabs);
        Kunai.AddComponent<Rigidbody2D>();
        Kunai.AddComponent<KunaiControll>().rocketspeed = 10f;
        if (!bossLevel)
            return;
        var bosses = Add<bossInstantiate>("BossSpawner");
        // Boss number n gets 20 × n health: 20, 40 and 60 for the three bosses.
        bosses.Boss1 = Boss(prefabs, 1);
        bosses.Boss2 = Boss(prefabs, 2);
        bosses.Boss3 = Boss(prefabs, 3);
        var waves = Add<bossLittleEnemyGenerator>("LittleEnemyGenerator");
        // Wave enemies are templates under the holder. A left-to-right one moves at +2 on x and a
        // right-to-left one at -2.
        waves.LeftToRightEnemy = Enemy("LeftToRightEnemy", prefabs, 2f);
        waves.RightToLeftEnemy = Enemy("RightToLeftEnemy", prefabs, -2f);
        waves.LeftPos = new[] { Spot("Left1", -8f, 0f), Spot("Left2", -8f, 3f) };
        waves.RightPos = new[] { Spot("Right1", 8f, 0f), Spot("Right2", 8f, 3f) };
        waves.leftPortal = Make("LeftPortal", prefabs);
        Add<Animator>("Swirl", waves.leftPortal);
        waves.rightPortal = Make("RightPortal", prefabs);
        Add<Animator>("Swirl", waves.rightPortal);
    }

    /// <summary>
    /// An enemy walking at speed; its body is a child, since a dead enemy removes its parent.
    /// </summary>
    static GameObject Enemy(string name, GameObject parent, float speed)
    {
        var enemy = Make(name, parent);
        // The holder carries nothing but its Transform. The Enemy tag, physics, health and damage
        // all go on the EnemyBody child.
        var body = Make("EnemyBody", enemy);
        body.tag = "Enemy";
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Collider2D>();
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<Animator>();
        body.AddComponent<EnamyAnimation>();
        // Every enemy, whether on the level or in a wave, gets the same 20 health and the same
        // damage settings; only the speed differs.
        body.AddComponent<enemyHealth>().enemyMaxHealth = 20f;
        body.AddComponent<enemyScript>().velocity = new Vector2(speed, 0f);
        var damage = body.AddComponent<enemyDamage>();
        damage.damage = 10f;
        damage.damageRate = 1f;
        damage.pushbackForce = 5f;
        return enemy;
    }

    /// <summary>
    /// A boss has a collider and BossHealth but no Rigidbody2D. number sets both its health, 20 per
    /// step, and its badge.
    /// </summary>
    static GameObject Boss(GameObject prefabs, int number)
    {
        var boss = Make("Boss" + number, prefabs);
        boss.tag = "Boss";
        boss.AddComponent<Collider2D>();
        var health = boss.AddComponent<BossHealth>();
        health.maxHealth = 20f * number;
        health.badgeNum = number;
        return boss;
    }

    static GameObject Spot(string name, float x, float y)
    {
        var spot = Make(name);
        spot.transform.position = new Vector3(x, y);
        return spot;
    }
}
