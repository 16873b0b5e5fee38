/*
 * Builds scene 0 in code. Build first makes every template object and hands each to Engine.Prefab:
 * the coin, effects, dead and axed enemies, the enemy and eight hammers. It then makes the live
 * objects: the camera carrying GameSystem, Difficulty and the shaker, the audio, ground, spawner
 * and road blocks, and a tree of canvases. Each small helper creates one named GameObject through
 * Make, places it relative to an optional parent, and attaches a single component or collider.
 * Buttons get listeners bound to GameSystem, BuySystem, HammerContoler and Combo methods, and
 * Program.Click matches their GameObject names.
 */
using EZCameraShake;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Scene 0, built in code as Unity would load it from its editor files: the objects, tags, names
/// and inspector fields that the scripts read, wired as they expect. Four roads run along +x, -x,
/// +z and -z; enemies stand at y 0.6 and hop 0.5 toward the centre. Art is a blank placeholder.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Shop order of the eight hammers. Index i here lines up with kinds and speeds in Build, the
    /// eight hammer prefabs, ItemPrice, ItemsNumbers and the eight Show models, so all of them must
    /// change together.
    /// </summary>
    public static readonly string[] HammerNames = { "Hammer", "Axe", "Double Hammer", "Thunder", "Mortar", "Portal Gun", "Fire Hammer", "Double Axe" };

    /// <summary>
    /// Parents with worldPositionStays false and then writes x, y, z as the local position, so the
    /// numbers are offsets from the parent. Activation is set last, after tag and placement. For
    /// example, Make("Place0", spawner, 2.5f, 0.6f, 0) sits 2.5 along the spawner's x.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Adds a box of the given full size centred on the object. It returns the GameObject, not the
    /// collider, so calls can nest as Box(Effect(...)) or Box(Make(...)).
    /// </summary>
    static GameObject Box(GameObject g, float x, float y, float z, bool trigger)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return g;
    }

    /// <summary>
    /// The model sits at the parent's origin; callers that need an offset move it afterwards, as
    /// the hammer shaft loop does.
    /// </summary>
    static GameObject Model(string name, GameObject parent, Material material, bool active = true)
    {
        GameObject g = Make(name, parent, active: active);
        g.AddComponent<MeshRenderer>().material = material;
        return g;
    }

    static Text Label(string name, GameObject parent, bool active = true)
    {
        return Make(name, parent, active: active).AddComponent<Text>();
    }

    /// <summary>
    /// A null onClick leaves the button with no listener, as Equipped has.
    /// </summary>
    static Button Click(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static Canvas Screen(string name, bool active, GameObject parent = null)
    {
        return Make(name, parent, active: active).AddComponent<Canvas>();
    }

    /// <summary>
    /// Sets only DestroyTime on the added DestroyScript, to the life in seconds; the object stays
    /// at the origin.
    /// </summary>
    static GameObject Effect(string name, float life, string tag = "Untagged")
    {
        GameObject g = Make(name, tag: tag);
        g.AddComponent<DestroyScript>().DestroyTime = life;
        return g;
    }

    /// <summary>
    /// Callers store the value that Engine.Prefab returns.
    /// </summary>
    static GameObject Dead(string name)
    {
        GameObject g = Make(name);
        g.AddComponent<DeadEnemy>();
        return Engine.Prefab(g);
    }

    public static void Build()
    {
        // Every model shares the one blank material. The three colour materials form a single
        // array that both AxedEnemyStyle and EnemyScript receive.
        var blank = new Material { name = "Blank" };
        Material[] colors = { new Material { name = "Red" }, new Material { name = "Green" }, new Material { name = "Blue" } };

        // Prefabs: outside the scene until instantiated.
        GameObject coin = Make("Coin");
        Coin coinScript = coin.AddComponent<Coin>();
        coinScript.ScaleFactor = 1;
        coinScript.Speed = 2;
        Engine.Prefab(coin);
        // Lives 3 seconds and carries a MOVE with Dirction +z. Like axed, thunder, tornado, laser,
        // mortar, bace and bird, it is handed to Engine.Prefab in the block below.
        GameObject portaledOut = Effect("PortaledOutEnemy", 3);
        portaledOut.AddComponent<MOVE>().Dirction = new Vector3(0, 0, 1);
        GameObject axed = Make("AxedEnemy");
        AxedEnemyStyle style = axed.AddComponent<AxedEnemyStyle>();
        style.Color = colors;
        style.H1 = Model("H1", axed, blank);
        style.H2 = Model("H2", axed, blank);
        axed.AddComponent<DeadEnemy>();
        GameObject slam = Engine.Prefab(Effect("SlamEffect", 1));
        GameObject thunderOut = Engine.Prefab(Effect("ThunderOutEffect", 1));
        GameObject doubleKill = Engine.Prefab(Effect("DoubleKillEffect", 1));
        // The thunder strike is a tall trigger, 4 units high and 0.4 across, tagged Thunder,
        // lasting half a second; every hammer gets it as ThunderOrPortal.
        GameObject thunder = Box(Effect("Thunder", 0.5f, "Thunder"), 0.4f, 4, 0.4f, true);
        GameObject tornado = Box(Effect("FireTornedo", 3, "FireTornedo"), 0.4f, 1, 0.4f, true);
        FireTornedo tornadoScript = tornado.AddComponent<FireTornedo>();
        tornadoScript.TornedoSpeed = 1.5f;
        tornadoScript.ScaleSpeed = 1.5f;
        // Made with Make rather than Effect, so the portal has no DestroyScript; its ComboElement
        // gets DestoryTime 2 and ComboValue 100.
        GameObject portal = Box(Make("Portal", tag: "Portal"), 0.4f, 1, 0.4f, true);
        ComboElement portalCombo = portal.AddComponent<ComboElement>();
        portalCombo.DestoryTime = 2;
        portalCombo.ComboValue = 100;
        GameObject laser = Make("Laser");
        PortalGunLaser laserScript = laser.AddComponent<PortalGunLaser>();
        laserScript.Portal = Engine.Prefab(portal);
        laserScript.HitTime = 0.5f;
        // Carries the HammerHead tag and a HammerHead component, like the hammer heads, with the
        // same slam effect and combo value 100. Its DestroyTime of 1.3 outlasts its HitTime of 1
        // by 0.3 s.
        GameObject mortar = Box(Effect("MortarBall", 1.3f, "HammerHead"), 0.3f, 1.1f, 0.3f, true);
        mortar.AddComponent<MortarBall>().HitTime = 1;
        HammerHead ballHead = mortar.AddComponent<HammerHead>();
        ballHead.SlamEffect = slam;
        ballHead.ComboVelue = 100;
        // Template placed at y 0.4 with tag Bace; every hammer's Bace field points at it.
        GameObject bace = Make("Bace", x: 0, y: 0.4f, z: 0, tag: "Bace");
        GameObject bird = Make("Bird");
        bird.AddComponent<Bird>();
        Engine.Prefab(portaledOut);
        Engine.Prefab(axed);
        Engine.Prefab(thunder);
        Engine.Prefab(tornado);
        Engine.Prefab(laser);
        Engine.Prefab(mortar);
        Engine.Prefab(bace);
        Engine.Prefab(bird);

        // A solid collider, not a trigger, of 0.3 by 1 by 0.3. The Enemy tag is what
        // Program.Status counts.
        GameObject enemy = Box(Make("Enemy", tag: "Enemy"), 0.3f, 1, 0.3f, false);
        EnemyScript enemyScript = enemy.AddComponent<EnemyScript>();
        enemyScript.StipTimeVarianceFactor = 0.1f;
        enemyScript.Coin = coin;
        enemyScript.SmashedEnemy = Dead("SmashedEnemy");
        enemyScript.AxedEnemy = axed;
        enemyScript.FriedEnemy = Dead("FriedEnemy");
        enemyScript.BurningEnemy = Dead("BurningEnemy");
        enemyScript.PortaledInEnemy = Dead("PortaledInEnemy");
        enemyScript.PortaledOutEnemy = portaledOut;
        enemyScript.BrokenShield = Engine.Prefab(Effect("BrokenShield", 1));
        enemyScript.ThunderSpark = Engine.Prefab(Effect("ThunderSpark", 1));
        enemyScript.Fire = Engine.Prefab(Effect("Fire", 1));
        enemyScript.Color = colors;
        // Body is active from the start, while Arms and Arms2 begin inactive.
        enemyScript.Body = Model("Body", enemy, blank);
        enemyScript.Arms = Model("Arms", enemy, blank, false);
        enemyScript.Arms2 = Model("Arms2", enemy, blank, false);
        GameObject monster = Make("Model", enemy);
        Animator monsterAnimator = monster.AddComponent<Animator>();
        // Through the Animator stub: when the Destroy bool turns true, HitPoint is sent to this
        // Model object's behaviours (here AnimationScript) 0.6 s later and EndPoint 1.2 s later.
        // Each is sent only if Destroy is still true at that moment.
        monsterAnimator.AddEvent("Destroy", 0.6f, "HitPoint");
        monsterAnimator.AddEvent("Destroy", 1.2f, "EndPoint");
        AnimationScript animation = monster.AddComponent<AnimationScript>();
        animation.Enemy = enemy;
        animation.EnemyAnimator = monsterAnimator;
        enemyScript.MonsterAnimator = monsterAnimator;
        GameObject weapons = Make("Weapons", enemy);
        // Both weapons start inactive; EnemyWeaponSelector receives them in the order Club, Spear.
        weapons.AddComponent<EnemyWeaponSelector>().weapons = new[] { Make("Club", weapons, active: false), Make("Spear", weapons, active: false) };
        Engine.Prefab(enemy);

        // One hammer per shop item; kinds 0 hammer, 1 double-sided, 2 thunder, 3 mortar, 4 portal.
        int[] kinds = { 0, 0, 1, 2, 3, 4, 0, 1 };
        float[] speeds = { 1, 0.8f, 1.2f, 1, 1, 1, 0.9f, 1.2f };
        var hammers = new GameObject[8];
        // Each hammer gets five head and shaft levels, all inactive. Level L puts its head at
        // local y 0.5 + 0.5L and its shaft piece at 0.5L, so level 1 gives 1 and 0.5, and level 5
        // gives 3 and 2.5.
        for (int i = 0; i < 8; i++)
        {
            GameObject hammer = Make("H" + i, tag: "Hammer");
            OriginalHammerControl control = hammer.AddComponent<OriginalHammerControl>();
            control.HammerChoosed = kinds[i];
            control.Speed = speeds[i];
            control.Bace = bace;
            control.ThunderOrPortal = thunder;
            control.MortarBall = mortar;
            control.ThunderOutEffect = thunderOut;
            control.doubleKillEffect = doubleKill;
            var heads = new GameObject[5];
            var shaft = new GameObject[5];
            for (int level = 1; level <= 5; level++)
            {
                GameObject head = heads[level - 1] = Make("Head" + level, hammer, 0, 0.5f + 0.5f * level, 0, false);
                shaft[level - 1] = Model("U" + (level - 1), hammer, blank, false);
                shaft[level - 1].transform.localPosition = new Vector3(0, 0.5f * level, 0);
                // Kinds 0 and 1 get a trigger head with a HammerHead. Items 1 and 7 are tagged
                // AxeHead and the rest HammerHead; DoubleHead is set for kind 1 (items 2 and 7),
                // and only item 6 gets an inactive Flame child. Kinds 2 and 3 (items 3 and 4) keep
                // untagged heads with no collider or script.
                if (kinds[i] <= 1)
                {
                    head.tag = i == 1 || i == 7 ? "AxeHead" : "HammerHead";
                    Box(head, 0.3f, 0.3f, 0.3f, true);
                    HammerHead hammerHead = head.AddComponent<HammerHead>();
                    hammerHead.SlamEffect = slam;
                    hammerHead.DoubleHead = kinds[i] == 1;
                    hammerHead.ComboVelue = 100;
                    if (i == 6) hammerHead.Flame = Make("Flame", head, active: false);
                }
                // Kind 4 (item 5 only) tags its heads PortalHead. Each gets a PortalGunScript with
                // the laser template and a Gun child carrying an Animator; these heads have no
                // collider.
                if (kinds[i] == 4)
                {
                    head.tag = "PortalHead";
                    PortalGunScript gun = head.AddComponent<PortalGunScript>();
                    gun.Laser = laser;
                    gun.Gun = Make("Gun", head);
                    gun.Gun.AddComponent<Animator>();
                }
            }
            control.H1 = heads[0]; control.H2 = heads[1]; control.H3 = heads[2]; control.H4 = heads[3]; control.H5 = heads[4];
            control.U0 = shaft[0]; control.U1 = shaft[1]; control.U2 = shaft[2]; control.U3 = shaft[3]; control.U4 = shaft[4];
            control.trail = Make("Trail", hammer);
            control.trail.AddComponent<ParticleSystem>();
            // The returned prefab goes into hammers, which become the shop's Items in HammerNames
            // order.
            hammers[i] = Engine.Prefab(hammer);
        }

        // The scene.
        GameObject cam = Make("MainCamera", x: -5, y: 6, z: -5);
        // Placed at (-5, 6, -5) and turned toward (0, 0.5, 0), the camera looks diagonally down
        // over the crossing. orthographicSize 3 is half the view height, so 6 units fit from top
        // to bottom.
        cam.transform.LookAt(new Vector3(0, 0.5f, 0));
        Camera camera = cam.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 3;
        GameSystem game = cam.AddComponent<GameSystem>();
        Difficulty difficulty = cam.AddComponent<Difficulty>();
        cam.AddComponent<CameraShaker>();

        // AudioManager matches each sound by name; its Array.Find lookups return null for a name
        // not listed here, and the call then throws on .source. Only SoundTrack loops, at volume
        // 0.4, so it is the one entry Program.Look can report; falling plays at pitch 0.2.
        Sound Clip(string name, float volume = 1, float pitch = 1, bool loop = false) =>
            new Sound { name = name, clip = new AudioClip { name = name }, volume = volume, pitch = pitch, loop = loop };
        Make("AudioManager").AddComponent<AudioManager>().sounds = new[]
        {
            Clip("Start"), Clip("falling", 1, 0.2f), Clip("Rocks"), Clip("Crash"), Clip("FireStorm"), Clip("Portal"), Clip("SoundTrack", 0.4f, 1, true)
        };
        Make("AxedEnemyStyle").AddComponent<AxedEnemyStyleManeger>();
        Enviraments environment = Make("Environment").AddComponent<Enviraments>();
        environment.Bird = bird;
        environment.BirdTimer = 8;
        // A solid 20 by 20 slab one unit thick, centred 0.5 below the origin so that its top face
        // is at y 0, where the road blocks rest.
        Box(Make("Ground", tag: "Ground"), 20, 1, 20, false).GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);

        GameObject spawner = Make("Spawner");
        EnemySpowner spowner = spawner.AddComponent<EnemySpowner>();
        spowner.Enemy = enemy;
        spowner.ChangePlaceValue = new[] { 1, -1, 2 };
        // Four spawn points sit 2.5 units out on +x, -x, +z and -z at the enemies' height of 0.6.
        // LookAt turns each one so its forward +z faces the centre; for example, Place0 at x 2.5
        // faces -x.
        spowner.Place = new[] { Make("Place0", spawner, 2.5f, 0.6f, 0), Make("Place1", spawner, -2.5f, 0.6f, 0), Make("Place2", spawner, 0, 0.6f, 2.5f), Make("Place3", spawner, 0, 0.6f, -2.5f) };
        foreach (GameObject place in spowner.Place) place.transform.LookAt(new Vector3(0, 0.6f, 0));

        // Road blocks at the road ends, turned so that their local +x points down the road.
        var roadBlocks = new GameObject[4];
        // Rows are x, z and yaw. Block 0 at x 3, turned 180, has its +x pointing to -x; block 2 at
        // z 3, turned 90, has +x pointing to -z; so each block points toward the centre. Cubes of
        // 0.6 at y 0.3 rest on the ground.
        float[,] ends = { { 3, 0, 180 }, { -3, 0, 0 }, { 0, 3, 90 }, { 0, -3, -90 } };
        for (int i = 0; i < 4; i++)
        {
            GameObject block = roadBlocks[i] = Box(Model("RoadBlock" + i, null, blank), 0.6f, 0.6f, 0.6f, false);
            block.transform.localPosition = new Vector3(ends[i, 0], 0.3f, ends[i, 1]);
            block.transform.localRotation = Quaternion.Euler(0, ends[i, 2], 0);
            RoadBlock roadBlock = block.AddComponent<RoadBlock>();
            roadBlock.Smashed = Make("Smashed", block, active: false);
            roadBlock.Axed = Make("Axed", block, active: false);
        }

        // Only a tagged marker at (4, 0.6, 4), with no component.
        Make("ScenePortal", x: 4, y: 0.6f, z: 4, tag: "ScenePortal");

        // Canvases.
        Canvas main = game.MainCanvas = Screen("MainCanvas", true);
        // MainCanvas is the only top-level canvas active at start; Options, Info, Tutorial,
        // InGame, Pause, Shop, BuyingEffect and Lose begin hidden. Several button names repeat
        // (Back, Play, Retry), so Program.Click takes the first enabled one of that name it finds.
        Click("Play", main.gameObject, game.Play);
        Click("Shop", main.gameObject, game.Shop);
        Click("Info", main.gameObject, game.Info);
        Click("Options", main.gameObject, game.Options);
        Click("Exit", main.gameObject, game.exit);
        Click("Twitter", main.gameObject, game.TwitterButton);

        GameObject options = (game.OptionsCanvas = Screen("OptionsCanvas", false)).gameObject;
        Click("Quality", options, game.Quality);
        Click("Particles", options, game.Particle);
        Click("Shadows", options, game.Shdow);
        Click("Sound", options, game.Sound);
        Click("Back", options, game.Back);
        game.QualityLevelText = Label("QualityLevelText", options);
        game.ParticlesText = Label("ParticlesText", options);
        game.ShadowText = Label("ShadowText", options);
        game.SoundText = Label("SoundText", options);

        Click("Back", (game.InfoCanvas = Screen("InfoCanvas", false)).gameObject, game.Back);
        Click("Play", (game.TetorialCanvas = Screen("TetorialCanvas", false)).gameObject, game.Play);

        GameObject inGame = (game.InGameCanvas = Screen("InGameCanvas", false)).gameObject;
        HammerContoler controler = inGame.AddComponent<HammerContoler>();
        Click("Pause", inGame, game.puase);
        Click("Load", inGame, controler.Load);
        Click("Fire", inGame, controler.Fire);
        game.InGameCoins = Label("InGameCoins", inGame);
        // ScoreText carries both TextMeshPro text and an Animator. When its Scored bool turns
        // true, Change is sent 0.3 s later to its behaviours, among them the
        // AnimitionParametarsEvent set to BoolName Scored and Value false.
        GameObject scoreText = game.ScoreText = Make("ScoreText", inGame);
        game.ScoreTextPro = scoreText.AddComponent<TextMeshProUGUI>();
        scoreText.AddComponent<Animator>().AddEvent("Scored", 0.3f, "Change");
        AnimitionParametarsEvent pop = scoreText.AddComponent<AnimitionParametarsEvent>();
        pop.BoolName = "Scored";
        pop.Value = false;
        // Named Combo because Program.Status reads the Text of the object it finds by that name.
        // Its children hold the bar, the power button, the level text and the power-off image.
        GameObject comboText = Label("Combo", inGame).gameObject;
        Combo combo = comboText.AddComponent<Combo>();
        combo.ComboBar = Make("ComboBar", comboText).AddComponent<Slider>();
        combo.PowerButton = Click("Power", comboText, combo.Power);
        combo.PowerLevel = Label("PowerLevel", comboText);
        combo.PowerOffEmage = Make("PowerOff", comboText).AddComponent<Image>();
        combo.FireTornedo = tornado;
        combo.RoadBlocks = roadBlocks;
        // Num and the score popup each get a HammerNum pointing at their own Text, with limit 1.
        // The popup starts inactive until ScoreEffect.DoScoreEffect fills it in and shows it.
        Text num = Label("Num", inGame);
        HammerNum numFade = num.gameObject.AddComponent<HammerNum>();
        numFade.me = num;
        numFade.limit = 1;
        GameObject scoreEffect = Make("ScoreEffect", inGame);
        Text popup = scoreEffect.AddComponent<ScoreEffect>().Popup = Label("ScorePopup", scoreEffect, false);
        HammerNum popupFade = popup.gameObject.AddComponent<HammerNum>();
        popupFade.me = popup;
        popupFade.limit = 1;
        // Two Number objects, digit 1 and digit 2, each hold ten inactive children named 0 to 9 in
        // index order, so num[n] is the child for n.
        for (int digit = 1; digit <= 2; digit++)
        {
            GameObject digits = Make("Digit" + digit, inGame);
            Number number = digits.AddComponent<Number>();
            number.digit = digit;
            number.cam = cam;
            number.num = new GameObject[10];
            for (int n = 0; n < 10; n++) number.num[n] = Make(n.ToString(), digits, active: false);
        }
        // A tag-only anchor inside the in-game canvas.
        Make("DoubleKillEffectPosition", inGame, tag: "DoubleKillEffectPosition");

        GameObject pause = (game.PuaseCanvas = Screen("PuaseCanvas", false)).gameObject;
        // Resume calls the same game.puase as the in-game Pause button, and Mute calls the same
        // game.Sound as the options Sound button.
        Click("Resume", pause, game.puase);
        Click("Mute", pause, game.Sound);
        game.MuteText = Label("MuteText", pause);
        Click("Retry", pause, game.retry);

        GameObject shop = (game.ShopCanvas = Screen("ShopCanvas", false)).gameObject;
        GameObject shopUis = game.ShopUiS = Make("ShopUiS", shop);
        Click("Hammers", shopUis, game.HammersShop);
        Click("Back", shopUis, game.Back);
        // HammersCanvas is active but parented to the inactive ShopCanvas, so it is active in the
        // hierarchy only while the shop is.
        Canvas hammersCanvas = game.HammersCanvas = Screen("HammersCanvas", true, shop);
        GameObject hammersShop = hammersCanvas.gameObject;
        BuySystem buy = hammersShop.AddComponent<BuySystem>();
        buy.Items = hammers;
        // Prices, descriptions and names line up with hammers by index; item 0 costs nothing.
        buy.ItemPrice = new[] { 0, 100, 200, 300, 400, 500, 600, 700 };
        buy.ItemsNames = HammerNames;
        buy.ItemsNumbers = new[] { "none", "cuts in two", "swings back", "lightning", "lob", "portal", "fire", "cuts and swings back" };
        Click("Left", hammersShop, buy.LeftButton);
        Click("Right", hammersShop, buy.rightButton);
        buy.BuyButton = Click("Buy", hammersShop, buy.Buy);
        buy.EquipButton = Click("Equip", hammersShop, buy.Equip);
        // Equipped has no listener.
        buy.EquippedButton = Click("Equipped", hammersShop, null);
        Click("Clear", hammersShop, buy.Clear);
        Click("BackToShop", hammersShop, game.BackToMainShop);
        buy.Price = Label("Price", hammersShop);
        buy.CoinsText = Label("CoinsText", hammersShop);
        buy.ItemName = Label("ItemName", hammersShop);
        buy.ItemSpeed = Label("ItemSpeed", hammersShop);
        buy.ItemSpecial = Label("ItemSpecial", hammersShop);

        GameObject buying = (buy.BuyingEffectCanvas = Screen("BuyingEffectCanvas", false)).gameObject;
        BuyingEffect effect = buying.AddComponent<BuyingEffect>();
        effect.HammersShop = hammersCanvas;
        effect.Timer = 1.5f;
        effect.cam = cam;
        effect.RotatingEffect = Make("RotatingEffect", buying);

        // GameSystem does not keep LoseCanvas; LastRoadBlock receives it below, while the canvas's
        // labels and buttons are wired to GameSystem.
        GameObject lose = Screen("LoseCanvas", false).gameObject;
        game.YourCoinsText = Label("YourCoinsText", lose);
        game.CoinsText = Label("CoinsText", lose);
        game.HighCoinsText = Label("HighCoinsText", lose);
        game.newHigh = Label("newHigh", lose, false);
        game.X2button = Click("X2", lose, game.X2Ads);
        Click("Retry", lose, game.retry);

        // One object serves as both GameSystem.HammersShower and BuySystem.ItemsShower. It sits on
        // layer 9, the layer that HammerShower masks below, and starts inactive with eight
        // inactive Show models.
        GameObject shower = game.HammersShower = buy.ItemsShower = Make("HammersShower", active: false);
        shower.layer = 9;
        ObjectsShower showcase = shower.AddComponent<ObjectsShower>();
        showcase.RotSpeed = 30;
        showcase.Objects = new GameObject[8];
        for (int i = 0; i < 8; i++) showcase.Objects[i] = Model("Show" + i, shower, blank, false);

        // A 1-unit trigger at the centre, at the enemies' height of 0.6.
        GameObject lastBlock = Box(Make("LastRoadBlock", x: 0, y: 0.6f, z: 0), 1, 1, 1, true);
        LastRoadBlock last = lastBlock.AddComponent<LastRoadBlock>();
        last.myCam = cam;
        last.Wall = Make("Wall", lastBlock);
        last.DestroyedWall = Make("DestroyedWall", lastBlock, active: false);
        last.LoseCanvas = lose.GetComponent<Canvas>();

        // everything is -1, with every layer bit set; HammerShower is 1 << 9 = 512, which selects
        // only layer 9.
        game.everything = -1;
        game.HammerShower = 1 << 9;
        // Difficulty gets the enemy template and the spawner. Its four tables have five entries
        // each: StipTime and SpwnTime fall, JumpSpeed never rises, and ArmedChance100 rises from
        // first to last.
        difficulty.EnemyPrefap = enemy;
        difficulty.Spowner = spawner;
        difficulty.DiffStip = 10;
        difficulty.StipTime = new[] { 2f, 1.7f, 1.4f, 1.2f, 1f };
        difficulty.JumpSpeed = new[] { 0.4f, 0.35f, 0.3f, 0.3f, 0.25f };
        difficulty.ArmedChance100 = new[] { 5, 10, 20, 30, 40 };
        difficulty.SpwnTime = new[] { 4f, 3.4f, 2.8f, 2.3f, 1.8f };
    }
}
