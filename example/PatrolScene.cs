using System.Collections.Generic;
using CnControls;
using Map;
using UnityEngine;

/// <summary>
/// Builds in code the scene that the engine would load for a level, from the game's own classes:
/// the objects, names, tags, children and fields that the scripts look up, with blank objects where
/// art would be. The example program and the tests both run the game through it.
/// </summary>
public class PatrolScene
{
    public static readonly string[] trafficCarNames = { "Truck", "CarYellow", "CarGray", "CarRed", "Bus" };

    public LevelHandler levelHandler;
    public playerManager player;
    public HUDMenuEventListner hud;
    public SimpleJoystick joystick;
    public VehicleCamera vehicleCamera;
    public GameObject policeCar;
    public GameObject policeMan;
    public GameObject policeManPosition;
    public DriverManager driver;
    public GameObject map;
    public MapHandler enemyStop;
    public GameObject trafficCars;
    public LevelObjectiveManager objectives;
    public VehicleBuyConfirm buyDialog;
    public readonly Dictionary<string, Collider> backDetectors = new Dictionary<string, Collider>();

    /// <summary>Clears the last scene, sets UserPrefs and builds the level's scene, not yet loaded.</summary>
    public static PatrolScene Build(int level, int episode)
    {
        EngineLoop.Clear();
        UserPrefs.currentLevel = level;
        UserPrefs.currentEpisode = episode;
        PatrolScene scene = new PatrolScene();
        scene.Build();
        return scene;
    }

    /// <summary>Builds the scene, loads it (Awake, Start) and steps one frame.</summary>
    public static PatrolScene Start(int level, int episode)
    {
        PatrolScene scene = Build(level, episode);
        EngineLoop.Load();
        EngineLoop.Step(EngineLoop.frameTime);
        return scene;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent ? parent.transform : null;
        gameObject.SetActive(active);
        return gameObject;
    }

    static MapHandler MakeMapHandler(string name, GameObject parent, bool active, string tag = "Untagged")
    {
        MapHandler handler = Make(name, parent, active, tag).AddComponent<MapHandler>();
        handler.marker = Make("Marker", handler.gameObject, false);
        return handler;
    }

    void Build()
    {
        GameObject mainCamera = Make("Main Camera", null, true, "MainCamera");
        mainCamera.AddComponent<Camera>();
        vehicleCamera = mainCamera.AddComponent<VehicleCamera>();
        GameObject trafficSpawner = Make("TrafficSpawner", mainCamera);

        policeCar = Make("PoliceCar", null, true, "Player2");
        policeCar.transform.position = new Vector3(10f, 0f, 20f);
        policeCar.transform.rotation = Quaternion.Euler(new Vector3(0f, 30f, 0f));
        WheelControllerGenericNew wheelController = policeCar.AddComponent<WheelControllerGenericNew>();
        wheelController.enterExitHandler = policeCar.AddComponent<EnterExitHandler>();
        policeCar.AddComponent<Rigidbody>();
        policeCar.AddComponent<PoliceLights>().lights = new[] { Make("RedLight", policeCar, false), Make("BlueLight", policeCar, false) };
        ChaseCarFinder chaseCarFinder = policeCar.AddComponent<ChaseCarFinder>();
        chaseCarFinder.enabled = false;
        chaseCarFinder.carArrow = Make("CarArrow", null, false);
        Make("PlayerPosition", policeCar).transform.localPosition = new Vector3(-2f, 0f, 0f);
        Make("CarStopper", policeCar).AddComponent<TrafficCarStopper>();
        vehicleCamera.target = policeCar.transform;

        // Children 3 and 4 are the car stopper and the dialogue camera that playerManager toggles.
        policeMan = Make("PoliceMan");
        policeMan.AddComponent<Animator>();
        policeMan.AddComponent<PoliceAnimationController>();
        Make("Body", policeMan);
        GameObject policeManEmptyBody = Make("EmptyBody", policeMan);
        Make("Gun", policeMan);
        Make("CarStopper", policeMan, false).AddComponent<TrafficCarStopper>();
        Make("DialogueCamera", policeMan, false);
        policeManPosition = Make("PoliceManPosition");
        policeManPosition.transform.position = new Vector3(4f, 0f, 2f);
        policeManPosition.transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));

        GameObject hudObject = Make("HUD");
        hud = hudObject.AddComponent<HUDMenuEventListner>();
        hud.tutorialLabel = Make("TutorialLabel", hudObject).AddComponent<UILabel>();
        hud.goCarButton = Make("GoCarButton", hudObject, false);
        hud.arrestButton = Make("ArrestButton", hudObject, false);
        hud.warningButton = Make("WarningButton", hudObject, false);
        hud.challanButton = Make("ChallanButton", hudObject, false);
        hud.stopCarButton = Make("StopCarButton", hudObject, false);
        hud.respawnButton = Make("RespawnButton", hudObject, false);
        hud.walkRunToggle = Make("WalkRunToggle", hudObject, false);
        wheelController.levelCompletePanel = Make("LevelCompletePanel", hudObject, false);
        wheelController.levelFailedPanel = Make("LevelFailedPanel", hudObject, false);
        GameObject carControls = Make("CarControls", hudObject);
        joystick = Make("Joystick").AddComponent<SimpleJoystick>();
        joystick.isActive = true;

        driver = Make("Driver").AddComponent<DriverManager>();
        driver.gameObject.AddComponent<Animator>();

        // The map's own MapHandler comes first, so FindObjectOfType<MapHandler> finds it while the
        // map is shown.
        map = MakeMapHandler("Map", null, true).gameObject;
        chaseCarFinder.mapTarget = map.GetComponent<MapHandler>();
        Make("PlayerIndicator", map).AddComponent<MapBusIndicator>();
        driver.mapMarker = MakeMapHandler("DriverMarker", map, false);
        enemyStop = MakeMapHandler("EnemyStop", null, true, "EnemyStop");
        GameObject[] mapTargets = new GameObject[3];
        for (int i = 0; i < mapTargets.Length; i++)
        {
            mapTargets[i] = MakeMapHandler("MapTarget" + (i + 1), null, false).gameObject;
        }

        Transform[] levels = new Transform[24];
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = Make("Level" + (i + 1)).transform;
        }

        trafficCars = Make("TrafficCarsContainer");
        foreach (string carName in trafficCarNames)
        {
            GameObject car = Make(carName, trafficCars, true, "TrafficCar");
            car.AddComponent<TSSimpleCar>();
            backDetectors[carName] = Make("BackDetector", car).AddComponent<Collider>();
        }

        objectives = Make("Objectives").AddComponent<LevelObjectiveManager>();
        objectives.objectivesLabel = objectives.gameObject.AddComponent<UILabel>();
        buyDialog = Make("BuyDialog").AddComponent<VehicleBuyConfirm>();
        buyDialog.displayText = buyDialog.gameObject.AddComponent<UILabel>();

        // Prefabs are not in the scene: their roots stay inactive, so no find sees them.
        for (int i = 1; i <= 9; i++)
        {
            GameObject prefab = Make("iRds_Level" + i, null, false);
            int cars = i == 7 ? 3 : i == 3 || i == 5 || i == 6 ? 2 : 1;
            for (int j = 1; j <= cars; j++)
            {
                Make("SmugglerCar" + j, prefab, true, "Player").AddComponent<IRDSCarControllerAI>();
            }
            Resources.Register("iRDSLevels/iRds_Level" + i, prefab);
        }

        player = Make("PlayerManager").AddComponent<playerManager>();
        player.mainCamera = mainCamera;
        player.hud = hudObject;
        player.policeMan = policeMan;
        player.joystick = joystick.gameObject;
        player.hudOptionals = new[] { carControls };
        player.trafficSpawner = trafficSpawner.transform;
        player.policeManEmptyBody = policeManEmptyBody.transform;

        levelHandler = Make("LevelHandler").AddComponent<LevelHandler>();
        levelHandler.mapTargtes = mapTargets;
        levelHandler.player = player;
        levelHandler.driver = driver;
        levelHandler.hud = hud;
        levelHandler.levelsArray = levels;
        levelHandler.map = map;
        levelHandler.joystick = joystick;
        levelHandler.Level1Checkpoint = Make("Level1Checkpoint", null, false);
        levelHandler.Level1CarTrigger = Make("Level1CarTrigger", null, false);
    }

    /// <summary>The car stopper that is live: the officer's while he is on foot, else the car's.</summary>
    public TrafficCarStopper ActiveCarStopper()
    {
        GameObject owner = playerManager.isPoliceManActive ? policeMan : policeCar;
        return owner.transform.Find("CarStopper").GetComponent<TrafficCarStopper>();
    }
}
