// Builds the game's main scene on the stand-in for Unity, as the engine would load it: blank
// placeholders for art and prefabs, the scripts with their inspector fields set, and the buttons
// and sliders wired as the scene wires them. It sets values only; the scripts do the work.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A name-keyed registry of the objects Build creates, plus the helpers that create them; Program
/// reaches scripts, texts and buttons through it by the names used here.
/// </summary>
public class Scene
{
    /// <summary>
    /// Obj writes each object under its name, so a repeated name keeps only the last one: all 16
    /// levels make a "Finish", and objects["Finish"] ends up as Level16's.
    /// </summary>
    public Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public GameObject this[string name] { get { return objects[name]; } }
    /// <summary>
    /// Gives null when the named object exists but has no component of type T, since
    /// GameObject.GetComponent returns null then.
    /// </summary>
    public T Get<T>(string name) where T : Component { return objects[name].GetComponent<T>(); }
    /// <summary>
    /// Hands the Button on the named object to Host.Press; the name must be one passed to Btn or
    /// given a Button by hand, as ShopEnterButton and BinaryCubesButton are.
    /// </summary>
    public void Press(string button) { Host.Press(Get<Button>(button)); }

    /// <summary>
    /// Tag and active flag are set before parenting; with worldPositionStays false the child keeps
    /// localPosition zero, so it sits at its parent's origin until a caller moves it.
    /// </summary>
    GameObject Obj(string name, GameObject parent, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.SetActive(active);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        objects[name] = go;
        return go;
    }

    /// <summary>
    /// Returns the added component, not the object; callers that need the object go through
    /// .gameObject or the registry.
    /// </summary>
    T Add<T>(string name, GameObject parent, string tag = "Untagged", bool active = true) where T : Component, new()
    {
        return Obj(name, parent, tag, active).AddComponent<T>();
    }

    /// <summary>
    /// Listeners are added in the order passed, so a button wired with several calls, such as
    /// PlayButton, lists them in the sequence the scene wires them.
    /// </summary>
    Button Btn(string name, GameObject parent, params UnityEngine.Events.UnityAction[] calls)
    {
        Button b = Add<Button>(name, parent);
        foreach (UnityEngine.Events.UnityAction call in calls) b.onClick.AddListener(call);
        return b;
    }

    public static Scene Load()
    {
        Scene s = new Scene();
        s.Build();
        return s;
    }

    /// <summary>
    /// Steps are ordered by dependency: lookups by name such as Get&lt;Text&gt;("BuyRVText") or
    /// this["Level16Panel"] only succeed because the loops and panels that make those names ran
    /// earlier.
    /// </summary>
    void Build()
    {
        // PREFABS AND RESOURCES
        GameObject bags = Obj("Bags", null, "Bags");
        // Four boxes in a 2x2 grid: i % 2 - 0.5 gives x of -0.5 or 0.5 and integer i / 2 - 0.5
        // gives z of -0.5 or 0.5, so Box0 is at (-0.5, 0.5, -0.5) and Box3 at (0.5, 0.5, 0.5).
        for (int i = 0; i < 4; i++)
        {
            GameObject box = Obj("Box" + i, bags, "SingleBagTag");
            box.transform.localPosition = new Vector3(i % 2 - 0.5f, 0.5f, i / 2 - 0.5f);
            box.AddComponent<Collider>();
            box.AddComponent<Rigidbody>();
            box.AddComponent<BoxTrigger>();
        }
        // Registered under "Bags", the name SpawnVehicles.OnClickSpawn passes to Resources.Load
        // when it drops the load onto the truck.
        Host.Prefab(bags, "Bags");

        for (int n = 1; n <= 16; n++)
        {
            GameObject level = Obj("Level" + n, null, "Level");
            string[] triggers = { "Finish", "ShopTrigger", "FinishGameTrigger", "BottomTrigger", "FanForce", "FanForceForward", "RBFallTrigger" };
            for (int i = 0; i < triggers.Length; i++)
            {
                // Each trigger takes its own name as tag and stands at local x 12.5; Finish (i =
                // 0) is at z 100 and the rest at 20 + 10i, so ShopTrigger is at 30 and
                // RBFallTrigger at 80.
                Add<Collider>(triggers[i], level, triggers[i]).transform.localPosition = new Vector3(12.5f, 0f, i == 0 ? 100f : 20f + 10f * i);
            }
            Add<Rigidbody>("RBFallRecipent", level, "RBFallRecipent").useGravity = false;
            Host.Prefab(level, "Level" + n);
        }

        // Array order is the vehicle index SpawnVehicles uses and must match the names array
        // below: button i spawns Vehicles[i], so the Mini button spawns the Pickup body.
        GameObject[] vehicles = {
            Host.Prefab(Obj("Semi", null, "BeforeSemi")), Host.Prefab(Obj("Pickup", null, "MiniMesh")),
            Host.Prefab(Obj("RV", null, "RVTag")), Host.Prefab(Obj("Limo", null, "LimoTag")),
            Host.Prefab(Obj("TheWing", null, "TheWingTag")) };

        GameObject tile = Obj("Tile", null, "TerrainTile");
        Vector3[] vertices = new Vector3[121];
        // An 11 by 11 grid: i % 11 - 5 gives x and integer i / 11 - 5 gives z, both from -5 to 5,
        // so vertex 0 is (-5, 0, -5), vertex 120 is (5, 0, 5) and the tile is 10 wide, matching
        // GenerateInfinite's default planeSize.
        for (int i = 0; i < 121; i++) vertices[i] = new Vector3(i % 11 - 5, 0f, i / 11 - 5);
        // Copies of the tile made by Instantiate keep pointing at this one Mesh, since it lies
        // outside the copied hierarchy; a copy gets its own mesh only when its MeshFilter.mesh is
        // first read.
        tile.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "Plane", vertices = vertices };
        tile.AddComponent<GenerateTerrain>().tree = Host.Prefab(Obj("Tree", null));
        Host.Prefab(tile);

        // TRUCK
        GameObject truck = Obj("Truck", null, "PlayerVehicle");
        // The x of 12.5 is the same as the level triggers' local x.
        truck.transform.position = new Vector3(12.5f, 0f, -11f);
        // Position and rotation stay frozen until SpawnVehicles sets the constraints to None after
        // placing a body.
        truck.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
        // The bed sits at local (0, 1, -2); with the truck unrotated, BagOffset (0, 1.5, -2) below
        // drops the bags half a unit above it.
        Add<Collider>("TruckBed", truck, "TruckBed").transform.localPosition = new Vector3(0f, 1f, -2f);
        string[] wheels = { "FL", "FR", "RR", "RL" };
        for (int i = 0; i < 4; i++)
        {
            // Layout follows the FL, FR, RR, RL order: i 0 and 3 are the left side at x -1, i 0
            // and 1 the front at z 1.5, so RL (i = 3) is at (-1, -0.5, -1.5).
            Vector3 at = new Vector3(i == 0 || i == 3 ? -1f : 1f, -0.5f, i < 2 ? 1.5f : -1.5f);
            WheelCollider wheel = Add<WheelCollider>("WheelC" + wheels[i], truck, "WheelC" + wheels[i]);
            wheel.transform.localPosition = at;
            wheel.suspensionDistance = 0.3f;
            Obj("WheelM" + wheels[i], truck, "WheelM" + wheels[i]).transform.localPosition = at;
        }
        Add<ParticleSystem>("CarParticle", truck, "CarParticle");
        Add<ParticleSystem>("BubbleParticle", truck, "BubbleParticle");
        Add<ParticleSystem>("PlayerTrail", truck, "PlayerTrail");
        Add<AudioSource>("HitSound", truck);
        Obj("CenterOfMass", truck).transform.localPosition = new Vector3(0f, -0.3f, 0f);
        Obj("MainCamera", null, "MainCamera");
        Add<AudioSource>("Music", null);
        Add<ParticleSystem>("Explosion1", null);
        Add<ParticleSystem>("Explosion2", null);
        Add<MeshRenderer>("DeliveryGuyText2", null).enabled = false;
        Add<BoxAmount>("BoxCount", null, "BoxCount");

        // TITLE CANVAS
        GameObject title = Obj("TitleCanvas", null, "TitleCanvasTag");
        title.AddComponent<Canvas>();
        Add<Text>("TitleCredits", title);
        Add<Text>("BestDistance", title);
        GameObject destroyWindow = Obj("DestroyWindow", title, "Untagged", false);
        GameObject restartNotify = Obj("RestartNotify", title, "Untagged", false);
        GameObject removePanel = Obj("RemoveUpgradesPanel", title, "Untagged", false);
        Obj("DevAgreementPane", title);

        // GAME CANVAS
        GameObject game = Obj("GameCanvas", null, "GameCanvasTag");
        game.AddComponent<Canvas>();
        Add<Text>("MoneyText", game, "MoneyText");
        GameObject distancePanel = Obj("DistancePanel", game);
        Add<Text>("DistanceText", distancePanel);
        GameObject upgrades = Obj("Upgrades", game);
        // Value labels only; the upgrade buttons join the same parent later, once Drive exists.
        foreach (string label in new[] { "SpeedValue", "SuspValue", "WheelSValue", "ProValue", "TorqueValue" }) Add<Text>(label, upgrades);
        Slider scale = Add<Slider>("ScaleSlider", upgrades, "ScaleSlider");
        // The size slider starts at 1; its listener to Drive.SliderScale is added only after this
        // assignment.
        scale.value = 1f;
        GameObject shopEnter = Obj("ShopEnterButton", game, "Untagged", false);
        GameObject shopPanel = Obj("ShopPanel", game, "Untagged", false);
        Obj("Level5Panel", shopPanel, "Untagged", false);
        Obj("Level16Panel", shopPanel, "Untagged", false);
        Add<Text>("BinaryCubesButtonText", Obj("BinaryCubesButton", shopPanel));
        GameObject congratulate = Obj("CongratulateAdWin", game, "Untagged", false);
        GameObject pausePanel = Obj("PausePanel", game, "Untagged", false);
        GameObject transition = Obj("TransitionPanel", game, "Untagged", false);
        GameObject creditsEndless = Obj("CreditsEndlessText", game, "Untagged", false);

        GameObject loser = Obj("LoserCanvas", null, "LoserCanvasTag");
        // The object stays active, so FindWithTag can still reach it, but its Canvas starts
        // disabled.
        loser.AddComponent<Canvas>().enabled = false;

        GameObject fog = Obj("FogBG", null, "Untagged", false);
        fog.AddComponent<FogBGUpdate>().PlayerCar = truck;
        fog.GetComponent<FogBGUpdate>().enabled = false;
        GameObject landscape = Obj("LandscapeGen", null, "Untagged", false);
        // The endless generator's template is the Tile built above, with GenerateTerrain and the
        // shared plane mesh.
        landscape.AddComponent<GenerateInfinite>().plane = tile;

        // LEVEL SELECT
        GameObject levelScreen = Obj("LevelSelectScreen", null, "Untagged", false);
        GameObject grid = Obj("ButtonGrid", levelScreen);
        LevelSelect levelSelect = title.AddComponent<LevelSelect>();
        levelSelect.LevelSelectScreen = levelScreen;
        levelSelect.ButtonGrid = grid.transform;
        // Starts empty; the level-button loop below adds one entry per level.
        levelSelect.LevelList = new List<LevelSelect.Level>();
        OnClickLS onClickLS = title.AddComponent<OnClickLS>();
        onClickLS.LevelSelectScreen = levelScreen;

        // VEHICLE SELECT
        GameObject vselect = Obj("VSelectPanel", null, "Untagged", false);
        EnableThis showVSelect = vselect.AddComponent<EnableThis>();
        SpawnVehicles spawn = vselect.AddComponent<SpawnVehicles>();
        spawn.Vehicles = vehicles;
        // Added to the truck's world position at spawn: with the truck still at (12.5, 0, -11),
        // the bags appear at (12.5, 1.5, -13).
        spawn.BagOffset = new Vector3(0f, 1.5f, -2f);
        CanvasDisable canvasDisable = vselect.AddComponent<CanvasDisable>();
        canvasDisable.canvas = title.GetComponent<Canvas>();
        canvasDisable.VSelectPanel = vselect;
        Obj("VSelInfoScreen", vselect);
        GameObject adDone = Obj("AdDonePanel", vselect, "Untagged", false);
        GameObject adNotShown = Obj("AdNotShownPanel", vselect, "Untagged", false);
        VSelectNext next = vselect.AddComponent<VSelectNext>();
        string[] names = { "Semi", "Mini", "RV", "Limo", "TheWing" };
        // buys gets entries only for indexes 2 to 4; Semi and Mini have no buy button, so buys[0]
        // and buys[1] stay null.
        GameObject[] picks = new GameObject[5], texts = new GameObject[5], images = new GameObject[5], buys = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // A for-loop variable is shared by every iteration, so capturing i directly would
            // leave each lambda with the final value 5; the copy gives each button its own index.
            int vehicle = i;
            picks[i] = Btn(names[i] + "Button", vselect, () => spawn.OnClickSpawn(vehicle), canvasDisable.PanelDisable).gameObject;
            picks[i].tag = "VSelectButton";
            // Only Semi and Mini (i < 2) start interactable; BuyVehicle below is given the other
            // three buttons.
            picks[i].GetComponent<Button>().interactable = i < 2;
            texts[i] = Obj(names[i] + "Text", vselect, "VSelectText");
            images[i] = Add<Image>(names[i] + "Image", vselect, "VSelectImage").gameObject;
            if (i >= 2)
            {
                buys[i] = Obj("Buy" + names[i] + "Button", vselect, "VSelectBuyButton");
                Add<Text>("Buy" + names[i] + "Text", buys[i]);
            }
            // Only the Semi's pick button, text and image start shown and every buy button starts
            // hidden; VSelectNext, given all of them below, pages through the rest.
            picks[i].SetActive(i == 0);
            texts[i].SetActive(i == 0);
            images[i].SetActive(i == 0);
            if (i >= 2) buys[i].SetActive(false);
        }
        next.SemiButton = picks[0]; next.MiniButton = picks[1]; next.RVButton = picks[2]; next.LimoButton = picks[3]; next.TheWingButton = picks[4];
        next.SemiText = texts[0]; next.MiniText = texts[1]; next.RVText = texts[2]; next.LimoText = texts[3]; next.TheWingText = texts[4];
        next.SemiImage = images[0]; next.MiniImage = images[1]; next.RVImage = images[2]; next.LimoImage = images[3]; next.TheWingImage = images[4];
        next.BuyRVButton = buys[2]; next.BuyLimoButton = buys[3]; next.BuyTheWingButton = buys[4];
        next.currentBuyButton = buys[2];
        // Next passes 0 and Previous passes 1 to the same handler.
        Btn("NextButton", vselect, () => next.OnClickVSelectNext(0));
        Btn("PreviousButton", vselect, () => next.OnClickVSelectNext(1));
        Text vselectCredits = Add<Text>("VSelectCredits", vselect);

        BuyVehicle buy = vselect.AddComponent<BuyVehicle>();
        buy.RVButton = picks[2].GetComponent<Button>();
        buy.LimoButton = picks[3].GetComponent<Button>();
        buy.TheWingButton = picks[4].GetComponent<Button>();
        // These Text lookups rely on the loop above having made a Buy<name>Text child for indexes
        // 2 to 4.
        buy.BuyRVButtonText = Get<Text>("BuyRVText");
        buy.BuyLimoButtonText = Get<Text>("BuyLimoText");
        buy.WatchTheWingButtonText = Get<Text>("BuyTheWingText");
        buy.VSelectCredits = vselectCredits;
        // The RV and Limo buy objects get their Button here rather than in the loop, so each can
        // be bound to its own BuyVehicle handler.
        buys[2].AddComponent<Button>().onClick.AddListener(buy.OnClickBuyRV);
        buys[3].AddComponent<Button>().onClick.AddListener(buy.OnClickBuyLimo);
        // TheWing is bought through a rewarded ad; the ad button shares the pick button, label and
        // credits text already handed to BuyVehicle.
        UnityAdsButton ads = buys[4].AddComponent<UnityAdsButton>();
        ads.zoneId = "rewardedVideo";
        ads.rewardQty = 10;
        ads.CongratulateAdWin = congratulate;
        ads.AdNotShownPanel = adNotShown;
        ads.AdDonePanel = adDone;
        ads.TheWingButton = buy.TheWingButton;
        ads.WatchTheWingButtonText = buy.WatchTheWingButtonText;
        ads.VSelectCredits = vselectCredits;
        // Two listeners on one click: BuyVehicle's handler is added first, then the ad button's.
        Button buyTheWing = buys[4].AddComponent<Button>();
        buyTheWing.onClick.AddListener(buy.OnClickBuyTheWing);
        buyTheWing.onClick.AddListener(ads.OnButtonClick);

        for (int n = 1; n <= 16; n++)
        {
            // Same per-iteration copy as above, so each level button passes its own number, 1 to
            // 16.
            int level = n;
            // Each level button calls OnClickLS.OnClick with its level, then
            // EnableThis.OnClickPlay on the vehicle select panel; Program presses Button1 to pick
            // level 1 this way.
            GameObject levelButton = Btn("Button" + n, levelScreen, () => onClickLS.OnClick(level), showVSelect.OnClickPlay).gameObject;
            levelButton.tag = "LevelButton";
            levelButton.AddComponent<LevelButton>().LevelText = Add<Text>("LevelText" + n, levelButton);
            levelSelect.LevelList.Add(new LevelSelect.Level { thisInt = n, LevelText = n.ToString() });
        }

        // SCRIPTS ON THE TRUCK AND CANVASES
        Drive drive = truck.AddComponent<Drive>();
        drive.carNoise = truck.AddComponent<AudioSource>();
        drive.mainMusic = Get<AudioSource>("Music");
        drive.ShopEnterButton = shopEnter;
        drive.ShopPanel = shopPanel;
        drive.Explosion1Particle = Get<ParticleSystem>("Explosion1");
        drive.Explosion2Particle = Get<ParticleSystem>("Explosion2");
        drive.Explosion1GO = this["Explosion1"];
        drive.Explosion2GO = this["Explosion2"];
        drive.hit = new AudioClip { name = "hit" };
        drive.explode = new AudioClip { name = "explode" };
        drive.AudioSourceParent = this["HitSound"];
        drive.centerOfMass = this["CenterOfMass"].transform;
        drive.maxSteer = 30f;
        drive.DistanceText = Get<Text>("DistanceText");
        drive.TransitionPanel = transition;
        drive.TransitionAnim = transition.AddComponent<Animator>();
        drive.CreditsEndlessText = creditsEndless;
        drive.CreditsEndlessTextAnimator = creditsEndless.AddComponent<Animator>();
        scale.onValueChanged.AddListener(drive.SliderScale);
        Btn("SpeedButton", upgrades, () => drive.speedIncrease(1));
        Btn("SuspButton", upgrades, () => drive.suspIncrease(1));
        Btn("WheelSButton", upgrades, () => drive.wheelSIncrease(1));
        Btn("ProButton", upgrades, () => drive.proIncrease(1));

        ShopScript shop = game.AddComponent<ShopScript>();
        shop.Level16Panel = this["Level16Panel"];
        shop.Level5Panel = this["Level5Panel"];
        shop.ShopPanel = shopPanel;
        shop.ShopEnterButton = shopEnter;
        shop.InfoScreen = this["VSelInfoScreen"];
        shop.CongratulateAdWin = congratulate;
        shopEnter.AddComponent<Button>().onClick.AddListener(shop.ShopEnterClick);
        this["BinaryCubesButton"].AddComponent<Button>().onClick.AddListener(shop.BuyBinaryCubesButton);
        Btn("DoneButton", shopPanel, shop.DoneClick);
        Btn("CongratulateDoneButton", congratulate, shop.CongratulationsAdDoneClick);

        // The reload script shares the two explosion particle systems already given to Drive.
        ReloadLevelPT1 reload = game.AddComponent<ReloadLevelPT1>();
        reload.LandscapeGen = landscape;
        reload.FogBG = fog;
        reload.DistancePanel = distancePanel;
        reload.ShopPanel = shopPanel;
        reload.ShopEnterButton = shopEnter;
        reload.BestDistanceText = Get<Text>("BestDistance");
        reload.sizeSlider = scale;
        reload.PausePanel = pausePanel;
        reload.ExplosionParticle1 = drive.Explosion1Particle;
        reload.ExplosionParticle2 = drive.Explosion2Particle;
        EnableThis showPause = pausePanel.AddComponent<EnableThis>();
        // Pause shows the pause panel; Reset there and Menu on the loser canvas both call
        // OnClickReset, while Retry calls OnClickResetLevel.
        Btn("PauseButton", game, showPause.OnClickPlay);
        Btn("ResetButton", pausePanel, reload.OnClickReset);
        Btn("RetryButton", loser, reload.OnClickResetLevel);
        Btn("MenuButton", loser, reload.OnClickReset);

        BoxAmount boxAmount = this["BoxCount"].GetComponent<BoxAmount>();
        boxAmount.gameCanvas = game.GetComponent<Canvas>();
        boxAmount.titleCanvas = title.GetComponent<Canvas>();

        CanvasTools tools = title.AddComponent<CanvasTools>();
        tools.uitext = Get<Text>("MoneyText");
        tools.titleCreditsText = Get<Text>("TitleCredits");
        tools.VSelectPanel = vselect;
        EndlessLoader endless = title.AddComponent<EndlessLoader>();
        endless.FogBG = fog;
        endless.VSelInfoScreen = this["VSelInfoScreen"];
        endless.LandscapeGen = landscape;
        EnableThis showDistance = distancePanel.AddComponent<EnableThis>();
        // Play runs CanvasTools.OnClickPlay, then OnClickBack, then shows the level select;
        // Endless runs the same two, then shows vehicle select and the distance panel before
        // EndlessLoader.OnClickEndless.
        Btn("PlayButton", title, tools.OnClickPlay, tools.OnClickBack, levelSelect.OnClickPlay);
        Btn("EndlessButton", title, tools.OnClickPlay, tools.OnClickBack, showVSelect.OnClickPlay, showDistance.OnClickPlay, endless.OnClickEndless);

        SaveInfo saveInfo = title.AddComponent<SaveInfo>();
        saveInfo.DestroyWindow = destroyWindow;
        saveInfo.RestartNotify = restartNotify;
        // The first button calls ClickWindow; Yes and No are children of the DestroyWindow handed
        // to SaveInfo.
        Btn("DestroyDataButton", title, saveInfo.ClickWindow);
        Btn("DestroyYesButton", destroyWindow, saveInfo.DestroyAllData);
        Btn("DestroyNoButton", destroyWindow, saveInfo.DontDestroyData);

        RemoveAllUpgrades remove = title.AddComponent<RemoveAllUpgrades>();
        remove.removeUpgradesPanel = removePanel;
        remove.RestartNotify = restartNotify;
        // Same three-button pattern as the save dialog, with Yes and No inside
        // removeUpgradesPanel.
        Btn("RemoveUpgradesButton", title, remove.RemoveAllUpgradesButton);
        Btn("RemoveYesButton", removePanel, remove.RemoveAllUpgradesYes);
        Btn("RemoveNoButton", removePanel, remove.RemoveAllUpgradesNo);

        GraphicsSetter graphics = title.AddComponent<GraphicsSetter>();
        graphics.LowGFXButton = Btn("LowGFXButton", title, graphics.OnClickLowGFX);
        graphics.MedGFXButton = Btn("MedGFXButton", title, graphics.OnClickMedGFX);
        graphics.HighGFXButton = Btn("HighGFXButton", title, graphics.OnClickHighGFX);

        ColourSliders colours = title.AddComponent<ColourSliders>();
        colours.SliderRed = Add<Slider>("SliderRed", title);
        colours.SliderGreen = Add<Slider>("SliderGreen", title);
        colours.SliderBlue = Add<Slider>("SliderBlue", title);
        // All three colour sliders start at 1; the listener ignores the new value and calls
        // SliderChange with no argument.
        foreach (Slider slider in new[] { colours.SliderRed, colours.SliderGreen, colours.SliderBlue })
        {
            slider.value = 1f;
            slider.onValueChanged.AddListener(v => colours.SliderChange());
        }
        colours.splatImg = Add<Image>("SplatImage", title);
        colours.semiImg = images[0].GetComponent<Image>();
        colours.miniImg = images[1].GetComponent<Image>();
        colours.rvImg = images[2].GetComponent<Image>();
        colours.limoImg = images[3].GetComponent<Image>();
        colours.thewingImg = images[4].GetComponent<Image>();
        colours.VehicleMaterial = new Material { name = "VehicleMaterial" };

        QuitGame quit = title.AddComponent<QuitGame>();
        quit.DevAgreementPane = this["DevAgreementPane"];
        Btn("QuitButton", title, quit.OnClickQuit);
        Btn("AgreeButton", this["DevAgreementPane"], quit.OnClickAgree);

        // SCENERY
        GameObject scenery = Obj("Scenery", null);
        Add<RotateScript>("Propeller", scenery);
        Add<RotateX>("SpinningX", scenery);
        Add<RotateX>("Wheel", scenery);
        Add<ManRot>("Man", scenery);
        Add<MoveDownYSlow>("Cloud", scenery);
        Add<MoveUpAndDown>("Sign", scenery, "Sign");
        Add<MoveUpAndDown>("Balloon", scenery);
        Add<RandomRotation>("Rock", scenery);
        GameObject hand = Obj("Hand", scenery);
        hand.AddComponent<Animator>();
        hand.AddComponent<HandControl>();
        hand.AddComponent<LookAtPlayerHand>();
        Add<OnCollideChangeScale>("Pillar", scenery);
        // Weather holds the clouds ParticleSystem object and the rain ParticleEmitter object, both
        // siblings under Scenery.
        ParticleWorldSpace weather = Add<ParticleWorldSpace>("Weather", scenery);
        weather.particleClouds = Add<ParticleSystem>("Clouds", scenery).gameObject;
        weather.particleRain = Add<ParticleEmitter>("Rain", scenery).gameObject;
    }
}
