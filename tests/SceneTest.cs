using UnityEngine;
using Xunit;

// The game keeps static state (playerManager.isPoliceManActive, LevelHandler's statics, UserPrefs),
// so the tests run one at a time, each from a freshly built scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected PatrolScene scene;

    protected SceneTest()
    {
        playerManager.isPoliceManActive = false;
        LevelHandler.isToChaseSpecificCar = false;
        LevelHandler.thiefCarHealth = 0;
        PoliceDetector.isPoliceBehind = false;
        IRDSStatistics.canRace = false;
        AnalyticsService.designEvents.Clear();
    }

    protected void Load(int level, int episode = 1)
    {
        scene = PatrolScene.Start(level, episode);
    }

    /// <summary>Sets each state in turn, a frame apart, as the rest of the game would.</summary>
    protected void Set(params LevelHandler.LevelState[] states)
    {
        foreach (LevelHandler.LevelState state in states)
        {
            scene.levelHandler.SetCurrentLevelState(state);
            EngineLoop.Step(EngineLoop.frameTime);
        }
    }

    protected void Spot(string car, string message = "OnTriggerEnter")
    {
        scene.ActiveCarStopper().gameObject.SendMessage(message, scene.backDetectors[car]);
    }

    protected static void Wait(float seconds)
    {
        EngineLoop.Step(seconds);
    }

    protected string Tutorial { get { return scene.hud.tutorialLabel.text; } }
    protected bool Completed { get { return WheelControllerGenericNew.instance.levelCompletePanel.activeSelf; } }
    protected bool Failed { get { return WheelControllerGenericNew.instance.levelFailedPanel.activeSelf; } }
    protected string OfficerAnimation { get { return scene.policeMan.GetComponent<Animator>().playing; } }
    protected string DriverAnimation { get { return scene.driver.GetComponent<Animator>().playing; } }
    protected ChaseCarFinder Finder { get { return scene.policeCar.GetComponent<ChaseCarFinder>(); } }
}
