/*
 * These tests check the branches the jobs depend on: the one-step state history, which stops count
 * toward a level's goal, spawn and kill counts on chase levels, the car stopper's filtering of the
 * chased car, where the officer is placed, and how light and camera calls behave in edge cases.
 * Each test loads a level through the base class, drives states in order and checks the level
 * handler, HUD and finder between steps. One test builds its scene by hand so that a state is
 * already set before LevelHandler starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static LevelHandler.LevelState;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void StateHistoryKeepsOneStepAndLevelNineteenCountsOnlyLetGosAfterChallanOrDialogue()
    {
        Load(19);
        Set(ENTERCAR);
        // Right after ENTERCAR, the previous state reads ENTERCAR as well. After the warning it
        // reads DRIVEROUTOFCAR, the step just before, and not any earlier step.
        Assert.Equal(ENTERCAR, scene.levelHandler.GetPreviousLevelState());
        Spot("Truck");
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, ISSUEWARNING);
        Assert.Equal(DRIVEROUTOFCAR, scene.levelHandler.GetPreviousLevelState());

        // This let-go follows a bare warning, so the tutorial still asks for three vehicles. The
        // next let-go follows DIALOGUE and lowers the count to two.
        Set(LETGOCAR, ENTERCAR);
        Wait(2);
        Assert.Equal("Stop three vehicles and issue warnings or challans.", Tutorial);
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, ISSUEWARNING, DIALOGUE, LETGOCAR, ENTERCAR);
        Wait(2);
        Assert.Equal("Stop two more vehicles and issue warning or challan.", Tutorial);
    }

    [Fact]
    public void LevelTenNeedsAWarningAndAChallan()
    {
        Load(10);
        Set(ENTERCAR);
        Spot("Bus");
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, ISSUEWARNING);
        Wait(2);
        Set(LETGOCAR);
        Wait(2);
        Set(ENTERCAR);
        Wait(1);
        Assert.Equal("Stop one more vehicle and issue challan ticket.", Tutorial);
        // A second warning on the next stop leaves level ten incomplete. Only the stop with
        // PERFORMCHALLAN completes it, even though no CHALLAN state is set on that stop.
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, ISSUEWARNING, LETGOCAR);
        Wait(2);
        Assert.False(Completed);
        Set(ENTERCAR, STOPCAR, EXITCAR, DRIVEROUTOFCAR, PERFORMCHALLAN, LETGOCAR);
        Wait(2);
        Assert.True(Completed);
    }

    /// <summary>
    /// The same sequence runs on both levels, with two warnings on the second stop. Level twelve
    /// does not complete and level fourteen does.
    /// </summary>
    [Theory]
    [InlineData(12, false)]
    [InlineData(14, true)]
    public void AnExtraWarningPassesLevelTwelvesCountButNotLevelFourteens(int level, bool completes)
    {
        Load(level);
        Set(ENTERCAR);
        Spot("Bus");
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, ISSUEWARNING, LETGOCAR);
        Set(ENTERCAR, STOPCAR, EXITCAR, DRIVEROUTOFCAR, ISSUEWARNING, ISSUEWARNING, LETGOCAR);
        Wait(2);
        Assert.Equal(completes, Completed);
    }

    [Fact]
    public void LevelFifteenCountsTwoChallansAndIgnoresAThird()
    {
        Load(15);
        Set(ENTERCAR);
        Spot("Bus");
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, PERFORMCHALLAN, CHALLAN);
        Wait(3);
        Set(LETGOCAR);
        Wait(2);
        // After the first challan stop, the tutorial sends the officer back to the car.
        Assert.Equal("Get back into your car.", Tutorial);
        Set(ENTERCAR, STOPCAR, EXITCAR, DRIVEROUTOFCAR, PERFORMCHALLAN, CHALLAN);
        Wait(3);
        // The label is cleared and the GO button hidden before a third CHALLAN on the same stop.
        // Both are still unchanged three seconds later, so that challan sets neither, and the
        // LETGOCAR afterwards still completes.
        scene.hud.tutorialLabel.text = null;
        scene.hud.goCarButton.SetActive(false);
        Set(CHALLAN);
        Wait(3);
        Assert.Null(Tutorial);
        Assert.False(scene.hud.goCarButton.activeSelf);
        Set(LETGOCAR);
        Wait(2);
        Assert.True(Completed);
    }

    [Fact]
    public void LevelEightOffersTheArrestOnItsThirdStopAndAnEscapeFailsIt()
    {
        Load(8);
        Set(ENTERCAR);
        Spot("Bus");
        // The bus is spotted once. Each of the three stops talks with the driver and waits four
        // seconds, and the arrest button appears only on the third. The first two stops end with a
        // let-go and a return to the car.
        for (int stop = 1; stop <= 3; stop++)
        {
            Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR);
            Assert.Equal("Talk", DriverAnimation);
            Set(DIALOGUE);
            Wait(4);
            Assert.Equal(stop == 3, scene.hud.arrestButton.activeSelf);
            if (stop < 3)
            {
                Set(LETGOCAR, ENTERCAR);
            }
        }
        Assert.Equal("Smuggler spotted, Arrest him", Tutorial);
        // DRIVERRANAWAY at the arrest offer fails the level instead of completing it.
        Set(DRIVERRANAWAY);
        Wait(2);
        Assert.True(Failed);
    }

    [Fact]
    public void AChaseLevelSpawnsItsCarsOnceAndNeedsEachKill()
    {
        Load(13);
        // Entering the car twice still leaves exactly two cars tagged Player. Their speed
        // restrictions differ only in the last printed part.
        Set(ENTERCAR, EXITCAR, ENTERCAR);
        GameObject[] smugglers = GameObject.FindGameObjectsWithTag("Player");
        Assert.Equal(2, smugglers.Length);
        Assert.Equal(new[] { "0-113, True, 25", "0-113, True, 26" }, smugglers.Select(car => car.GetComponent<IRDSCarControllerAI>().speedRestriction));
        // The second smuggler is the target of the second entry in mapTargtes.
        Assert.Same(smugglers[1].transform, scene.levelHandler.mapTargtes[1].GetComponent<MapHandler>().target);
        Assert.Equal(110, LevelHandler.thiefCarHealth);
        Set(ENEMYDESTROYED);
        Wait(2);
        Assert.False(Completed);
        // With health 110, one kill leaves level thirteen incomplete. The second kill completes it
        // and turns racing off.
        Set(ENEMYDESTROYED);
        Wait(2);
        Assert.True(Completed);
        Assert.False(IRDSStatistics.canRace);
    }

    [Fact]
    public void LevelSevenSpawnsItsSmugglerAgainWhenTheOfficerGetsBackInAfterTheKill()
    {
        Load(7);
        // The kill and exit turn racing off. Getting back in turns it on again, and two objects
        // tagged Player exist afterwards.
        Set(ENTERCAR, ENEMYDESTROYED, EXITCAR);
        Assert.False(IRDSStatistics.canRace);
        Set(ENTERCAR);
        Assert.False(playerManager.isPoliceManActive);
        Assert.True(IRDSStatistics.canRace);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Player").Length);
    }

    [Fact]
    public void LevelTwentyFiveUsesTheFirstRootAndCompletesOnItsSecondArrest()
    {
        Load(25);
        // Level 25 activates levelsArray[0] and records only the level start event, with no
        // tutorial event as on level one.
        Assert.True(scene.levelHandler.levelsArray[0].gameObject.activeSelf);
        Assert.Equal(new[] { "LevelStart:Episode1:Level25" }, AnalyticsService.designEvents);

        Set(ENTERCAR);
        Assert.Equal("Bus", Finder.getChasedCarName());
        // This ARRESTED comes before any stop and leaves the chased car as Bus. The runner arrest
        // on CarRed then leaves the level incomplete, and the arrest on Truck completes it.
        Set(ARRESTED);
        Spot("Bus");
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, PERFORMCHALLAN, CHALLAN, LETGOCAR, ENTERCAR);
        Assert.Equal("CarRed", Finder.getChasedCarName());
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR);
        Assert.Equal("Run", DriverAnimation);
        Set(ARRESTED);
        Wait(3);
        Assert.Equal("Get back in your car.", Tutorial);
        Assert.False(Completed);
        Set(ENTERCAR);
        Assert.Equal("Truck", Finder.getChasedCarName());
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, ARRESTED);
        Wait(2);
        Assert.True(Completed);
    }

    class EnterCarOnAwake : MonoBehaviour
    {
        /// <summary>
        /// Sets ENTERCAR through the LevelHandler singleton from Awake, so that a state already
        /// exists when the hand-built scene starts.
        /// </summary>
        void Awake()
        {
            SingeltonBase<LevelHandler>.Instance.SetCurrentLevelState(ENTERCAR);
        }
    }

    [Fact]
    public void StartClearsTheChasedCarFlagOnlyWhenNoStateRanBeforeIt()
    {
        // The flag is set to true before an ordinary Load(4), and that load clears it.
        LevelHandler.isToChaseSpecificCar = true;
        Load(4);
        Assert.False(LevelHandler.isToChaseSpecificCar);

        // The scene is built and loaded by hand so that EarlyState is added before the engine loop
        // loads. With a state set early, the flag stays true and the Truck is chased.
        scene = PatrolScene.Build(4, 1);
        new GameObject("EarlyState").AddComponent<EnterCarOnAwake>();
        EngineLoop.Load();
        Assert.True(LevelHandler.isToChaseSpecificCar);
        Assert.Equal("Truck", Finder.getChasedCarName());
    }

    [Fact]
    public void TheCarStopperLetsThroughOnlyTheChasedCarAndReportsCarSpottedOnce()
    {
        Load(4);
        Set(ENTERCAR);
        Assert.Same(scene.trafficCars.transform.Find("Truck"), scene.map.GetComponent<MapHandler>().target);
        // On level four the map targets the Truck, so spotting the Bus leaves the state and the
        // stop button unchanged.
        Spot("Bus");
        Assert.Equal(ENTERCAR, scene.levelHandler.GetCurrentLevelState());
        Assert.False(scene.hud.stopCarButton.activeSelf);

        Spot("Truck");
        Assert.Equal(CARSPOTTED, scene.levelHandler.GetCurrentLevelState());
        // Spotting the chased Truck moves the state to CARSPOTTED and clears the map target.
        Assert.Null(scene.map.GetComponent<MapHandler>().target);
        Set(STOPCAR);
        // With the button hidden, spotting the Truck again after STOPCAR shows the button but
        // keeps the state at STOPCAR, so CARSPOTTED is reported only once.
        scene.hud.EnableStopCarButton(false, null);
        Spot("Truck");
        Assert.Equal(STOPCAR, scene.levelHandler.GetCurrentLevelState());
        Assert.True(scene.hud.stopCarButton.activeSelf);
    }

    [Fact]
    public void WithNoCarOfTheChasedTypeTheCarStopperLetsNoCarThrough()
    {
        Load(4);
        // With the only Truck inactive, there is no chased name, and a spotted Bus is not let
        // through.
        scene.trafficCars.transform.Find("Truck").gameObject.SetActive(false);
        Set(ENTERCAR);
        Assert.Null(Finder.getChasedCarName());
        Spot("Bus");
        Assert.Equal(ENTERCAR, scene.levelHandler.GetCurrentLevelState());
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(3, false)]
    public void OnFootOnlyLevelTwoSpotsCars(int level, bool spotted)
    {
        Load(level);
        // On foot with the car stopper enabled, level two spots the bus and level three does not.
        scene.player.EnablePoliceMan();
        scene.player.EnablePoliceManCarStopper();
        Spot("Bus");
        Assert.Equal(spotted, scene.hud.stopCarButton.activeSelf);
    }

    [Fact]
    public void EnablePoliceManPlacesTheOfficerByLevel()
    {
        Transform car;
        Vector3 standing;
        foreach (int level in new[] { 1, 2 })
        {
            Load(level);
            car = scene.policeCar.transform;
            standing = scene.policeMan.transform.position;
            // Called with no argument on levels one and two, EnablePoliceMan keeps the officer
            // where he stood and only sets his rotation. Level two adds a turn of minus 80 degrees
            // about the car's Y axis.
            scene.player.EnablePoliceMan();
            Quaternion expected = level == 2 ? car.rotation * Quaternion.Euler(new Vector3(0f, -80f, 0f)) : car.rotation;
            Assert.Equal(expected.ToString(), scene.policeMan.transform.rotation.ToString());
            Assert.Equal(standing.ToString(), scene.policeMan.transform.position.ToString());
        }

        Load(3);
        // Called with a transform, EnablePoliceMan places the officer at that transform's position
        // and rotation and makes the camera follow him.
        scene.player.EnablePoliceMan(scene.policeManPosition.transform);
        Assert.Equal(scene.policeManPosition.transform.position.ToString(), scene.policeMan.transform.position.ToString());
        Assert.Equal(scene.policeManPosition.transform.rotation.ToString(), scene.policeMan.transform.rotation.ToString());
        Assert.True(scene.vehicleCamera.followsPoliceMan);
    }

    [Fact]
    public void EnablePoliceVehicleLeavesTheCameraModeWhenTheCarWasNeverLeft()
    {
        Load(3);
        scene.vehicleCamera.EnablePoliceMan();
        // Here only the camera was switched to the officer. The first call leaves followsPoliceMan
        // true but records the car as policeCar, and the second call switches the camera back to
        // the car.
        scene.player.EnablePoliceVehicle();
        Assert.True(scene.vehicleCamera.followsPoliceMan);
        Assert.Same(scene.policeCar.transform, scene.player.policeCar);
        scene.player.EnablePoliceVehicle();
        Assert.False(scene.vehicleCamera.followsPoliceMan);
    }

    [Fact]
    public void LightsOnACarWithoutPoliceLightsHaveNoEffect()
    {
        Load(3);
        PoliceLights lights = scene.policeCar.GetComponent<PoliceLights>();
        // EnableCarLights(true) leaves activeLight false.
        scene.player.EnableCarLights(true);
        Assert.False(lights.activeLight);

        // With the PoliceLights component destroyed, STOPCAR is still reached, and the first light
        // stays inactive.
        UnityEngine.Object.Destroy(lights);
        Set(ENTERCAR, STOPCAR);
        Assert.Equal(STOPCAR, scene.levelHandler.GetCurrentLevelState());
        Assert.False(lights.lights[0].activeSelf);
    }

    [Fact]
    public void DisablingTheLevelHandlerStopsTheDelayedHide()
    {
        Load(3);
        Set(ENTERCAR, EXITCAR, LETGOCAR);
        // Level three completes after this short sequence. Deactivating the handler's GameObject
        // then leaves the officer active five seconds later, whereas the level-three job hides him
        // within four seconds.
        scene.levelHandler.gameObject.SetActive(false);
        Wait(5);
        Assert.True(Completed);
        Assert.True(scene.policeMan.activeSelf);
    }
}
