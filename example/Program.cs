using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Map;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for one level. It builds and loads the level's scene, then turns
/// typed commands into the calls that the engine and the rest of the game would make, and prints
/// what changed.
/// </summary>
static class Program
{
    const string usage = "commands: state NAME | spot CAR | leave CAR | checkpoint | wait SECONDS | yes | no   (cars: Truck CarYellow CarGray CarRed Bus)";

    static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int level) || level < 1 || level > 25)
        {
            Console.WriteLine("usage: dotnet run --project example -- LEVEL(1-25) [EPISODE]");
            return 2;
        }
        int episode = args.Length > 1 && int.TryParse(args[1], out int e) ? e : 1;

        PatrolScene scene = PatrolScene.Start(level, episode);
        Dictionary<string, string> shown = new Dictionary<string, string>();
        Print(scene, shown);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            try
            {
                if (!Do(scene, words))
                {
                    Console.WriteLine(usage);
                    continue;
                }
            }
            catch (Exception exception)
            {
                // As the engine does: the script's exception is logged and the game goes on.
                Console.WriteLine("  exception: " + exception.GetType().Name + " " + exception.Message);
            }
            Print(scene, shown);
        }
        return 0;
    }

    /// <summary>Does one command and steps the frames that it takes; false for one it doesn't know.</summary>
    static bool Do(PatrolScene scene, string[] words)
    {
        string argument = words.Length == 2 ? words[1] : null;
        float seconds = 0;
        switch (words[0])
        {
            case "state" when Enum.TryParse(argument, out LevelHandler.LevelState state) && Enum.IsDefined(state) && !char.IsDigit(argument[0]):
                SingeltonBase<LevelHandler>.Instance.SetCurrentLevelState(state);
                break;
            case "spot" or "leave" when argument != null && scene.backDetectors.ContainsKey(argument):
                // The physics engine's trigger message, sent only while the stopper and the car are there.
                Collider detector = scene.backDetectors[argument];
                GameObject stopper = scene.ActiveCarStopper().gameObject;
                if (stopper.activeInHierarchy && detector.gameObject.activeInHierarchy)
                {
                    stopper.SendMessage(words[0] == "spot" ? "OnTriggerEnter" : "OnTriggerExit", detector);
                }
                break;
            case "checkpoint" when argument == null:
                scene.levelHandler.CompleteLevel1();
                break;
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds > 0:
                break;
            case "yes" when argument == null && scene.buyDialog:
                scene.buyDialog.ClickYes();
                break;
            case "no" when argument == null && scene.buyDialog:
                scene.buyDialog.ClickNo();
                break;
            default:
                return false;
        }
        EngineLoop.Step(seconds > 0 ? seconds : EngineLoop.frameTime);
        return true;
    }

    /// <summary>Prints the level state, then each other line of the block that changed.</summary>
    static void Print(PatrolScene scene, Dictionary<string, string> shown)
    {
        LevelHandler levelHandler = scene.levelHandler;
        HUDMenuEventListner hud = scene.hud;
        ChaseCarFinder finder = scene.policeCar.GetComponent<ChaseCarFinder>();
        GameObject[] raceCars = GameObject.FindGameObjectsWithTag("Player");
        IEnumerable<MapHandler> markers = new[] { scene.map.GetComponent<MapHandler>(), scene.driver.mapMarker, scene.enemyStop }
            .Concat(levelHandler.mapTargtes.Select(target => target.GetComponent<MapHandler>()));

        Console.WriteLine($"  state: {levelHandler.GetCurrentLevelState()} (before: {levelHandler.GetPreviousLevelState()})");
        Dictionary<string, string> block = new Dictionary<string, string>
        {
            ["level"] = string.Join(", ", levelHandler.levelsArray.Where(root => root.gameObject.activeSelf).Select(root => root.name + " root"))
                + (levelHandler.Level1CarTrigger.activeSelf ? ", car trigger shown" : "") + (levelHandler.Level1Checkpoint.activeSelf ? ", checkpoint shown" : ""),
            ["player"] = (playerManager.isPoliceManActive ? "on foot" : "in the car") + (scene.policeMan.activeSelf ? "" : ", officer hidden")
                + (scene.driver.gameObject.activeSelf ? "" : ", driver hidden") + ", joystick " + (scene.joystick.gameObject.activeSelf ? "shown" : "hidden")
                + (scene.joystick.isActive ? "" : " (locked)"),
            ["camera"] = (scene.vehicleCamera.target ? scene.vehicleCamera.target.name : "none") + (scene.vehicleCamera.followsPoliceMan ? ", on-foot offset" : ", car offset")
                + ", car " + (scene.policeCar.GetComponent<Rigidbody>().isKinematic ? "frozen" : "free"),
            ["lights"] = scene.policeCar.GetComponent<PoliceLights>().activeLight ? "on" : "off",
            ["tutorial"] = hud.tutorialLabel.text ?? "",
            ["hud"] = string.Join(", ", new[] { hud.stopCarButton, hud.goCarButton, hud.warningButton, hud.challanButton, hud.arrestButton, hud.respawnButton, hud.walkRunToggle, scene.player.hudOptionals[0] }
                .Where(button => button.activeSelf).Select(button => button.name + (button == hud.stopCarButton && hud.carToStop ? " (" + hud.carToStop.name + ")" : ""))),
            ["objectives"] = (scene.objectives.objectivesLabel.text ?? "").Replace("\n", " | "),
            ["chase"] = LevelHandler.isToChaseSpecificCar ? (finder.getChasedCarName() ?? "no such car") + (finder.carArrow.activeSelf ? ", arrow shown" : "") : "any car",
            ["panel"] = WheelControllerGenericNew.instance.levelCompletePanel.activeSelf ? "LEVEL COMPLETE"
                : WheelControllerGenericNew.instance.levelFailedPanel.activeSelf ? "LEVEL FAILED" : "none",
            ["animations"] = "officer " + (scene.policeMan.GetComponent<Animator>().playing ?? "none") + ", driver " + (scene.driver.GetComponent<Animator>().playing ?? "none"),
            ["map"] = "indicator on " + (MapBusIndicator.instance.target ? MapBusIndicator.instance.target.name : "nothing") + (scene.map.activeSelf ? "" : ", map hidden")
                + string.Concat(markers.Where(marker => marker.target && marker.gameObject.activeInHierarchy).Select(marker => ", " + marker.name + " marks " + marker.target.name)),
            ["traffic"] = scene.trafficCars.activeSelf ? "on" : "off",
            ["buy dialog"] = scene.buyDialog ? "open" : "closed",
            ["race"] = raceCars.Length == 0 ? "none" : $"can race {IRDSStatistics.canRace}, thief car health {LevelHandler.thiefCarHealth}, "
                + string.Join("; ", raceCars.Select(car => car.name + " " + car.GetComponent<IRDSCarControllerAI>().speedRestriction)),
        };
        foreach (KeyValuePair<string, string> entry in block)
        {
            if (!shown.TryGetValue(entry.Key, out string before) || before != entry.Value)
            {
                Console.WriteLine($"  {entry.Key}: {entry.Value}");
                shown[entry.Key] = entry.Value;
            }
        }
    }
}
