/*
 * Each test loads one level's scene through the base class, steps the level handler through level
 * states, and checks what the scene then shows: active level roots, analytics design events,
 * tutorial text, HUD buttons, officer and driver animations, camera and map targets, and whether
 * the level completed. The tests share the base class's scene field and helpers. Assertions placed
 * between Set and Wait calls check the scene partway through a job, so the order of states and
 * waits in each test is part of what it checks.
 */
using System;
using System.IO;
using System.Linq;
using Map;
using UnityEngine;
using Xunit;
using static LevelHandler.LevelState;

/// <summary>One test for each job of the game, run as the example runs it.</summary>
public class JobTests : SceneTest
{
    [Fact]
    public void LoadingLevelOneShowsOnlyItsRootItsTutorialAndTheOfficerAtHisMarker()
    {
        Load(1);

        // Only the root named Level1 in levelsArray is active after Load(1). Comparing whole
        // sequences means a second active root would also fail the check.
        Assert.Equal(new[] { "Level1" }, scene.levelHandler.levelsArray.Where(root => root.gameObject.activeSelf).Select(root => root.name));
        // Equal on the array checks both the count and the order: the tutorial start event comes
        // before the level start event.
        Assert.Equal(new[] { "Tutorial:lvlStart", "LevelStart:Episode1:Level1" }, AnalyticsService.designEvents);
        Assert.Equal("Go near the car using joystick.", Tutorial);
        Assert.True(scene.levelHandler.Level1CarTrigger.activeSelf);
        // Positions and rotations are compared through ToString, so they match at the precision
        // Unity prints, not by exact float equality.
        Assert.Equal(scene.policeManPosition.transform.position.ToString(), scene.policeMan.transform.position.ToString());
        Assert.Equal(scene.policeManPosition.transform.rotation.ToString(), scene.policeMan.transform.rotation.ToString());
        Assert.Same(scene.policeMan.transform, MapBusIndicator.instance.target);
    }

    [Fact]
    public void LevelOneWalksToTheCarAndDrivesToTheCheckpoint()
    {
        Load(1);

        // With state NONE the officer is still on foot. ENTERCAR then puts him in the car and
        // brings up the checkpoint and its tutorial line.
        Set(NONE);
        Assert.True(playerManager.isPoliceManActive);
        Set(ENTERCAR);
        Assert.False(playerManager.isPoliceManActive);
        Assert.True(scene.levelHandler.Level1Checkpoint.activeSelf);
        Assert.Equal("Drive to the checkpoint using car controls.", Tutorial);
        // CompleteLevel1 is called directly rather than reached through a state, and completion is
        // checked only after Wait(0.1f).
        scene.levelHandler.CompleteLevel1();
        Wait(0.1f);
        Assert.True(Completed);
    }

    [Fact]
    public void LevelThreeStopsOneCarIssuesAChallanAndCompletes()
    {
        Load(3);

        Set(ENTERCAR);
        // The truck is reported only after ENTERCAR. That moves the state to CARSPOTTED and shows
        // the stop button.
        Spot("Truck");
        Assert.Equal(CARSPOTTED, scene.levelHandler.GetCurrentLevelState());
        Assert.True(scene.hud.stopCarButton.activeSelf);
        Set(STOPCAR);
        Assert.True(scene.policeCar.GetComponent<PoliceLights>().activeLight);
        // States given to one Set call are listed in the order the job reaches them, here EXITCAR
        // before DRIVEROUTOFCAR.
        Set(EXITCAR, DRIVEROUTOFCAR);
        Assert.True(scene.hud.challanButton.activeSelf);
        Set(PERFORMCHALLAN);
        Assert.Equal("Challan", OfficerAnimation);
        Assert.Equal("ReceiveTicket", DriverAnimation);
        Set(CHALLAN);
        // The done message and the GO button are checked only after three seconds have passed
        // since CHALLAN.
        Wait(3);
        Assert.Equal("Challan done. Tap on GO button to let the driver go.", Tutorial);
        Assert.True(scene.hud.goCarButton.activeSelf);
        Set(LETGOCAR);
        Assert.False(scene.policeCar.GetComponent<PoliceLights>().activeLight);
        // Two seconds after LETGOCAR the level is complete but the officer is still active. Two
        // seconds later the officer and the driver are both hidden, so hiding comes after
        // completion.
        Wait(2);
        Assert.True(Completed);
        Assert.True(scene.policeMan.activeSelf);
        Wait(2);
        Assert.False(scene.policeMan.activeSelf);
        Assert.False(scene.driver.gameObject.activeSelf);
    }

    [Fact]
    public void LevelTwelveCompletesOnlyAtItsSecondWarning()
    {
        Load(12);

        Set(ENTERCAR);
        Spot("Bus");
        // The first warning stop is not enough on level twelve. After its let-go the tutorial
        // sends the officer back to the car, and re-entering asks for one more warning.
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, ISSUEWARNING);
        Wait(2);
        Set(LETGOCAR);
        Wait(2);
        Assert.Equal("Hurry up! Get back into your car.", Tutorial);
        Assert.False(Completed);
        Set(ENTERCAR);
        Wait(1);
        Assert.Equal("Stop one more vehicle and issue warning.", Tutorial);
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, ISSUEWARNING, LETGOCAR);
        Wait(2);
        Assert.True(Completed);
    }

    [Fact]
    public void LevelTwentyOneChasesTheNamedCarsInOrder()
    {
        Load(21);

        Set(ENTERCAR);
        // The chased name moves from CarGray to CarRed to CarYellow, one step per handled stop.
        // This holds whether the stop ended in a challan or in a warning with dialogue.
        Assert.Equal("CarGray", Finder.getChasedCarName());
        Spot("CarGray");
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, PERFORMCHALLAN, CHALLAN, LETGOCAR);
        // After the first chased car is let go, the finder's arrow is hidden.
        Assert.False(Finder.carArrow.activeSelf);
        Set(ENTERCAR);
        Assert.Equal("CarRed", Finder.getChasedCarName());
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, ISSUEWARNING, DIALOGUE, LETGOCAR, ENTERCAR);
        Assert.Equal("CarYellow", Finder.getChasedCarName());
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR, PERFORMCHALLAN, CHALLAN);
        Wait(2);
        // A challan on the third car does not complete the level by itself; the LETGOCAR that
        // follows does.
        Assert.False(Completed);
        Set(LETGOCAR);
        Wait(2);
        Assert.True(Completed);
    }

    [Fact]
    public void LevelFiveSpawnsTheSmugglerAndOneKillCompletes()
    {
        Load(5);

        Set(ENTERCAR);
        // Assert.Single requires exactly one active object tagged Player after ENTERCAR, and that
        // object is the spawned smuggler.
        GameObject smuggler = Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        // speedRestriction is compared as its printed string, part for part; its pieces are not
        // interpreted here.
        Assert.Equal("0-36, True, 18", smuggler.GetComponent<IRDSCarControllerAI>().speedRestriction);
        Assert.Same(smuggler.transform, scene.enemyStop.target);
        Assert.True(IRDSStatistics.canRace);
        // While the smuggler runs, traffic is hidden, racing is on and thief health is 50. One
        // ENEMYDESTROYED then completes the level.
        Assert.False(scene.trafficCars.activeSelf);
        Assert.Equal(50, LevelHandler.thiefCarHealth);
        Set(ENEMYDESTROYED);
        Wait(2);
        Assert.True(Completed);
    }

    [Fact]
    public void LevelSixRunnerShowsOnTheMapAndHisArrestCompletes()
    {
        Load(6);

        Set(ENTERCAR);
        Spot("CarRed");
        Set(STOPCAR, EXITCAR, DRIVEROUTOFCAR);
        // On level six the stopped driver runs. His map marker follows him, and PoliceDetector
        // reports the police behind.
        Assert.Equal("Run", DriverAnimation);
        Assert.Same(scene.driver.transform, scene.driver.mapMarker.target);
        Assert.True(PoliceDetector.isPoliceBehind);
        Set(ARRESTED);
        Assert.Equal("HandsUp", DriverAnimation);
        Assert.Equal("Aim", OfficerAnimation);
        Wait(2);
        Assert.True(Completed);
    }

    [Fact]
    public void SpottingATrafficCarShowsTheStopButtonUntilItsDetectorLeaves()
    {
        Load(3);
        Set(ENTERCAR);

        Spot("CarRed");
        Assert.Equal(CARSPOTTED, scene.levelHandler.GetCurrentLevelState());
        Assert.True(scene.hud.stopCarButton.activeSelf);
        // While the button shows, the HUD holds the spotted car's TSSimpleCar as carToStop.
        Assert.Same(scene.trafficCars.transform.Find("CarRed").GetComponent<TSSimpleCar>(), scene.hud.carToStop);
        // The second argument names the trigger message to send. OnTriggerExit hides the button
        // and sets carToStop back to null.
        Spot("CarRed", "OnTriggerExit");
        Assert.False(scene.hud.stopCarButton.activeSelf);
        Assert.Null(scene.hud.carToStop);
    }

    [Fact]
    public void TheOfficerLeavesTheCarAndGetsBackIn()
    {
        Load(3);
        Transform car = scene.policeCar.transform;
        VehicleCamera camera = scene.vehicleCamera;

        // On foot, the joystick and the walk/run toggle show and the first optional HUD element
        // hides. The camera follows the empty body, and the kinematic rigidbody keeps the car from
        // being moved by physics. The officer is placed at the car's PlayerPosition child, and the
        // traffic spawner is unparented and left at the car's position.
        scene.player.EnablePoliceMan();
        Assert.True(scene.joystick.gameObject.activeSelf);
        Assert.False(scene.player.hudOptionals[0].activeSelf);
        Assert.True(scene.hud.walkRunToggle.activeSelf);
        Assert.Same(scene.player.policeManEmptyBody, camera.target);
        Assert.True(camera.followsPoliceMan);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(car.Find("PlayerPosition").position.ToString(), scene.policeMan.transform.position.ToString());
        Assert.Null(scene.player.trafficSpawner.parent);
        Assert.Equal(car.position.ToString(), scene.player.trafficSpawner.position.ToString());
        Assert.Same(scene.policeMan.transform, MapBusIndicator.instance.target);

        // EnablePoliceVehicle undoes each of these. The spawner is reparented under the camera at
        // zero local position, and the car and the map indicator take over as targets.
        scene.player.EnablePoliceVehicle();
        Assert.False(scene.policeMan.activeSelf);
        Assert.False(scene.joystick.gameObject.activeSelf);
        Assert.True(scene.player.hudOptionals[0].activeSelf);
        Assert.True(scene.hud.respawnButton.activeSelf);
        Assert.Same(camera.transform, scene.player.trafficSpawner.parent);
        Assert.Equal(Vector3.zero.ToString(), scene.player.trafficSpawner.localPosition.ToString());
        Assert.Same(car, camera.target);
        Assert.False(camera.followsPoliceMan);
        Assert.False(car.GetComponent<Rigidbody>().isKinematic);
        Assert.Same(car, MapBusIndicator.instance.target);
    }

    [Fact]
    public void TheOfficersActionsAndControlsReachHisAnimationsAndTheHud()
    {
        Load(3);
        Set(ENTERCAR);
        playerManager player = scene.player;

        // Each action call is followed by a check of the animation name it leaves on the officer.
        player.StopCarOnFoot();
        Assert.Equal("StopSignal", OfficerAnimation);
        player.DoChallan();
        Assert.Equal("Challan", OfficerAnimation);
        player.IdlePoliceMan();
        player.IssueWarning();
        Assert.Equal("Talk", OfficerAnimation);
        player.FirePosition();
        Assert.Equal("Aim", OfficerAnimation);
        player.LetGoDriver();
        Assert.Equal("LetGo", OfficerAnimation);
        // Action chooses its animation from the current action state; with Dialogue set, it plays
        // Talk.
        scene.levelHandler.SetCurrentActionState(LevelHandler.ActionTypes.Dialogue);
        player.Action();
        Assert.Equal("Talk", OfficerAnimation);

        player.SetPlayerControls(true);
        Assert.True(scene.hud.walkRunToggle.activeSelf);
        player.SetPlayerControls(false);
        Assert.False(scene.joystick.gameObject.activeSelf);
        Assert.False(scene.hud.walkRunToggle.activeSelf);
        player.SetCarControls(false);
        Assert.False(player.hudOptionals[0].activeSelf);
        player.EnableCarLights(true);
        // Assert.All also passes on an empty lights list, so this check only covers lights that
        // the car actually has.
        Assert.All(scene.policeCar.GetComponent<PoliceLights>().lights, light => Assert.True(light.activeSelf));

        player.EnablePoliceManCarStopper();
        player.EnablePoliceManDialogueCamera();
        // CarStopper and DialogueCamera are children of the officer found by name. The enable and
        // disable calls toggle their active state.
        Assert.True(scene.policeMan.transform.Find("CarStopper").gameObject.activeSelf);
        Assert.True(scene.policeMan.transform.Find("DialogueCamera").gameObject.activeSelf);
        player.DisablePoliceManCarStopper();
        player.DisablePoliceManDialogueCamera();
        Assert.False(scene.policeMan.transform.Find("CarStopper").gameObject.activeSelf);
        Assert.False(scene.policeMan.transform.Find("DialogueCamera").gameObject.activeSelf);
    }

    [Fact]
    public void BuyingEverythingGetsTheStoresUnpaidAnswerAndNoClosesTheDialog()
    {
        Load(1);
        // Console output is captured in a StringWriter. The finally block restores the old writer
        // even if ClickYes throws, so later tests still write to the real console.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            scene.buyDialog.ClickYes();
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Contains(".unlockall unpaid", output.ToString());
        Assert.Contains("not paid; nothing unlocked", output.ToString());
        // Assert.True relies on Unity's object-to-bool conversion, which is false once an object
        // is destroyed. The False check after ClickNo therefore shows that the dialog was
        // destroyed.
        Assert.True(scene.buyDialog);
        scene.buyDialog.ClickNo();
        Assert.False(scene.buyDialog);
    }
}
