/*
 * Builds every scene of the game in code. Register gives each builder its build index in
 * registration order, so Splash is 0 and Level1 is 5, and the host calls a builder each time that
 * scene loads. The builders create objects through small helpers, each making one named object
 * under an optional parent and adding at most one component. They then fill the scripts' public
 * fields and hook button listeners to script methods. Builders run while Host.building is set, so
 * no script wakes during construction, and every field assigned here is in place before Awake and
 * Start run.
 */
using System;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, as its scene file would: the objects the scripts' fields name, wired,
/// with buttons calling the scripts' public methods. Clips, animations and art are blank
/// placeholders with readable names.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the scenes in build order.</summary>
    public static void Register()
    {
        // The order of these calls fixes the indices that numeric scene loads use; names serve
        // loads by name.
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene("MainMenu", MainMenu);
        Host.RegisterScene("LevelSelection", LevelSelection);
        Host.RegisterScene("BikeSelection", BikeSelection);
        Host.RegisterScene("GamePromotion", GamePromotion);
        Host.RegisterScene("Level1", Level1);
    }

    /// <summary>
    /// The tag and parent are set before SetActive. An object built inactive stays hidden from
    /// GameObject.Find and the text screen until a script activates it or an active ancestor.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // Scripts tell colliders apart by these tags; CheckPoint, for example, reacts only to
        // "Player" or "Bike".
        var g = new GameObject(name) { tag = tag };
        if (parent) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Places the object on the ground plane at y 0, with x and z as given.
    /// </summary>
    static GameObject At(GameObject g, float x, float z)
    {
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    static Text Label(string name, GameObject parent, string text, bool active = true)
    {
        Text label = Obj(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Btn(string name, GameObject parent, Action<GameObject> onClick, bool active = true)
    {
        GameObject g = Obj(name, parent, active);
        // The listener hands the button's own object to the handler, so one handler shared by
        // several buttons receives the pressed one.
        g.AddComponent<Button>().onClick.AddListener(() => onClick(g));
        return g;
    }

    /// <summary>
    /// The BoxCollider is what Host.Enter and Exit need: a trigger without a collider never
    /// receives trigger messages.
    /// </summary>
    static GameObject Trigger(string name, GameObject parent, bool active = true, string tag = "Untagged")
    {
        GameObject g = Obj(name, parent, active, tag);
        g.AddComponent<BoxCollider>();
        return g;
    }

    static GameObject Actor(string name, GameObject parent, bool active = true)
    {
        GameObject g = Obj(name, parent, active);
        g.AddComponent<Animator>();
        return g;
    }

    /// <summary>
    /// Cameras start inactive unless the caller passes true, as the player camera and the first
    /// cut-scene camera do.
    /// </summary>
    static GameObject Camera(string name, GameObject parent, bool active = false)
    {
        GameObject g = Obj(name, parent, active);
        g.AddComponent<Camera>();
        return g;
    }

    /// <summary>
    /// One blank clip per name, in the given order; scripts take their clips by array position.
    /// </summary>
    static AudioClip[] Clips(params string[] names) => Array.ConvertAll(names, n => new AudioClip(n));

    static void Splash()
    {
        // Only Splash creates the AudioManager; its Awake keeps it across later scene loads.
        GameObject audio = Obj("AudioManager");
        AudioManager manager = audio.AddComponent<AudioManager>();
        // Order matters: slot 0 (Effects) plays the one-shot sounds and slot 1 (Music) the
        // background clip.
        manager.adSource = new[] { Obj("Effects", audio).AddComponent<AudioSource>(), Obj("Music", audio).AddComponent<AudioSource>() };
        // The clips are assigned by index below, so their order must match the field order.
        AudioClip[] clips = Clips("click", "select", "level complete", "type", "music");
        manager.buttonClip = clips[0];
        manager.buttonClip1 = clips[1];
        manager.levelCompleteClip = clips[2];
        manager.txtWriteClip = clips[3];
        manager.bgMusicClip = clips[4];

        GameObject splash = Obj("Splash");
        splash.AddComponent<SplashScene>();
        Label("Title", splash, "Police Motorbike Chase");
    }

    static void MainMenu()
    {
        Obj("UserPreferences").AddComponent<UserPreferences>();
        GameObject menu = Obj("Menu");
        mmManager mm = menu.AddComponent<mmManager>();
        // All six menu buttons, and the Yes, No and Accept buttons below, share one handler that
        // receives the pressed object.
        foreach (string name in new[] { "Play", "More", "Rate", "Exit", "FreeCoins", "Privacy" })
            Btn(name, menu, mm._OnButtonPress);
        // Both panels start inactive, so their buttons cannot be clicked by name until a script
        // shows the panel.
        mm.exitPanel = Obj("ExitPanel", menu, false);
        Label("Question", mm.exitPanel, "Do you really want to leave?");
        Btn("Yes", mm.exitPanel, mm._OnButtonPress);
        Btn("No", mm.exitPanel, mm._OnButtonPress);
        mm.privacy = Obj("PrivacyPanel", menu, false);
        Label("Policy", mm.privacy, "Privacy policy");
        Btn("Accept", mm.privacy, mm._OnButtonPress);
    }

    static void LevelSelection()
    {
        VariableIntilize init = Obj("LevelSelection").AddComponent<VariableIntilize>();
        GameObject panel = Obj("LevelPanel", init.gameObject);
        LevelManager lm = panel.AddComponent<LevelManager>();
        lm.levelObj = new[] { Obj("Page1", panel), Obj("Page2", panel) };
        lm.level = new GameObject[10];
        lm.lockImg = new GameObject[10];
        lm.replaceImage = new GameObject[10];
        // There are ten level buttons, five per page: i / 5 picks the page, so Level7 (i = 6) sits
        // on Page2.
        for (int i = 0; i < 10; i++)
        {
            // A per-iteration copy: capturing the shared loop variable i would make every button
            // call OnClickLevel(10).
            int level = i + 1;
            lm.level[i] = Btn("Level" + level, lm.levelObj[i / 5], _ => lm.OnClickLevel(level));
            // Each level button gets its own Locked and Selected child. All ten share those names,
            // so Find returns the first active one.
            lm.lockImg[i] = Obj("Locked", lm.level[i]);
            lm.lockImg[i].AddComponent<Image>();
            lm.replaceImage[i] = Obj("Selected", lm.level[i]);
            lm.replaceImage[i].AddComponent<Image>();
        }
        // The arrows pass 0 for left and 1 for right to the same method.
        lm._left = Btn("Left", panel, _ => lm.OnButtonEvent(0));
        lm._right = Btn("Right", panel, _ => lm.OnButtonEvent(1));
        lm._next = Btn("Next", panel, _ => lm.NextButton());
        Btn("Back", panel, _ => lm.BackButton());
        Btn("UnlockLevel", panel, _ => lm._OnSingleLevelUnLoack());

        // The loading panel starts hidden with an empty bar. LevelManager and VariableIntilize
        // both refer to this one object.
        GameObject loadingPanel = Obj("LoadingPanel", init.gameObject, false);
        Label("Caption", loadingPanel, "Loading...");
        Loading loading = loadingPanel.AddComponent<Loading>();
        loading.bar = Obj("Bar", loadingPanel).AddComponent<Image>();
        loading.bar.fillAmount = 0;
        lm.loading = loadingPanel;
        init.Obj = new[] { panel, loadingPanel };
    }

    static void BikeSelection()
    {
        GameObject shop = Obj("BikeShop");
        BikePurchase bp = shop.AddComponent<BikePurchase>();
        // vehicles, buys and the four arrays filled below are parallel, so index i is vehicle i in
        // each. Buy3 calls BuyWeapon3 on InterceptorBike.
        string[] vehicles = { "PoliceBike", "PatrolBike", "InterceptorBike", "PoliceCar", "PoliceTruck" };
        Action[] buys = { bp.BuyWeapon1, bp.BuyWeapon2, bp.BuyWeapon3, bp.BuyWeapon4, bp.BuyWeapon5 };
        bp.Weapon = new GameObject[5];
        bp.cashtxt = new Text[5];
        bp.buy = new Button[5];
        bp.wDetail = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // The local copy gives each listener its own action; capturing i would leave every
            // button holding index 5 when clicked.
            Action buy = buys[i];
            // Only the first vehicle starts visible.
            bp.Weapon[i] = Obj(vehicles[i], shop, i == 0);
            bp.cashtxt[i] = Label("Price" + (i + 1), shop, "");
            bp.buy[i] = Btn("Buy" + (i + 1), shop, _ => buy()).GetComponent<Button>();
            // The details are derived from the index: i = 2 gives "InterceptorBike: speed 4,
            // armour 3".
            bp.wDetail[i] = Label("Details" + (i + 1), shop, vehicles[i] + ": speed " + (i + 2) + ", armour " + (i + 1)).gameObject;
        }
        bp.left = Btn("Left", shop, _ => bp._OnLeftButton());
        bp.right = Btn("Right", shop, _ => bp._OnRightButton());
        bp.nextbutton = Btn("Next", shop, _ => bp.NextButton());
        Btn("Back", shop, _ => bp.BackButton());
        Btn("FreeCash", shop, _ => bp._OnRewardVideo());
        // The not-enough-cash panel starts hidden, and its Cross button with it.
        bp._shop = Obj("ShopPanel", shop, false);
        Label("Message", bp._shop, "Not enough cash");
        Btn("Cross", bp._shop, _ => bp.OnCross());
        bp.totalCash = Label("Cash", shop, "");
        // cashCalculate sits on the same object as the total-cash label.
        bp.totalCash.gameObject.AddComponent<cashCalculate>();
    }

    static void GamePromotion()
    {
        GameObject promo = Obj("Promotion");
        GamePromotion gp = promo.AddComponent<GamePromotion>();
        Label("Offer", promo, "Try our other police game!");
        Btn("Play", promo, _ => gp.OnPlay());
        Btn("Later", promo, _ => gp.OnLater());
    }

    static void Level1()
    {
        // The one scene named Level1 holds all ten missions. LevelHandler's three arrays have ten
        // slots, one per mission, filled by BuildLevel.
        LevelHandler lh = Obj("LevelHandler").AddComponent<LevelHandler>();
        // The Player is a tagged trigger, so it has the collider that checkpoints and other
        // triggers need when it enters them.
        lh._player = Trigger("Player", null, true, "Player");
        lh._player.AddComponent<vThirdPersonController>();
        lh._player.AddComponent<vLockOnShooter>();
        // Arrow must remain the Player's first child: BuildCity reads it back with GetChild(0).
        GameObject arrow = Obj("Arrow", lh._player, true, "Arrow");
        arrow.AddComponent<ArrowLookAt>();
        foreach (string part in new[] { "Body", "Helmet", "Pistol", "Radio", "Badge", "Handcuffs" }) Obj(part, lh._player);
        // The player camera starts active; the bike camera below starts inactive.
        lh._playerCamera = Camera("PlayerCamera", null, true);
        lh._playerCamera.AddComponent<vThirdPersonCamera>();
        lh._playerUI = Obj("PlayerUI");
        lh._playerExtraUIElemnet = Obj("PlayerExtraUI");
        lh._Bike = Trigger("Bike", null, true, "Bike");
        lh._Bike.AddComponent<Rigidbody>();
        Obj("BikeArrow", lh._Bike, true, "Arrow").AddComponent<ArrowLookAt1>();
        lh._BikeMan = Actor("Rider", lh._Bike);
        // The bike UI starts hidden. Both UIs get a button named Pause, and Find returns the one
        // in whichever UI is active.
        lh._BikeUI = Obj("BikeUI", null, false);
        lh._BikeCamera = Camera("BikeCamera", null);
        BikeCamera bikeCamera = lh._BikeCamera.AddComponent<BikeCamera>();
        // Both police lights start off; BikeCamera.PoliceLightSwitch turns them on.
        bikeCamera.policeLights = new[] { Obj("RedLight", lh._BikeCamera, false), Obj("BlueLight", lh._BikeCamera, false) };
        lh._level = new GameObject[10];
        lh._pSP = new Transform[10];
        lh._hSP = new Transform[10];
        // Missions are numbered 1 to 10 and stored at index number - 1.
        for (int i = 0; i < 10; i++) BuildLevel(lh, i + 1);

        GamePlayController gpc = Obj("GamePlay").AddComponent<GamePlayController>();
        GameObject hud = gpc.gameObject;
        gpc.lblTime = Label("Timer", hud, "");
        // Set to an empty array, so the controller has no extra UI elements to iterate.
        gpc.UIElement = new GameObject[0];
        Btn("Pause", lh._playerUI, _ => gpc.OnPause());
        Btn("Pause", lh._BikeUI, _ => gpc.OnPause());
        // The Mount button lives in the player's extra UI and asks LevelHandler for controller 1.
        gpc._MountButton = Btn("Mount", lh._playerExtraUIElemnet, _ => lh._OnControllerSwitch(1));
        gpc._bikeSoundEffects = Obj("BikeSounds", lh._Bike);
        gpc._bikeSoundEffects.AddComponent<AudioSource>();

        gpc.objectivePanel = Obj("ObjectivePanel", hud);
        gpc.objectivePanel.AddComponent<Image>();
        UITextTypeWriter writer = Label("Story", gpc.objectivePanel, "").gameObject.AddComponent<UITextTypeWriter>();
        // The OK button under the story text starts hidden; the objective panel itself starts
        // visible.
        writer.OkButton = Btn("OK", gpc.objectivePanel, _ => gpc.OKButton(), false);

        // The pause, fail and complete panels all start hidden. Their Restart and MainMenu buttons
        // share names, so a click by name reaches the copy on the panel currently shown.
        gpc.pausePanel = Obj("PausePanel", hud, false);
        Label("Title", gpc.pausePanel, "Paused");
        Btn("Resume", gpc.pausePanel, _ => gpc.OnResume());
        Btn("Restart", gpc.pausePanel, _ => gpc.OnRestart());
        Btn("MainMenu", gpc.pausePanel, _ => gpc.MainMenu());

        gpc.gFailPanel = Obj("FailPanel", hud, false);
        Label("Title", gpc.gFailPanel, "Mission failed");
        Btn("Restart", gpc.gFailPanel, _ => gpc.OnRestart());
        Btn("MainMenu", gpc.gFailPanel, _ => gpc.MainMenu());

        gpc.gCompletePanel = Obj("CompletePanel", hud, false);
        Label("Title", gpc.gCompletePanel, "Mission complete: +750 $");
        gpc._next = Btn("NextLevel", gpc.gCompletePanel, _ => gpc.NextLevel());
        Btn("MainMenu", gpc.gCompletePanel, _ => gpc.MainMenu());
        // The handler looks up RateButton at click time, so adding the component on the next line
        // is early enough.
        GameObject rateGame = Btn("RateGame", gpc.gCompletePanel, g => g.GetComponent<RateButton>().RateButtonClick());
        rateGame.AddComponent<RateButton>();

        gpc.RateDialog = Obj("RateDialog", hud, false);
        RateUsScript rate = gpc.RateDialog.AddComponent<RateUsScript>();
        Label("Question", gpc.RateDialog, "Enjoying the chase? Rate us!");
        Btn("Later", gpc.RateDialog, _ => rate.Later());
        Btn("Rate", gpc.RateDialog, _ => rate.Rate());
        Btn("Never", gpc.RateDialog, _ => rate.Never());

        gpc.loading = Obj("LoadingScreen", hud, false);
        Label("Caption", gpc.loading, "Loading...");

        Obj("FadeCamera").AddComponent<FadeCamerScript>();
        // BuildCity runs last because it reads the Player's children.
        BuildCity(lh);
    }

    static void BuildLevel(LevelHandler lh, int number)
    {
        GameObject level = Obj("Mission" + number);
        lh._level[number - 1] = level;
        // Spawn points follow the mission number: mission 3 puts the player at (0, 0, 3) and the
        // bike at (3, 0, 3).
        lh._pSP[number - 1] = At(Obj("PlayerSpawn", level), 0, number).transform;
        lh._hSP[number - 1] = At(Obj("BikeSpawn", level), 3, number).transform;
        // Constant.enemyArr holds the enemy count per mission. Enemies stand 10 apart on z = 40,
        // the first at x = 10. Names restart at Enemy1 in every mission, so Find returns the
        // earliest active mission's enemy.
        for (int i = 1; i <= Constant.enemyArr[number - 1]; i++)
            At(Trigger("Enemy" + i, level, true, "Enemy"), 10 * i, 40).AddComponent<EnemyHealth>();

        GameObject checkpoints = Obj("Checkpoints", level);
        CheckPoinCounter counter = checkpoints.AddComponent<CheckPoinCounter>();
        counter.checkpointArr = new GameObject[3];
        // Three checkpoints at x = -20, 0 and 20 and z = 50, 100 and 150 (i = 0 gives (-20, 50)),
        // ahead of the Finish at z = 200.
        for (int i = 0; i < 3; i++)
        {
            counter.checkpointArr[i] = At(Trigger("Checkpoint" + (i + 1), checkpoints), 20 * i - 20, 50 * (i + 1));
            counter.checkpointArr[i].AddComponent<CheckPoint>();
        }
        At(Trigger("Finish", level), 0, 200).AddComponent<LevelCompleteCalling>();
        MountButtonAnimation mount = Trigger("MountPoint", level).AddComponent<MountButtonAnimation>();
        // Every mission gets a mount point with a dismount spawn at (5, 0, 100).
        mount._playerSpownPoint1 = At(Obj("DismountSpawn", level), 5, 100);

        // Only missions 1, 2, 4, 5, 6, 8 and 10 have cut scenes; the rest get none.
        switch (number)
        {
            case 1:
                // This cut scene is not a trigger, and unlike the others it keeps its actors and
                // its active camera as its own children.
                Level1CutScene first = CutScene("Level1CutScene", level, false).AddComponent<Level1CutScene>();
                first._button = Btn("Goodbye", first.gameObject, _ => first.OnButtinClick());
                first.girl = Actor("Daughter", first.gameObject);
                first.policeman = Actor("Policeman", first.gameObject);
                Camera("CutSceneCamera", first.gameObject, true);
                first.clip = Clips("mom says goodbye", "baby laughs", "baby says bye");
                break;
            case 2:
                Level2CutScene briefing = CutScene("Level2CutScene", level, false).AddComponent<Level2CutScene>();
                briefing.officer = Actor("Officer", briefing.gameObject);
                briefing.policeman = Actor("Policeman", briefing.gameObject);
                briefing.clip = Clips("briefing", "salute");
                // In the arrest scene the cop and the seated thief start inactive, while the
                // victim and the thief start visible.
                Level2CutScene1 arrest = CutScene("Level2CutScene1", level, true).AddComponent<Level2CutScene1>();
                arrest._camera = Camera("ArrestCamera", level);
                arrest._cop = Actor("Cop", level, false);
                arrest.girl = Actor("Victim", level);
                arrest.men = Actor("Thief", level);
                arrest.Seatingmen = Actor("SeatedThief", level, false);
                arrest.clip = Clips("you are under arrest");
                break;
            case 4:
                Level4CutScene talk = CutScene("Level4CutScene", level, true).AddComponent<Level4CutScene>();
                talk._camera = Camera("TalkCamera", level);
                talk.girl = Actor("Witness", level, false);
                talk.men = Actor("Shopkeeper", level, false);
                talk.clip = Clips("witness talks", "shopkeeper talks");
                CutScene("Level4CutScene1", level, true).AddComponent<Level4CutScene1>();
                break;
            case 5:
                Level5CutScene chase = CutScene("Level5CutScene", level, true).AddComponent<Level5CutScene>();
                chase._camera = Camera("ChaseCamera", level);
                chase._cop = Actor("Cop", level, false);
                chase.girl = Actor("Victim", level);
                chase.men = Actor("Robber", level);
                chase.clip = Clips("stop right there");
                break;
            case 6:
                // The intro is a plain object with no collider, so no Enter command can reach it,
                // and it takes a single clip rather than an array.
                Level6CutScene1 intro = Obj("Level6CutScene1", level).AddComponent<Level6CutScene1>();
                intro._camera = Camera("IntroCamera", level);
                intro.clip = new AudioClip("radio call");
                Level6CutScene2 help = CutScene("Level6CutScene2", level, true).AddComponent<Level6CutScene2>();
                help._camera = Camera("HelpCamera", level);
                help._policeMan = Actor("InjuredOfficer", level, false);
                help.clip = new AudioClip("officer down");
                break;
            case 8:
                Level8CutScene meet = CutScene("Level8CutScene", level, true).AddComponent<Level8CutScene>();
                meet._camera = Camera("MeetCamera", level);
                meet.girl = Actor("Informer", level, false);
                meet.men = Actor("Detective", level, false);
                meet.clip = Clips("informer talks", "detective talks");
                break;
            case 10:
                Level10CutScene boss = CutScene("Level10CutScene", level, true).AddComponent<Level10CutScene>();
                boss._camera = Camera("BossCamera", level);
                boss._cop = Actor("Cop", level, false);
                boss.girl = Actor("Hostage", level);
                boss.men = Actor("Boss", level);
                boss.clip = Clips("hands up");
                Level10CutScene1 last = CutScene("Level10CutScene1", level, true).AddComponent<Level10CutScene1>();
                last._camera = Camera("LastCamera", level);
                last._cop = Actor("Sergeant", level, false);
                last.girl = Actor("Accomplice", level);
                last.men = Actor("Driver", level);
                last.clip = Clips("game over for you");
                break;
        }
    }

    /// <summary>
    /// Every cut scene gets an AudioSource; trigger true adds the BoxCollider so entering it can
    /// start the scene.
    /// </summary>
    static GameObject CutScene(string name, GameObject level, bool trigger)
    {
        GameObject g = trigger ? Trigger(name, level) : Obj(name, level);
        g.AddComponent<AudioSource>();
        return g;
    }

    // The parts of the level shared by every mission: pickup, barrier, arrow hider, bonus
    // checkpoint and the traffic car on its waypoints.
    static void BuildCity(LevelHandler lh)
    {
        GameObject pickup = Trigger("Pickup", null);
        pickup.AddComponent<AudioSource>();
        // The pickup gets both an AudioSource and the clip CollectIdem plays through it.
        pickup.AddComponent<CollectIdem>().clip = new AudioClip("pickup");
        Obj("Medkit", pickup);

        GameObject barrier = Obj("Barrier");
        // The barrier's animation has a single state, BarrierAnima, of one second; the gate
        // trigger's RotateObject refers to the barrier.
        barrier.AddComponent<Animation>().AddState("BarrierAnima", 1f);
        Trigger("BarrierGate", null).AddComponent<RotateObject>().obj1 = barrier;

        Trigger("ArrowHider", null).AddComponent<HideArrowScript>()._arrow = lh._player.transform.GetChild(0).gameObject;

        // The bonus checkpoint starts inactive; EnableCheckPoint holds it.
        Obj("BonusCheckpointSwitch").AddComponent<EnableCheckPoint>().obc = Obj("BonusCheckpoint", null, false);

        GameObject route = Obj("Waypoints");
        // Four waypoints on the corners of a 20-unit square, in order: (0, 0), (20, 0), (20, 20),
        // (0, 20) in x and z.
        for (int i = 0; i < 4; i++) At(Obj("Waypoint" + (i + 1), route), i == 1 || i == 2 ? 20 : 0, i >= 2 ? 20 : 0);
        GameObject car = Trigger("TrafficCar", null, true, "Traffic");
        car.AddComponent<NavMeshAgent>();
        NavMeshTrafficAI ai = car.AddComponent<NavMeshTrafficAI>();
        ai.wpp = route;
        ai.waypoints = new GameObject[4];
        Obj("FrontWheel", car).AddComponent<SWSWheelRotation>();
        Obj("RearWheel", car).AddComponent<SWSWheelRotation>();
    }
}
