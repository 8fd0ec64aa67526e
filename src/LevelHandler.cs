/*
 * Runs each level of a police patrol game as a state machine. Awake hides every level root, logs a
 * level-start event through GAManager and activates the root for UserPrefs.currentLevel. Progress
 * arrives through SetCurrentLevelState, which saves the previous state and calls
 * UpdateLevelObjectives. That method switches on the zero-based level index and the new state to
 * move the policeman and driver, show HUD hints and buttons, spawn chase cars, and finally call
 * levelCompleted or levelFailed on WheelControllerGenericNew. The fields levelRepeater,
 * challanCounter, warningCounter and isLevelRespawn carry each level's progress between those
 * calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CnControls;

/// <summary>
/// Reached through SingeltonBase&lt;LevelHandler&gt;.Instance, which cases 0 and 1 below also use
/// to reach player. Most state is per instance, but isFirstTime, isToChaseSpecificCar and
/// thiefCarHealth are static, so they keep their values when a scene is reloaded.
/// </summary>
public class LevelHandler : SingeltonBase<LevelHandler>
{

	/// <summary>
	/// Only the current value is stored. The shown code writes it with Dialogue, Run and NoAction,
	/// and GetCurrentActionState reads it back.
	/// </summary>
	public enum ActionTypes
	{
		NoAction,
		Punch,
		Fire,
		Dialogue,
		Challan,
		Run,
		HandsUp
	}

	/// <summary>
	/// Each level case of UpdateLevelObjectives handles its own subset of these states. A state
	/// that a level's case does not list only re-enables the joystick there. NONE is the last
	/// member, so it is not the default: an unassigned LevelState field holds ENTERCAR, and
	/// previousLevelState reports ENTERCAR after the first SetCurrentLevelState call.
	/// </summary>
	public enum LevelState
	{
		ENTERCAR,
		EXITCAR,
		STOPCAR,
		CARSPOTTED,
		LETGOCAR,
		CHALLAN,
		DIALOGUE,
		FIGHT,
		DESTROYCAR,
		DRIVEROUTOFCAR,
		PERFORMCHALLAN,
		ISSUEWARNING,
		ARRESTED,
		DRIVERRANAWAY,
		HITONFACE,
		ENEMYDESTROYED,
		NONE
	}

	/// <summary>
	/// Static, so it survives scene reloads. LoadCurrentLevel sets it back to true on every level
	/// load.
	/// </summary>
	public static bool isFirstTime=true;

	/// <summary>
	/// ANY is what Start assigns before a level begins. The other members are stored in
	/// VehicleToFollow and passed to ChaseCarFinder.SetTargetonMap by the arrow-search levels:
	/// cases 3, 8, 19, 20, 23 and 24.
	/// </summary>
	public enum VehicleType
	{
        ANY,
		Truck,
		CarYellow,
		CarGray,
		CarRed,
		Bus
		
	}

	/// <summary>
	/// Static. ENTERCAR of the arrow-search levels sets it to true. Start clears it before a level
	/// starts, and so do the free-stop levels 2, 6, 10, 14 and 19 (cases 1, 5, 9, 13 and 18).
	/// </summary>
	public static bool isToChaseSpecificCar = false;

	/// <summary>
	/// Map markers for the multi-car chases (cases 12, 15, 16 and 17). The k-th car found with tag
	/// Player is bound to mapTargtes[k], so the array needs at least as many entries as there are
	/// such cars.
	/// </summary>
	public GameObject[] mapTargtes;

	/// <summary>
	/// Only SetCurrentLevelState writes these two fields, and previousLevelState always trails
	/// currentLevelState by one call. EXITCAR in cases 1 and 2 and LETGOCAR in case 18 branch on
	/// the previous value.
	/// </summary>
	LevelState previousLevelState;
	LevelState currentLevelState;
	ActionTypes currentActionType;

	/// <summary>
	/// Returned by GetVehicleToFollow. The search levels switch it on ENTERCAR and LETGOCAR as each
	/// target is dealt with; for example, case 19 goes from Bus to Truck.
	/// </summary>
	VehicleType VehicleToFollow;

	/// <summary>
	/// One-shot hint guards for this instance. The exit-car and stop-car flags are set when their
	/// hint first shows, so a repeated EXITCAR or STOPCAR in levels 2 and 3 stays silent. Case 1's
	/// DIALOGUE tests the go-car flag.
	/// </summary>
	bool isOnExitCarTutorialShown=false;
	bool isOnGoCarTutorialShown=false;
	bool isOnStopCarTutorialShown=false;
	bool isOnEnterCarTutorialShown=false;

	/// <summary>
	/// Looked up lazily at the top of UpdateLevelObjectives. Unity's overloaded null test there
	/// also finds it again if the cached object was destroyed. Cases 12, 15, 16, 17, 21 and 22 call
	/// AddNewObjective on it, so those levels need one in the scene.
	/// </summary>
	LevelObjectiveManager objectiveManager;

	/// <summary>
	/// Inspector references used by nearly every state branch. An empty one throws as soon as a
	/// branch that uses it runs.
	/// </summary>
	public playerManager player;
	public DriverManager driver;
	public HUDMenuEventListner hud;

	/// <summary>
	/// Static, and written on every ENTERCAR of the smuggler-chase levels: 50, 100, 160, 110, 140,
	/// 200, 160, 240 and 250 for levels 5, 7, 11, 13, 16, 17, 18, 22 and 23. Level 6 sets it to 0.
	/// </summary>
	public static float thiefCarHealth;

	// Use this for initialization
	void Start()
	{
		// Skipped once any ENTERCAR has set isLevelStarted. Start therefore cannot undo a target
		// vehicle or hidden map chosen by a state change that already ran. levelRepeater below is
		// zeroed either way.
		if (!isLevelStarted)
		{
			VehicleToFollow = VehicleType.ANY;
			isToChaseSpecificCar = false ;

			map.SetActive(true);
		}
		levelRepeater = 0;
    }

	// Update is called once per frame
	void Update()
	{
    }

	/// <summary>
	/// One root per level, 24 slots by default. Awake dereferences every slot and LoadCurrentLevel
	/// indexes by (currentLevel - 1) % 24, so each slot must hold a Transform.
	/// </summary>
	public Transform[] levelsArray = new Transform[24];

	/// <summary>
	/// Turned on by Start before any level has begun. ENTERCAR of the arrow-search levels turns it
	/// off; there the ChaseCarFinder on the Player2-tagged object is given the target instead.
	/// </summary>
	public GameObject map;

	/// <summary>
	/// Guards the one-time setup of the destroy-the-car levels. The first ENTERCAR spawns the race
	/// prefab and sets this flag; later ENTERCAR states only re-enter the car. Only case 6 clears
	/// it again, on the kill.
	/// </summary>
	bool isLevelRespawn;
   	/// <summary>
   	/// Per-level step counter whose meaning depends on the case. It is a hint-shown flag in cases 0
   	/// to 5, counts warnings in 11 and 13, drivers questioned in 7, kills in 12 and 15 to 17, and
   	/// finished stops in 18. In 19, 20, 23 and 24 it is the index of the current search target.
   	/// Start zeroes it, and several completion branches reset it.
   	/// </summary>
   	int levelRepeater;
	/// <summary>
	/// Incremented in cases 9, 14, 19, 20, 23 and 24. Start never touches them. Only the completion
	/// branches of cases 9, 19 and 20 (both counters) and 14 (challans only) zero them.
	/// </summary>
	int challanCounter, warningCounter;

	void Awake()
	{
		// Every root is hidden first so that only the one LoadCurrentLevel activates stays
		// visible.
		for (int i = 0; i < levelsArray.Length ; i++)
		{
			levelsArray[i].gameObject.SetActive(false);
		}


		// The extra tutorial event is logged only for episode 1, level 1.
		if (UserPrefs.currentEpisode == 1 && UserPrefs.currentLevel == 1)
        {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:lvlStart");
      
		}
		// For example, episode 2, level 5 logs "LevelStart:Episode2:Level5".
		SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelStart:Episode" + UserPrefs.currentEpisode + ":Level" + UserPrefs.currentLevel);
			LoadCurrentLevel();
    }

	public SimpleJoystick joystick; 
	/// <summary>
	/// Toggles the whole joystick object. UpdateLevelObjectives only flips joystick.isActive, which
	/// leaves the object in place; HidePlayer uses this method to remove the joystick when a level
	/// ends.
	/// </summary>
	public void EnableJoyStick(bool status) {
		joystick.gameObject.SetActive(status);
	}

	/// <summary>
	/// End-of-level sequence. Every call site passes 4 seconds, and each starts it in the same
	/// frame as levelCompleted or levelFailed. After the wait it removes the joystick, hides the
	/// policeman and releases the driver through HideDriver.
	/// </summary>
	IEnumerator HidePlayer(float t) {
		yield return new WaitForSeconds(t);
        EnableJoyStick(false) ;
		player.HidePoliceman();
        HideDriver();
	}

	/// <summary>
	/// Turns the car lights off and lets the driver go. It is public, and it is also the last step
	/// of HidePlayer.
	/// </summary>
	public void HideDriver() {
		player.EnableCarLights(false);
		driver.LetGoDriver();
	}

	/// <summary>
	/// Yields once through WaitForSeconds(0), then switches TutorialManager to its INTRO state.
	/// </summary>
	IEnumerator startTutorial() {
		yield return new WaitForSeconds(0f);
		SingeltonBase<TutorialManager>.Instance.ChangeState(TutorialManager.TutorialStates.INTRO);
	}

	/// <summary>
	/// Set to true by every ENTERCAR branch and by NONE in cases 0 and 1. Nothing here sets it back
	/// to false; Start reads it to skip its reset.
	/// </summary>
	bool isLevelStarted = false;

	// Load current level
	void LoadCurrentLevel()
	{
        isFirstTime = true;
		
		// Levels 1 to 24 map to slots 0 to 23, and level 25 wraps to slot 0. C#'s % keeps the
		// sign, so currentLevel 0 would give -1 and throw.
		levelsArray[(UserPrefs.currentLevel - 1) % 24].gameObject.SetActive(true);
        
		// Level 1 begins on foot; the car trigger it enables here is paired with Level1Checkpoint,
		// which ENTERCAR activates.
		if (UserPrefs.currentLevel == 1){
			hud.ShowTutorial("Go near the car using joystick.",0);
			Level1CarTrigger.SetActive(true);
		}	
        
        if (UserPrefs.currentLevel == 2)
        {
            hud.ShowTutorial("Stop random cars and check their documents and issue warning if something is wrong.",0);
			// Level 2 starts with the on-foot car stopper enabled; its STOPCAR branch disables it
			// again.
			player.EnablePoliceManCarStopper();
        }

	} 
      public bool PlayerOnFoot = false;
	public bool LastPopupForLevel1 = false;
	/// <summary>
	/// Activated by ENTERCAR of level 1.
	/// </summary>
	public GameObject Level1Checkpoint;
	/// <summary>
	/// Activated by LoadCurrentLevel for level 1 only.
	/// </summary>
	public GameObject Level1CarTrigger;

	public LevelState GetCurrentLevelState()
	{
		return currentLevelState;
	}

	public LevelState GetPreviousLevelState()
	{
		return previousLevelState;
	}

	public VehicleType GetVehicleToFollow() {
		return VehicleToFollow;
	}

	/// <summary>
	/// The single entry point for progress. The old state is saved before the new one so that
	/// UpdateLevelObjectives can branch on both. Calling it twice with the same state makes
	/// previous equal current; a second EXITCAR in level 2 would then no longer see STOPCAR as
	/// previous.
	/// </summary>
	public void SetCurrentLevelState(LevelState state)
	{
		previousLevelState = currentLevelState;
		currentLevelState = state;
		UpdateLevelObjectives();
	}

	/// <summary>
	/// Overwrites the stored target only. Unlike ENTERCAR in the search levels, it does not call
	/// ChaseCarFinder.SetTargetonMap.
	/// </summary>
	public void SetVehicleType(VehicleType state) {
		VehicleToFollow = state;
    }

	public ActionTypes GetCurrentActionState()
	{
		return currentActionType;
	}

	/// <summary>
	/// Stores the value only and does not call UpdateLevelObjectives. Cases 5, 7, 23 and 24 call it
	/// just before driver.Action() or player.Action().
	/// </summary>
	public void SetCurrentActionState(ActionTypes state)
	{
		currentActionType = state;
	}

	/// <summary>
	/// Public way to finish level 1 through levelCompleted(0); level 1's own state cases never call
	/// levelCompleted.
	/// </summary>
	public void CompleteLevel1() {
		FindObjectOfType<WheelControllerGenericNew>().levelCompleted(0);
	}

    /// <summary>
    /// Acts on the state just stored by SetCurrentLevelState. Most branches start HUD hints,
    /// animations or coroutines, so a repeated state can repeat their effects unless a guard such
    /// as levelRepeater or a tutorial flag stops it.
    /// </summary>
    public void UpdateLevelObjectives()
    {

		if(!objectiveManager) {
			objectiveManager = FindObjectOfType<LevelObjectiveManager>();
		}

		// Every state change starts with the joystick active. Branches that need the player to
		// stand still (talking, warnings, challans) set isActive back to false after this line.
		// Without this line the joystick would stay off after those states.
		joystick.isActive = true;

		// Case n handles level n + 1, and the cases are not in numeric order. Case 24 is reached
		// only when currentLevel is 25, a level that LoadCurrentLevel maps to root slot 0.
		switch (UserPrefs.currentLevel-1)
        {
            // Level 1: walk to the car (NONE), then drive to the checkpoint (ENTERCAR). Finishing
            // is left to CompleteLevel1.
            case 0:
                switch (currentLevelState)
                {
                    case LevelState.NONE:
                       	isLevelStarted = true;
						SingeltonBase<LevelHandler>.Instance.player.EnablePoliceMan();
                        // Only cases 0 and 1 check that a MapHandler exists before calling
                        // DisableTarget; later cases call it directly.
                        if (UnityEngine.Object.FindObjectOfType<MapHandler>())
                        {
                            UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
                        }
                        break;
                    case LevelState.ENTERCAR:
						Level1Checkpoint.SetActive(true);
                        isLevelStarted = true;
                        WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
                        if (UnityEngine.Object.FindObjectOfType<MapHandler>())
                        {
                            UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
                        }
						// A shown-once flag here: 0 shows the hint and bumps the counter to 1, so
						// re-entering the car stays silent until Start zeroes it.
						if (levelRepeater == 0)
						{
							hud.ShowTutorial("Drive to the checkpoint using car controls.", 0);
							levelRepeater++;
						}
                        break;
				}
                break;
            // Level 2: stop a vehicle and give one warning. Unlike later levels, it completes in
            // DIALOGUE rather than in LETGOCAR.
            case 1:
                switch (currentLevelState)
                {
                    case LevelState.NONE:
						isLevelStarted = true;
						SingeltonBase<LevelHandler>.Instance.player.EnablePoliceMan();
                        if (UnityEngine.Object.FindObjectOfType<MapHandler>())
                        {
                            UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
                        }
                        break;
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
                        if (UnityEngine.Object.FindObjectOfType<MapHandler>())
                        {
                            UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
                        }
						if (levelRepeater == 0)
						{
							hud.ShowTutorial("Stop any vehicle by driving near it.", 0);
							levelRepeater++;
						}
						break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        // The hint follows only a STOPCAR, and only once, because the flag stays
                        // set for this instance.
                        if (previousLevelState == LevelState.STOPCAR)
                            if (!isOnExitCarTutorialShown)
                            {
                                isOnExitCarTutorialShown = true;
                                hud.ShowTutorial("Move to driver door point, near stopped car",0);

                            }
                        break;
                    case LevelState.STOPCAR:
                        // Besides stopping on foot, this turns off the car stopper that
                        // LoadCurrentLevel enabled for level 2.
                        player.StopCarOnFoot();
                        player.DisablePoliceManCarStopper();
						player.EnableCarLights(false);
						hud.ShowTutorial("Move to driver door point, near stopped car",0); 
                        break;
                    case LevelState.DRIVEROUTOFCAR:
						player.EnablePoliceManDialogueCamera();
                        joystick.isActive = false;
                        hud.isInsideRedSpot = true;
                        player.doTalking();
						break;
					case LevelState.ISSUEWARNING:
						joystick.isActive = false;
                        hud.DisablePoliceOptions();
						player.IssueWarning();
						break;
					case LevelState.CARSPOTTED:
                        break;
                    case LevelState.DIALOGUE:
						player.DisablePoliceManDialogueCamera();
						joystick.isActive = false;
						// Completion is gated on isOnGoCarTutorialShown being false.
						if (!isOnGoCarTutorialShown) {
							hud.ShowTutorial("Warning given" + GameConstants.ChallanText() , 2f);
							// The ending used throughout: HidePlayer is started and levelCompleted
							// is called in the same frame, and the hiding itself follows 4 seconds
							// later.
							StartCoroutine(HidePlayer(4f));
							isToChaseSpecificCar = false;
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						}
						break;
				}
                break;
            // Level 3: one challan. DRIVEROUTOFCAR offers the police options with (false, true).
            // PERFORMCHALLAN has the player write and the driver receive the ticket. CHALLAN
            // brings up the GO button, and LETGOCAR completes the level.
            case 2:
                switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
						if (levelRepeater == 0)
						{
							hud.ShowTutorial("Keep petrolling on the border and issue a challan ticket to any one not following rules.", 0);
							levelRepeater++;
						}
						WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
                        UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
                        break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();

                        if (previousLevelState == LevelState.STOPCAR)
                            if (!isOnExitCarTutorialShown)
                            {
                                hud.ShowTutorial("Walk into blue spot near stopped vehicle.",0);
                                isOnExitCarTutorialShown = true;
                            }
                        break;
                    case LevelState.STOPCAR:
						player.EnableCarLights(true);
                       
                        player.EnableCarLights(true);
                       
					   // The exit hint shows on the first STOPCAR only; EXITCAR then adds its
					   // blue-spot hint once, provided it follows STOPCAR.
					   if (!isOnStopCarTutorialShown) {
							isOnStopCarTutorialShown = true;
                            hud.ShowTutorial("Tap on door button to exit",0);

						}
						break;
                    case LevelState.LETGOCAR:
						player.EnableCarLights(false);
                        player.DisablePoliceManDialogueCamera();
                        joystick.isActive = false;
						player.LetGoDriver();
						player.EnableCarLights(false);
                        levelRepeater = 0;
                        StartCoroutine(HidePlayer(4f));
                        FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
                        break;
                    case LevelState.DRIVEROUTOFCAR:
						player.EnablePoliceManDialogueCamera();
                        joystick.isActive = false;

                        hud.isInsideRedSpot = true;
                        hud.ShowTutorial("Tap Challan button to issue challan ticket" + GameConstants.ChallanText(), 0.5f);
                        hud.EnablePoliceOptions(false, true);
                        break;
                    case LevelState.PERFORMCHALLAN:
                        joystick.isActive = false;
                        hud.DisablePoliceOptions();
                        player.DoChallan();
                        driver.RecieveTicket();

                        break;
                    case LevelState.CHALLAN:
                        joystick.isActive = false;
                        hud.ShowTutorial("Challan done. Tap on GO button to let the driver go.", 2.5f);
                        hud.EnableGoCarButton(true, 3);
                        break;
                }
                break;

            // Level 4: warn a specific truck. ENTERCAR fixes the target to Truck, enables the
            // ChaseCarFinder on the Player2-tagged object and marks the truck on the map. The stop
            // then runs through ISSUEWARNING, DIALOGUE (GO button) and LETGOCAR, which completes
            // the level.
            case 3:
                switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        VehicleToFollow = VehicleType.Truck;
                        isToChaseSpecificCar = true;
                        WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
                        hud.ShowTutorial("Follow the truck with an arrow on it.It seems suspicious, stop it and give driver a warning.", 0);
                        GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().enabled = true;
                        GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.Truck);
                   
                        break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
                        break;
                    case LevelState.DRIVEROUTOFCAR:
						player.EnablePoliceManDialogueCamera();
                        joystick.isActive = false;

                        hud.isInsideRedSpot = true;
                        hud.ShowTutorial("Tap Warning to issue warning" + GameConstants.ChallanText(), 0.5f);
                        hud.EnablePoliceOptions(true, false);
                        break;
                    case LevelState.LETGOCAR:
						player.EnableCarLights(false);
                        player.DisablePoliceManDialogueCamera();
                        joystick.isActive = false;
						player.EnableCarLights(false);
						player.LetGoDriver();
                        levelRepeater = 0;
                        StartCoroutine(HidePlayer(4f));
                        FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
                        break;
                    case LevelState.ISSUEWARNING:
                        joystick.isActive = false;
                        hud.DisablePoliceOptions();
                        player.IssueWarning();
                        driver.doTalking();
                        break;
                    case LevelState.DIALOGUE:
						player.EnablePoliceManDialogueCamera();
						joystick.isActive = false;
                         hud.ShowTutorial("Warning given. Let him go.", 4);
                        hud.EnableGoCarButton(true, 4.5f);
						break;
				}
                break;

            // Level 5: destroy one smuggler car. The first ENTERCAR swaps ambient traffic for the
            // iRds_Level1 prefab, and the kill arrives as ENEMYDESTROYED, which completes the
            // level.
            case 4:
                switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 50;
						isLevelStarted = true;
						// Keeps the setup to one run. Without it, each re-entry would spawn
						// another prefab, and GameObject.Find would return null for the already
						// hidden traffic container.
						if (!isLevelRespawn)
						{
							player.trafficSpawner.gameObject.SetActive(false);
							GameObject.Find("TrafficCarsContainer").SetActive(false);
							hud.EnableGoCarButton(false, 0f);
							Instantiate(Resources.Load("iRDSLevels/iRds_Level1"), new Vector3(0, 0, 0), Quaternion.identity);
							// This level and the single-car levels 11, 22 and 23 leave SetCanRace
							// true after the kill; level 7 and the multi-car levels set it back to
							// false.
							IRDSStatistics.SetCanRace(true);
							// In these levels the Player tag is on the AI smuggler car, whose
							// IRDSCarControllerAI receives EnableSpeedRestriction. The police car
							// does not carry this tag here.
							GameObject.FindGameObjectWithTag("Player").GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 36, true, 18f);
						if (levelRepeater == 0)
						{
							hud.ShowTutorial("Follow the car using the map and destroy it by hitting.", 0);
							levelRepeater++;
						}
						// Binds the map marker on the EnemyStop object to the first car found with
						// tag Player.
						GameObject.FindGameObjectWithTag("EnemyStop").GetComponent<MapHandler>().target = GameObject.FindGameObjectWithTag("Player").transform;
							isLevelRespawn = true;

						}
						// Runs on every ENTERCAR, whether or not the one-time setup ran.
						WheelControllerGenericNew.instance.enterExitHandler.EnterCar();

                        break;
                    case LevelState.ENEMYDESTROYED:
						StartCoroutine(HidePlayer(4f));
						hud.ShowTutorial("Good Job you have destroyed the smuggler's car", 0);
						FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);

						break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        hud.ShowTutorial("Enter in your car to continue...", 0.5f);
                        break;
				}
                break;
            // Level 14: two warnings, counted in levelRepeater. Trace: ENTERCAR at 0 asks for two;
            // ISSUEWARNING moves 0 to 1; LETGOCAR at 1 sends the player back; ENTERCAR at 1 asks
            // for one more; ISSUEWARNING moves 1 to 2; LETGOCAR at 2 resets the counter and
            // completes.
            case 13:
                switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
                        UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
						isToChaseSpecificCar = false;
						if (levelRepeater == 1)
						{
							hud.ShowTutorial("Stop one more vehicle and issue warning.", 0.5f);
						}
						else if (levelRepeater == 0)
						{
							hud.ShowTutorial("Stop any two vehicles which seems to not following rules and issue warnings.", 0.5f);
						}
						break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
                        break;
                    case LevelState.DIALOGUE:
                        joystick.isActive = false;
                        break;
                    case LevelState.EXITCAR:
                        player.EnableCarLights(true);
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        break;
                    case LevelState.LETGOCAR:
                        player.EnableCarLights(false);
						player.DisablePoliceManDialogueCamera();
						joystick.isActive = true;
                        player.EnableCarLights(false);
                        player.LetGoDriver();
                        player.IdlePoliceMan();
                        if (levelRepeater == 1)
                        {
                            hud.ShowTutorial("Get back into your car.", 1);
                        }
                        else if (levelRepeater == 2)
                        {

                            levelRepeater = 0;
                            StartCoroutine(HidePlayer(4f));
                            FindObjectOfType<WheelControllerGenericNew>().levelCompleted(1);
                        }
                        break;
                    case LevelState.DRIVEROUTOFCAR:
						player.EnablePoliceManDialogueCamera();
						joystick.isActive = false;

						hud.isInsideRedSpot = true;
						player.doTalking();
						hud.EnablePoliceOptions(true, false);
						break;
                    case LevelState.ISSUEWARNING:
                        joystick.isActive = false;
                        hud.DisablePoliceOptions();
                        player.IssueWarning();
                        // Both branches are identical. A warning after the second matches neither,
                        // so it is not counted.
                        if (levelRepeater == 0)
                        {
                            hud.ShowTutorial("Warning Issued" + GameConstants.ChallanText() + " Let him go.", 1.5f);
                            hud.EnableGoCarButton(true,2f);
                            levelRepeater++;
                        }
                        else if (levelRepeater == 1)
                        {
                            hud.ShowTutorial("Warning Issued" + GameConstants.ChallanText() + " Let him go.", 1.5f);
                            hud.EnableGoCarButton(true,2f);
                            levelRepeater++;
                        }
                        break;
				}
                break;

            // Level 7: the same as level 5 but with the iRds_Level2 prefab. The kill also stops
            // the race and clears isLevelRespawn, so a later ENTERCAR would run the setup again.
            case 6:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 100;
						isLevelStarted = true;
						if (!isLevelRespawn)
						{
							player.trafficSpawner.gameObject.SetActive(false);
							// The container is already off when the block runs again after the kill, and
							// GameObject.Find sees active objects only.
							if (GameObject.Find("TrafficCarsContainer"))
							{
								GameObject.Find("TrafficCarsContainer").SetActive(false);
							}

							Instantiate(Resources.Load("iRDSLevels/iRds_Level2"), new Vector3(0, 0, 0), Quaternion.identity);

							IRDSStatistics.SetCanRace(true);
							GameObject.FindGameObjectWithTag("Player").GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 30, true, 21f);
						if (levelRepeater == 0)
						{
							hud.ShowTutorial("Follow Car on map. Destroy it by hitting.", 0);
							levelRepeater++;
						}
						GameObject.FindGameObjectWithTag("EnemyStop").GetComponent<MapHandler>().target = GameObject.FindGameObjectWithTag("Player").transform;
							isLevelRespawn = true;

						}
						WheelControllerGenericNew.instance.enterExitHandler.EnterCar();

                        break;
                    case LevelState.ENEMYDESTROYED:
						IRDSStatistics.SetCanRace(false);
						StartCoroutine(HidePlayer(4));
						hud.ShowTutorial("Smuggler's car have been destroyed. Good Job!", 0);
						FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						isLevelRespawn = false;
						break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();

						break;
				}
                break;
            // Level 8: find the smuggler by stopping vehicles. levelRepeater counts drivers
            // questioned, and DIALOGUE decides: the first two are innocent and get the GO button,
            // the third is the smuggler and gets the arrest button. The level ends with ARRESTED
            // (complete) or DRIVERRANAWAY (fail).
            case 7:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
						isLevelStarted = true;
						// Only the first two rounds clear the map target.
						if (levelRepeater == 0)
						{
							UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
							hud.ShowTutorial("Stop random vehicles to search for smuggler.", 0);
						}
						else if (levelRepeater == 1)
						{
							UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
							hud.ShowTutorial("You are doing great, keep searching.", 0.5f);
						}
						else if (levelRepeater == 2)
						{
							hud.ShowTutorial("Smuggler looks real close, try stopping another vehicle.", 0.5f);
						}
						WheelControllerGenericNew.instance.enterExitHandler.EnterCar();

						break;
                    case LevelState.DRIVEROUTOFCAR:
						player.EnablePoliceManDialogueCamera();
						joystick.isActive = false;

						hud.isInsideRedSpot = true;
						// All three branches set the same Dialogue action. From a fourth stop on,
						// the previous action is left as it was, and player.Action() and
						// driver.Action() are still called.
						if (levelRepeater == 0)
						{
							SetCurrentActionState(ActionTypes.Dialogue);
						}
						else if (levelRepeater == 1)
						{
							SetCurrentActionState(ActionTypes.Dialogue);
						}
						else if (levelRepeater == 2)
						{
							SetCurrentActionState(ActionTypes.Dialogue);
						}
						player.Action();
						driver.Action();
						break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
						break;
					case LevelState.DIALOGUE:
						joystick.isActive = false;
						if (levelRepeater==0)
						{
                                                       hud.ShowTutorial("This one seems innocent, Let him go", 3);
                            hud.EnableGoCarButton(true, 3.5f);
						}
						else if (levelRepeater == 1)
						{
							 hud.ShowTutorial("This one also seems innocent, Let him go", 3);
                            hud.EnableGoCarButton(true, 3.5f);
						}
						else if (levelRepeater == 2)
						{
							 hud.ShowTutorial("Smuggler spotted, Arrest him", 3);
                            hud.ArrestButton(true, 3.5f);

                        }
						// Counted after the message, so the checks above see the number of earlier
						// stops: 0, then 1, then 2 for the smuggler.
						levelRepeater++;
						break;
					case LevelState.LETGOCAR:
						player.EnableCarLights(false);
						player.DisablePoliceManDialogueCamera();
						joystick.isActive = true;
						player.EnableCarLights(false);
						player.LetGoDriver();
						player.IdlePoliceMan();
						break;
					case LevelState.DRIVERRANAWAY:
						joystick.isActive = true;
						StartCoroutine(HidePlayer(4f));
						hud.ShowTutorial("You lost the smuggler.", 0.5f);
						// Failing follows the same pattern, with levelFailed in place of
						// levelCompleted.
						FindObjectOfType<WheelControllerGenericNew>().levelFailed(1.5f);
                        break;
                    case LevelState.ARRESTED:
                        player.DisablePoliceManDialogueCamera();
                        driver.HandsUp();
                        player.FirePosition();
                        StartCoroutine(HidePlayer(4.0f));
                        FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2.0f);
                        break;
                }
                break;
            // Level 9: like level 4, but with a bus and the map hidden. This case only calls
            // SetTargetonMap and does not set ChaseCarFinder.enabled. Its LETGOCAR leaves the
            // joystick active.
            case 8:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                      isLevelStarted = true;
                        map.gameObject.SetActive(false);
                      VehicleToFollow = VehicleType.Bus;
                      WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
                      isToChaseSpecificCar = true;
                        hud.ShowTutorial("Search a Bus with arrow on it. Give driver a warning" + GameConstants.ChallanText(), 0);
                        GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.Bus);
                      UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
                        break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
                        break;
                    case LevelState.DRIVEROUTOFCAR:
						player.EnablePoliceManDialogueCamera();
						joystick.isActive = false;
                        
                        hud.isInsideRedSpot = true;
                        hud.ShowTutorial("Tap Warning to issue warning" + GameConstants.ChallanText(), 0.5f);
                        hud.EnablePoliceOptions(true, false);
                        break;
                    case LevelState.LETGOCAR:
						player.EnableCarLights(false);
                        player.DisablePoliceManDialogueCamera();
                        joystick.isActive = true;
                        player.EnableCarLights(false);
                        player.LetGoDriver();
                        levelRepeater = 0;
                        StartCoroutine(HidePlayer(4f));
                        FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
                        break;
                    case LevelState.ISSUEWARNING:
                        joystick.isActive = false;
                        hud.DisablePoliceOptions();
                        player.IssueWarning();
                        driver.doTalking();
                        break;
                    case LevelState.DIALOGUE:
						joystick.isActive = false;
                        hud.ShowTutorial("Warning given. Let him go.", 4);
                        hud.EnableGoCarButton(true, 4.5f);
						break;
				}
                break;

            // Level 13: two smuggler cars. Each AI car tagged Player gets its own speed
            // restriction and map marker, and two ENEMYDESTROYED reports finish the level.
            case 12:
                switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 110;
						isLevelStarted = true;
						if (!isLevelRespawn)
						{
							player.trafficSpawner.gameObject.SetActive(false);
							GameObject.Find("TrafficCarsContainer").SetActive(false);
							Instantiate(Resources.Load("iRDSLevels/iRds_Level3"), new Vector3(0, 0, 0), Quaternion.identity);
							IRDSStatistics.SetCanRace(true);

							// i pairs the k-th car found with mapTargtes[k] and with 25 + k as the
							// last speed argument, for example 25 and 26 for two cars. The pairing
							// follows the order in which FindGameObjectsWithTag returns the cars.
							int i = 0;
							foreach (GameObject g in GameObject.FindGameObjectsWithTag("Player"))
							{
								g.GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 113, true, 25f + i);
								mapTargtes[i].SetActive(true);
								 mapTargtes[i].GetComponent<MapHandler>().target = g.transform;
								i++;
							}

							hud.ShowTutorial("Chase cars shown on map. Destroy them by hitting.", 0);
							// EnemyStop still follows only the first car found.
							GameObject.FindGameObjectWithTag("EnemyStop").GetComponent<MapHandler>().target = GameObject.FindGameObjectWithTag("Player").transform;
							isLevelRespawn = true;

						}
                        WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
						break;
                    case LevelState.ENEMYDESTROYED:
						// Trace: the first kill, at 0, takes the else branch, moves to 1 and shows
						// "one more left". The second kill, at 1, completes the level.
						// levelRepeater is not reset here.
						if (levelRepeater == 1)
						{
							hud.ShowTutorial("Smugglers has been destroyed.", 1);
							IRDSStatistics.SetCanRace(false);
							StartCoroutine(HidePlayer(4));
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						}
						else {
							levelRepeater++;
							hud.ShowTutorial("Well done. Just one more left.", 1);
						}

						break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
						objectiveManager.AddNewObjective("Enter in your car.");
						break;
				}
                break;
            // Level 10: one warning and one challan, in either order. The two counters record what
            // has been done.
            case 9:
                switch (currentLevelState)
                {
                    case LevelState.DIALOGUE:
                        joystick.isActive = false;
						break;
					case LevelState.ENTERCAR:
						isLevelStarted = true;
						WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
						isToChaseSpecificCar = false;
						UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
						// For example, a warning given first leaves warningCounter at 1 and
						// challanCounter at 0, so the next ENTERCAR asks for a challan. With both
						// above zero, no hint is shown.
						if (challanCounter == 0 && warningCounter == 0)
						{
							hud.ShowTutorial("Issue one warning and one challan ticket.", 0.5f);
						}
						else if (challanCounter == 0)
						{
							hud.ShowTutorial("Stop one more vehicle and issue challan ticket.", 0.5f);
						}
						else if (warningCounter == 0)
						{
							hud.ShowTutorial("Stop one more vehicle and issue warning.", 0.5f);
						}
						break;
					case LevelState.EXITCAR:
						player.EnableCarLights(true);
						WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
						break;
					case LevelState.LETGOCAR:
						player.EnableCarLights(false);
						player.DisablePoliceManDialogueCamera();
						joystick.isActive = true;
						player.EnableCarLights(false);
						player.LetGoDriver();
						player.IdlePoliceMan();
						// Completion needs at least one of each; two warnings and no challan take
						// the first branch again.
						if (warningCounter == 0 || challanCounter == 0)
						{
							hud.ShowTutorial("Get back into your car.", 1);
						}
						if (warningCounter > 0 && challanCounter > 0)
						{
							warningCounter = 0;
							challanCounter = 0;
							StartCoroutine(HidePlayer(4f));
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(1);
						}
						break;
					case LevelState.DRIVEROUTOFCAR:
						player.EnablePoliceManDialogueCamera();
						joystick.isActive = false;
						hud.isInsideRedSpot = true;
						player.doTalking();
						hud.EnablePoliceOptions(true, true);
						break;
					case LevelState.ISSUEWARNING:
						joystick.isActive = false;
						hud.DisablePoliceOptions();
						player.IssueWarning();
						warningCounter++;
						hud.ShowTutorial("Warning Issued" + GameConstants.ChallanText() + " Let him go.", 1.5f);
						hud.EnableGoCarButton(true,2f);
						break;
					case LevelState.PERFORMCHALLAN:
						joystick.isActive = false;
						hud.DisablePoliceOptions();
						player.DoChallan();
						driver.RecieveTicket();
						challanCounter++;
						hud.ShowTutorial("Challan done" + GameConstants.ChallanText() +" Let him go.", 1.5f);
						hud.EnableGoCarButton(true, 2f);
						break;
					case LevelState.STOPCAR:
						player.EnableCarLights(true);
						break;
				}
                break;
            // Level 11: one smuggler car, with the iRds_Level4 prefab placed at x = -3. The kill
            // completes the level and leaves the race flag on.
            case 10:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 160;
						isLevelStarted = true;
						if (!isLevelRespawn)
						{
							player.trafficSpawner.gameObject.SetActive(false);
							GameObject.Find("TrafficCarsContainer").SetActive(false);

							Instantiate(Resources.Load("iRDSLevels/iRds_Level4"), new Vector3(-3f, 0, 0), Quaternion.identity);
							IRDSStatistics.SetCanRace(true);

							hud.ShowTutorial("Chase car shown on map. Destroy it by hitting.", 0.5f);
							GameObject.FindGameObjectWithTag("Player").GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 89, true, 20f);
							GameObject.FindGameObjectWithTag("EnemyStop").GetComponent<MapHandler>().target = GameObject.FindGameObjectWithTag("Player").transform;
							isLevelRespawn = true;

						}
						WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
						break;
                    case LevelState.ENEMYDESTROYED:
						hud.ShowTutorial(" Well done Smugglers has been destroyed.", 1);
						StartCoroutine(HidePlayer(4f));
						FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        break;
                }
                break;

            // Level 12: the same two-warning flow as level 14, timed by the HUD text.
            case 11:
				switch (currentLevelState)
                {
                    case LevelState.DIALOGUE:
                        joystick.isActive = false;
                        break;
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
                        UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
                        if (levelRepeater == 1)
                        {
                            hud.ShowTutorial("Stop one more vehicle and issue warning.", 0.5f);
                        }
                        else if (levelRepeater == 0)
                        {
                            hud.ShowTutorial("Stop two vehicles and issue warnings in given time.", 0.5f);
                        }
                        break;
                    case LevelState.EXITCAR:
                        player.EnableCarLights(true);
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
                        break;
                    case LevelState.LETGOCAR:
                        player.EnableCarLights(false);
                        player.DisablePoliceManDialogueCamera();
                        joystick.isActive = true;
                        player.EnableCarLights(false);
                        player.LetGoDriver();
                        player.IdlePoliceMan();
                        if (levelRepeater == 1)
                        {
                            hud.ShowTutorial("Hurry up! Get back into your car.", 1);
                        }
                        else if (levelRepeater == 2)
                        {

                            levelRepeater = 0;
                            StartCoroutine(HidePlayer(4f));
                            FindObjectOfType<WheelControllerGenericNew>().levelCompleted(1);
                        }
                        break;
                    case LevelState.DRIVEROUTOFCAR:
						player.EnablePoliceManDialogueCamera();
						joystick.isActive = false;
						hud.isInsideRedSpot = true;
                        player.doTalking();
                        hud.EnablePoliceOptions(true, false);
                        break;
                    case LevelState.ISSUEWARNING:
                        joystick.isActive = false;
                        hud.DisablePoliceOptions();
                        player.IssueWarning();
                        if (levelRepeater == 0)
                        {
                            hud.ShowTutorial("Warning Issued" + GameConstants.ChallanText() + " Let him go.", 1.5f);
                            hud.EnableGoCarButton(true,2f);
                        }
                        else if (levelRepeater == 1)
                        {
                            hud.ShowTutorial("Warning Issued" + GameConstants.ChallanText() + " Let him go.", 1.5f);
                            hud.EnableGoCarButton(true,2f);
                        }
                        // Raised on every warning, outside both branches. A third warning
                        // therefore moves the counter to 3, and LETGOCAR at 3 matches neither
                        // branch.
                        levelRepeater++;
                        break;
				}
                break;

            // Level 6: catch a runner. Because this assignment sits before the inner switch, it
            // clears the flag on every state change of this level.
            case 5:
                isToChaseSpecificCar = false;
                switch (currentLevelState)
                {
                    case LevelState.DIALOGUE:
                        joystick.isActive = false;
                        break;
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 0;
                        isLevelStarted = true;
                        WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
                        if (levelRepeater == 0)
                        {
                            hud.ShowTutorial("Stop any vehicle. Check vehicle for illegal items", 0);
                            levelRepeater++;
                        }
                        break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        break;
                    case LevelState.ARRESTED:
                        joystick.isActive = false;
                        driver.HandsUp();
                        player.FirePosition();
                        StartCoroutine(HidePlayer(4f));
                        FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
                        break;
                    case LevelState.DRIVERRANAWAY:
                        StartCoroutine(HidePlayer(4f));
                        driver.HideDriver();
                        hud.ShowTutorial("You lost a smuggler.", 0.5f);
                        FindObjectOfType<WheelControllerGenericNew>().levelFailed(1.5f);
                        break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
                        break;
                    case LevelState.CARSPOTTED:
                        break;
                    // The stopped driver flees. The joystick stays on for the foot chase, the
                    // action becomes Run before driver.Action(), the driver is shown on the map,
                    // and PoliceDetector.isPoliceBehind is set. ARRESTED then completes the level
                    // and DRIVERRANAWAY fails it.
                    case LevelState.DRIVEROUTOFCAR:
                        joystick.isActive = true;
                        hud.isInsideRedSpot = true;
                        SetCurrentActionState(ActionTypes.Run);
                        hud.ShowTutorial("Criminal is running, dont let him go too far.", 0.5f);
                        driver.Action();
                        driver.ShowOnMap();
                        player.ResetRotation();
                        PoliceDetector.isPoliceBehind = true;
                        break;
                }
                break;

            // Level 16: a two-car chase like level 13, with the iRds_Level5 prefab at x = -2.5.
            case 15:
				switch (currentLevelState)
                {
                    case LevelState.DIALOGUE:
                        joystick.isActive = false;
                        break;
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 140;
						isLevelStarted = true;
						if (!isLevelRespawn)
						{
							player.trafficSpawner.gameObject.SetActive(false);
							GameObject.Find("TrafficCarsContainer").SetActive(false);
							Instantiate(Resources.Load("iRDSLevels/iRds_Level5"), new Vector3(-2.5f, 0, 0), Quaternion.identity);
							IRDSStatistics.SetCanRace(true);

							int i = 0;
							foreach (GameObject g in GameObject.FindGameObjectsWithTag("Player"))
							{
								g.GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 113, true,25f+ i);
								mapTargtes[i].SetActive(true);
								mapTargtes[i].GetComponent<MapHandler>().target = g.transform;
								i++;
							}

							hud.ShowTutorial("Chase cars shown on map. Destroy them by hitting.", 0.5f);
							GameObject.FindGameObjectWithTag("EnemyStop").GetComponent<MapHandler>().target =GameObject.FindGameObjectWithTag("Player").transform;
							isLevelRespawn = true;
						}
						WheelControllerGenericNew.instance.enterExitHandler.EnterCar();

						break;
                    case LevelState.ENEMYDESTROYED:
						if (levelRepeater == 1)
						{
							hud.ShowTutorial("Smugglers has been destroyed.", 1);
							IRDSStatistics.SetCanRace(false);
							StartCoroutine(HidePlayer(4));
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						}
						else {
							levelRepeater++;
							hud.ShowTutorial("Well done. Just One more left.", 1f);
						}
						break;
                    case LevelState.EXITCAR:
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
						objectiveManager.AddNewObjective("Enter in your car.");
						break;
				}
                break;
            // Level 15: two challans. challanCounter rises in CHALLAN, not in PERFORMCHALLAN, so
            // only a challan that reaches the CHALLAN state counts. A warning is offered and
            // handled but never counted.
            case 14:
				switch (currentLevelState)
                {
                    case LevelState.DIALOGUE:
                        joystick.isActive = false;
                        break;
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        WheelControllerGenericNew.instance.enterExitHandler.EnterCar();
                        UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
                        if (challanCounter == 1)
                        {
                            hud.ShowTutorial("Stop one more vehicle and issue challan ticket.", 0.5f);
                        }
                        else if (challanCounter == 0)
                        {
                            hud.ShowTutorial("Stop two vehicles and issue challan tickets in given time.", 0.5f);
                        }
                        break;
                    case LevelState.EXITCAR:
                        player.EnableCarLights(true);
                        WheelControllerGenericNew.instance.enterExitHandler.ExitCar();
                        break;
                    case LevelState.LETGOCAR:
                        player.EnableCarLights(false);
                        player.DisablePoliceManDialogueCamera();
                        joystick.isActive = true;
                        player.EnableCarLights(false);
                        player.LetGoDriver();
                        player.IdlePoliceMan();
                        // Trace: the first CHALLAN moves 0 to 1, and LETGOCAR at 1 sends the
                        // player back. The second CHALLAN moves 1 to 2, and LETGOCAR at 2 zeroes
                        // the counter and completes.
                        if (challanCounter == 1)
                        {
                            hud.ShowTutorial("Get back into your car.", 1);
                        }
                        else if (challanCounter == 2)
                        {

                            challanCounter = 0;
                            StartCoroutine(HidePlayer(4f));
                            FindObjectOfType<WheelControllerGenericNew>().levelCompleted(1);
                        }
                        break;
                    case LevelState.DRIVEROUTOFCAR:
						player.EnablePoliceManDialogueCamera();
						joystick.isActive = false;
						hud.isInsideRedSpot = true;
                        player.doTalking();
                        hud.EnablePoliceOptions(true, true);
                        break;
                    case LevelState.ISSUEWARNING:
                        joystick.isActive = false;
                        hud.DisablePoliceOptions();
                        player.IssueWarning();
                        hud.ShowTutorial("Warning Issued" + GameConstants.ChallanText() , 1.5f);
                       hud.EnableGoCarButton(true,2f);
                        break;
                    case LevelState.CHALLAN:
                        joystick.isActive = false;
                        if (challanCounter == 0)
                        {
                            hud.ShowTutorial("Challan Issued" + GameConstants.ChallanText() + " Let him go.", 2);
                            hud.EnableGoCarButton(true, 2.5f);
                            challanCounter++;
                        }
                        else if (challanCounter == 1)
                        {
                            hud.ShowTutorial("Challan Issued" + GameConstants.ChallanText() + " Let him go.", 2);
                            hud.EnableGoCarButton(true, 2.5f);
                            challanCounter++;
                        }
                        break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
                        break;
                    case LevelState.PERFORMCHALLAN:
                        joystick.isActive = false;
                        // Resets the action by writing the field directly instead of calling
                        // SetCurrentActionState.
                        currentActionType = ActionTypes.NoAction;
                        hud.DisablePoliceOptions();
                        player.DoChallan();
                        driver.RecieveTicket();

                        break;
				}
                break;

            // Level 17: a two-car chase with the iRds_Level6 prefab. From here on, control
            // switches through player.EnablePoliceVehicle and player.EnablePoliceMan instead of
            // the enterExitHandler.
            case 16:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 200;
						isLevelStarted = true;
						if (!isLevelRespawn)
						{
							player.trafficSpawner.gameObject.SetActive(false);
							GameObject.Find("TrafficCarsContainer").SetActive(false);
							Instantiate(Resources.Load("iRDSLevels/iRds_Level6"), new Vector3(0, 0, 0), Quaternion.identity);
							IRDSStatistics.SetCanRace(true);

							int i = 0;
							foreach (GameObject g in GameObject.FindGameObjectsWithTag("Player"))
							{
								g.GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 113, true,25f+ i);
								mapTargtes[i].SetActive(true);
								mapTargtes[i].GetComponent<MapHandler>().target = g.transform;
								i++;
							}

							hud.ShowTutorial("Chase cars shown on map. Destroy them by hitting.", 0.5f);
							GameObject.FindGameObjectWithTag("EnemyStop").GetComponent<MapHandler>().target =GameObject.FindGameObjectWithTag("Player").transform;
							isLevelRespawn = true;
						}
						// Called on every ENTERCAR, whether or not the one-time setup ran.
						player.EnablePoliceVehicle();
						break;
                    case LevelState.ENEMYDESTROYED:
						if (levelRepeater == 1)
						{
							hud.ShowTutorial("Smugglers has been destroyed.", 1);
							IRDSStatistics.SetCanRace(false);
							StartCoroutine(HidePlayer(4));
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						}
						else {
							levelRepeater++;
							hud.ShowTutorial("Well done. Just One more left.", 1f);
						}
						break;
                    case LevelState.EXITCAR:
                        player.EnablePoliceMan();
						objectiveManager.AddNewObjective("Enter in your car.");
						break;
				}
                break;

            // Level 18: three kills. levelRepeater goes 0 to 1 ("two more"), then 1 to 2 ("one
            // more"), and the kill at 2 completes the level.
            case 17:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 160;
						isLevelStarted = true;
						if (!isLevelRespawn)
						{
							player.trafficSpawner.gameObject.SetActive(false);
							GameObject.Find("TrafficCarsContainer").SetActive(false);
							Instantiate(Resources.Load("iRDSLevels/iRds_Level7"), new Vector3(0, 0, 0), Quaternion.identity);
							IRDSStatistics.SetCanRace(true);
							// Applies to the first car found. The loop below calls
							// EnableSpeedRestriction again on every tagged car, including that
							// one, with its own arguments.
							GameObject.FindGameObjectWithTag("Player").GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 137, true, 24f);

							int i = 0;
							foreach (GameObject g in GameObject.FindGameObjectsWithTag("Player"))
							{
								g.GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 113, true,25f + i);
								mapTargtes[i].SetActive(true);
								mapTargtes[i].GetComponent<MapHandler>().target = g.transform;
								i++;
							}

							hud.ShowTutorial("Chase cars shown on map. Destroy them by hitting.", 0.5f);
							objectiveManager.AddNewObjective("Follow Car on map.");
							objectiveManager.AddNewObjective("Destroy it by hitting.");

							GameObject.FindGameObjectWithTag("EnemyStop").GetComponent<MapHandler>().target = GameObject.FindGameObjectWithTag("Player").transform;
							isLevelRespawn = true;
						}
						player.EnablePoliceVehicle();
						break;
                    case LevelState.ENEMYDESTROYED:

						if (levelRepeater == 2)
						{
							hud.ShowTutorial("Smugglers has been destroyed.", 1);
							IRDSStatistics.SetCanRace(false);
							StartCoroutine(HidePlayer(4));
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						}
						else if (levelRepeater == 1)
						{
							levelRepeater++;
							hud.ShowTutorial("Well done. Just one more left.", 1f);
						}
						else
						{
							levelRepeater++;
							hud.ShowTutorial("Well done. Just two more left.", 1f);
						}
						break;
                    case LevelState.EXITCAR:
                        player.EnablePoliceMan();
						objectiveManager.AddNewObjective("Enter in your car.");
						break;
				}
                break;

            // Level 19: three stops, each ending in either a warning or a challan. levelRepeater
            // counts finished stops and picks the ENTERCAR hint; the final else covers 0.
            case 18:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        player.EnablePoliceVehicle();
                        UnityEngine.Object.FindObjectOfType<MapHandler>().DisableTarget();
						isToChaseSpecificCar = false;

						if (levelRepeater == 1)
						{
							hud.ShowTutorial("Stop two more vehicles and issue warning or challan.", 1f);
						}
						else if (levelRepeater == 2)
						{
							hud.ShowTutorial("Stop one more vehicle and issue warning or challan.", 1f);
						}
						else
						{
							hud.ShowTutorial("Stop three vehicles and issue warnings or challans.", 1f);
						}

						break;
                    case LevelState.EXITCAR:
                        player.EnableCarLights(true);
                        player.EnablePoliceMan();
						break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
						break;
                    case LevelState.LETGOCAR:
                        player.EnableCarLights(false);
                        // Hides the GO button that PERFORMCHALLAN or ISSUEWARNING showed.
                        hud.EnableGoCarButton(false, 0f);
                        player.LetGoDriver();
                        player.IdlePoliceMan();
                        // A stop counts only when the state just before LETGOCAR was CHALLAN or
                        // DIALOGUE; letting a driver go from any other state adds nothing. Three
                        // counted stops bring levelRepeater to 3, which resets it and completes
                        // the level.
                        if (previousLevelState == LevelState.CHALLAN || previousLevelState == LevelState.DIALOGUE)
                        {
                            levelRepeater++;
                        }

                        if (levelRepeater < 3)
                        {
                            hud.ShowTutorial("Get into the car.", 3);
                        }
                        else
                        {

                            levelRepeater = 0;
                            StartCoroutine(HidePlayer(4f));
                            FindObjectOfType<WheelControllerGenericNew>().levelCompleted(1);
                        }
                        break;
                    // Unlike the earlier levels, this branch leaves joystick.isActive as set at
                    // the top of the method, that is, on.
                    case LevelState.DRIVEROUTOFCAR:
						hud.isInsideRedSpot = true;

                        player.doTalking();
                        hud.EnablePoliceOptions(true, true);

                        break;
                    case LevelState.PERFORMCHALLAN:
                        hud.DisablePoliceOptions();
                        player.DoChallan();
                        hud.ShowTutorial("Challan done" + GameConstants.ChallanText(), 2);
                        hud.EnableGoCarButton(true,2.5f);
                        break;
                    case LevelState.CHALLAN:
                        break;
                    case LevelState.ISSUEWARNING:
                        hud.DisablePoliceOptions();
                        player.IssueWarning();
                        hud.ShowTutorial("Warning issued" + GameConstants.ChallanText() , 3);
                        hud.EnableGoCarButton(true,3.5f);
                        break;

                    case LevelState.CARSPOTTED:
                        break;
                    case LevelState.DIALOGUE:
                        break;
				}
                break;
            // Level 20: two targets in a fixed order. First a challan for the bus (levelRepeater
            // 0), then a warning for the truck (levelRepeater 1).
            case 19:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        map.gameObject.SetActive(false);
						player.EnablePoliceVehicle();
						isToChaseSpecificCar = true;

						if (levelRepeater == 0)
						{
							VehicleToFollow = VehicleType.Bus;
							hud.ShowTutorial("Search a Bus with arrow on it. Give driver a challan ticket.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().enabled = true;
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.Bus);
						}
						else if (levelRepeater == 1)
						{
							VehicleToFollow = VehicleType.Truck;
							hud.ShowTutorial("Search a Truck with arrow on it. Give driver a warning.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.Truck);
						}
						break;
                    case LevelState.EXITCAR:
                        player.EnablePoliceMan();
						break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
						break;
					case LevelState.CARSPOTTED:
						break;
					case LevelState.DRIVEROUTOFCAR:
						hud.isInsideRedSpot = true;
						player.doTalking();
						hud.EnablePoliceOptions(true, true);
						break;
					case LevelState.LETGOCAR:
						player.EnableCarLights(false);
						player.LetGoDriver();
						player.IdlePoliceMan();
						// After the bus challan the counters are 1 and 0: the target becomes
						// Truck, DisableCarArrow is called, and the next ENTERCAR at levelRepeater
						// 1 points the finder at the truck. With both counters at 1, everything is
						// reset and the level completes. If nothing was counted, no branch runs.
						if (challanCounter == 1 && warningCounter == 0)
						{
							VehicleToFollow = VehicleType.Truck;
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().DisableCarArrow();

							hud.ShowTutorial("Get back in your car.", 1);
						}
						else if (challanCounter == 0 && warningCounter == 1)
						{
							VehicleToFollow = VehicleType.Bus;
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().DisableCarArrow();

							hud.ShowTutorial("Get back in your car.", 1);
						}
						else if (warningCounter == 1 && challanCounter == 1)
						{
							player.EnableCarLights(false);
							player.LetGoDriver();
							player.IdlePoliceMan();
							levelRepeater = 0;
							warningCounter = 0;
							challanCounter = 0;
							StartCoroutine(HidePlayer(4f));
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(1);

						}
						break;
					case LevelState.PERFORMCHALLAN:
						hud.DisablePoliceOptions();
						player.DoChallan();
						hud.ShowTutorial("Challan done" + GameConstants.ChallanText() + " Let him go.", 1.5f);
						hud.EnableGoCarButton(true, 2f);
						// A challan counts only while levelRepeater is 0, so a challan given to
						// the truck does not advance the level.
						if(levelRepeater == 0)
						{
							levelRepeater++;
							challanCounter++;
						}
						break;
                    case LevelState.ISSUEWARNING:
                        hud.DisablePoliceOptions();
                        player.IssueWarning();
                        hud.ShowTutorial("Warning issued" + GameConstants.ChallanText() + " Let him go.", 1.5f);
                        hud.EnableGoCarButton(true, 2f);
                        // Likewise, a warning counts only at levelRepeater 1, after the bus
                        // challan.
                        if (levelRepeater == 1)
                        {
                            levelRepeater++;
                            warningCounter++;
                        }
                        break;
				}
                break;

            // Level 21: three targets chosen by levelRepeater 0, 1 and 2: a challan for the gray
            // car, a warning for the red car, then a challan for the yellow car.
            case 20:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        map.gameObject.SetActive(false);
                        player.EnablePoliceVehicle();
						isToChaseSpecificCar = true;

						if (levelRepeater == 0)
						{
							map.gameObject.SetActive(false);
							VehicleToFollow = VehicleType.CarGray;
							hud.ShowTutorial("Search a gray colored car with arrow on it. Give driver a challan ticket.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().enabled = true;
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.CarGray);
						}
						else if (levelRepeater == 1)
						{
							map.gameObject.SetActive(false);
							VehicleToFollow = VehicleType.CarRed;
							hud.ShowTutorial("Search a red colored car with arrow on it. Give driver a warning.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.CarRed);
						}
						else if(levelRepeater == 2) {
							map.gameObject.SetActive(false);
							VehicleToFollow = VehicleType.CarYellow;
							hud.ShowTutorial("Search a yellow colored car with arrow on it. Give driver a challan ticket.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.CarYellow);
						}

						break;
                    case LevelState.EXITCAR:
                        player.EnablePoliceMan();
						break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
						break;
					case LevelState.CARSPOTTED:
						break;
					case LevelState.DRIVEROUTOFCAR:
						hud.isInsideRedSpot = true;
						player.doTalking();
						hud.EnablePoliceOptions(true, true);
						break;
					case LevelState.LETGOCAR:
						player.EnableCarLights(false);
						player.LetGoDriver();
						player.IdlePoliceMan();
						// Trace: the gray challan gives challan 1 and warning 0, so the first
						// branch sends the player back. The red warning gives 1 and 1, so the
						// second branch does. The yellow challan gives challan 2 and warning 1,
						// and the last branch resets all three counters and completes.
						if(warningCounter<1)
						{
							hud.ShowTutorial("Get back in your car.", 1);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().DisableCarArrow();

						}
						else if(challanCounter<2)
						{
							hud.ShowTutorial("Get back in your car.", 1);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().DisableCarArrow();

						}
						else
						if (challanCounter >= 2 && warningCounter >= 1)
						{
							
							player.EnableCarLights(false);
							player.LetGoDriver();
							player.IdlePoliceMan();
                            levelRepeater = 0;
                            warningCounter = 0;
                            challanCounter = 0;
                            StartCoroutine(HidePlayer(4f));
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(1);
						}
						break;
					case LevelState.PERFORMCHALLAN:
						hud.DisablePoliceOptions();
						player.DoChallan();
						hud.ShowTutorial("Challan done" + GameConstants.ChallanText() + " Let him go.", 1.5f);
						hud.EnableGoCarButton(true, 2f);
						// Challans count only at steps 0 and 2, and warnings only at step 1, so
						// the wrong action for the current car leaves the step unchanged.
						if (levelRepeater == 0 || levelRepeater == 2)
						{
							levelRepeater++;
							challanCounter++;
						}
						break;
                    case LevelState.ISSUEWARNING:
                        hud.DisablePoliceOptions();
                        player.IssueWarning();
                        hud.ShowTutorial("Warning issued" + GameConstants.ChallanText() + " Let him go.", 1.5f);
                        hud.EnableGoCarButton(true, 2f);
                        if (levelRepeater == 1)
                        {
                            levelRepeater++;
                            warningCounter++;
                        }
                        break;
				}
			   break;

		// Level 22: one smuggler car with the iRds_Level8 prefab. The kill completes the level
		// without a message, and the race flag stays on.
		case 21:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 240;
						isLevelStarted = true;
						if (!isLevelRespawn)
						{
							player.trafficSpawner.gameObject.SetActive(false);
							GameObject.Find("TrafficCarsContainer").SetActive(false);

							Instantiate(Resources.Load("iRDSLevels/iRds_Level8"), new Vector3(0, 0, 0), Quaternion.identity);
							IRDSStatistics.SetCanRace(true);

							GameObject.FindGameObjectWithTag("Player").GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 192, true, 27f);

							hud.ShowTutorial("Chase car shown on map. Destroy it by hitting.", 0.5f);
							objectiveManager.AddNewObjective("Follow Car on map.");
							objectiveManager.AddNewObjective("Destroy it by hitting.");
							GameObject.FindGameObjectWithTag("EnemyStop").GetComponent<MapHandler>().target = GameObject.FindGameObjectWithTag("Player").transform;
							isLevelRespawn = true;
						}
						player.EnablePoliceVehicle();
						break;
                    case LevelState.ENEMYDESTROYED:
							StartCoroutine(HidePlayer(4f));
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						break;
                    case LevelState.EXITCAR:
                        player.EnablePoliceMan();
						break;
				}
                break;

            // Level 23: the same as level 22, with the iRds_Level9 prefab.
            case 22:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        thiefCarHealth = 250;
						isLevelStarted = true;
						if (!isLevelRespawn)
						{
							player.trafficSpawner.gameObject.SetActive(false);
							GameObject.Find("TrafficCarsContainer").SetActive(false);
							Instantiate(Resources.Load("iRDSLevels/iRds_Level9"), new Vector3(0, 0, 0), Quaternion.identity);
							IRDSStatistics.SetCanRace(true);

							GameObject.FindGameObjectWithTag("Player").GetComponent<IRDSCarControllerAI>().EnableSpeedRestriction(0, 251, true, 28f);
							hud.ShowTutorial("Chase car shown on map. Destroy it by hitting.", 0.5f);
							objectiveManager.AddNewObjective("Follow Car on map.");
							objectiveManager.AddNewObjective("Destroy it by hitting.");

							GameObject.FindGameObjectWithTag("EnemyStop").GetComponent<MapHandler>().target = GameObject.FindGameObjectWithTag("Player").transform;
							isLevelRespawn = true;
						}
						player.EnablePoliceVehicle();
						break;
                    case LevelState.ENEMYDESTROYED:
						StartCoroutine(HidePlayer(4f));
						FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						break;
                    case LevelState.EXITCAR:
                        player.EnablePoliceMan();
						break;
				}
                break;
            // Level 24: three targets: a challan for a yellow car, a warning for a red car, then a
            // truck whose driver flees and must be arrested. Only ARRESTED completes the level,
            // and DRIVERRANAWAY fails it.
            case 23:
					switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        map.gameObject.SetActive(false);
                        player.EnablePoliceVehicle();
						isToChaseSpecificCar = true;
						if(levelRepeater == 0)
						{
							VehicleToFollow = VehicleType.CarYellow;
							hud.ShowTutorial("Search a Yellow colored Car with arrow on it. Give driver a challan ticket.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().enabled = true;
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.CarYellow);

						}
						else if(levelRepeater == 1){
							VehicleToFollow = VehicleType.CarRed;
							hud.ShowTutorial("Search a Red colored Car with arrow on it. Give driver a warning.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.CarRed);
						}
						else if(levelRepeater == 2){
							VehicleToFollow = VehicleType.Truck;
							hud.ShowTutorial("Search a Truck with arrow on it. Arrest its driver.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.Truck);
						}
						break;
                    case LevelState.EXITCAR:
                        player.EnablePoliceMan();
						break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
						break;
					case LevelState.CARSPOTTED:
						break;
					case LevelState.ARRESTED:
						driver.HandsUp();
						player.FirePosition();
						StartCoroutine(HidePlayer(4f));
						FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						break;
					case LevelState.DRIVERRANAWAY:
						StartCoroutine(HidePlayer(4f));
						hud.ShowTutorial("You lost a smuggler.", 0.5f);
						FindObjectOfType<WheelControllerGenericNew>().levelFailed(1.5f);
						break;
					case LevelState.DRIVEROUTOFCAR:
						hud.isInsideRedSpot = true;
						if(levelRepeater == 0)
						{
							player.doTalking();
							hud.EnablePoliceOptions(true, true);
						}
						else if(levelRepeater == 1)
						{
							player.doTalking();
							hud.EnablePoliceOptions(true, true);
						}
						else if(levelRepeater == 2)
						{
							// At step 2 the driver runs instead of talking, as in level 6.
							SetCurrentActionState(ActionTypes.Run);
							hud.ShowTutorial("Criminal is running, dont let him go too far.", 0.5f);
							driver.Action();
							player.ResetRotation();
							PoliceDetector.isPoliceBehind = true;
						}
						break;
					case LevelState.LETGOCAR:
						player.EnableCarLights(false);
						player.LetGoDriver();
						player.IdlePoliceMan();
						// The same gating as level 21, but without a completion branch. After the
						// warning, the counters are 1 and 1 and the player is sent back; the truck
						// stage ends in ARRESTED instead.
						if(warningCounter<1)
						{
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().DisableCarArrow();
							hud.ShowTutorial("Get back in your car.", 1);

						}
						else if(challanCounter<2)
						{
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().DisableCarArrow();

							hud.ShowTutorial("Get back in your car.", 1);

						}
						break;
					case LevelState.PERFORMCHALLAN:
						hud.DisablePoliceOptions();
						player.DoChallan();
						hud.ShowTutorial("Challan done" + GameConstants.ChallanText() + " Let him go.", 1.5f);
						hud.EnableGoCarButton(true, 2f);
						if (levelRepeater == 0 || levelRepeater == 2)
						{
							levelRepeater++;
							challanCounter++;
						}
						break;
                    case LevelState.ISSUEWARNING:
                        hud.DisablePoliceOptions();
                        player.IssueWarning();
                        hud.ShowTutorial("Warning issued" + GameConstants.ChallanText() + " Let him go.", 1.5f);
                        hud.EnableGoCarButton(true, 2f);
                        if (levelRepeater == 1)
                        {
                            levelRepeater++;
                            warningCounter++;
                        }
                        break;
				}
                break;

            // Level 25: a challan for the bus, then two arrests, the red car's driver and then the
            // truck's.
            case 24:
				switch (currentLevelState)
                {
                    case LevelState.ENTERCAR:
                        isLevelStarted = true;
                        map.gameObject.SetActive(false);
                        player.EnablePoliceVehicle();
						isToChaseSpecificCar = true;
						if(levelRepeater == 0)
						{
							VehicleToFollow = VehicleType.Bus;
							hud.ShowTutorial("Search a Bus with arrow on it. Give driver a challan ticket.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().enabled = true;
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.Bus);
							
						}
						else if(levelRepeater == 1){
							VehicleToFollow = VehicleType.CarRed;
							hud.ShowTutorial("Search a Red colored Car with arrow on it. Arrest its driver.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.CarRed);
						}
						else if(levelRepeater == 2){
							VehicleToFollow = VehicleType.Truck;
							hud.ShowTutorial("Search a Truck with arrow on it. Arrest its driver.", 0);
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().SetTargetonMap(VehicleType.Truck);
						}
						break;
                    case LevelState.EXITCAR:
                        player.EnablePoliceMan();
						break;
                    case LevelState.STOPCAR:
                        player.EnableCarLights(true);
						break;
					case LevelState.CARSPOTTED:
						break;
					case LevelState.ARRESTED:
					    // The first arrest, at levelRepeater 1, moves to the truck stage and sends
					    // the player back to the car. The second, at 2, completes the level.
					    if(levelRepeater == 1){
							driver.HandsUp();
							player.FirePosition();
							levelRepeater++;
							hud.ShowTutorial("Well done.", 1);
							player.IdlePoliceMan();
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().DisableCarArrow();
							hud.ShowTutorial("Get back in your car.", 2);
                        }
						else if(levelRepeater == 2){

							driver.HandsUp();
							player.FirePosition();
							StartCoroutine(HidePlayer(4f));
							FindObjectOfType<WheelControllerGenericNew>().levelCompleted(2);
						}
                        break;
					case LevelState.DRIVERRANAWAY:
						StartCoroutine(HidePlayer(4f));
						hud.ShowTutorial("You lost a smuggler.", 0.5f);
						FindObjectOfType<WheelControllerGenericNew>().levelFailed(1.5f);
						break;
					case LevelState.DRIVEROUTOFCAR:
						hud.isInsideRedSpot = true;
						if(levelRepeater == 0)
						{
							player.doTalking();
							hud.EnablePoliceOptions(true, true);
						}
						else if(levelRepeater == 1)
						{
							SetCurrentActionState(ActionTypes.Run);
							hud.ShowTutorial("Criminal is running, dont let him go too far.", 0.5f);
							driver.Action();
							player.ResetRotation();
							PoliceDetector.isPoliceBehind = true;
						}
						else if(levelRepeater == 2)
						{
							SetCurrentActionState(ActionTypes.Run);
							hud.ShowTutorial("Criminal is running, dont let him go too far.", 0.5f);
							driver.Action();
							player.ResetRotation();
                            PoliceDetector.isPoliceBehind = true;
						}
						break;
					case LevelState.LETGOCAR:
						player.EnableCarLights(false);
						player.LetGoDriver();
						player.IdlePoliceMan();
						// This case never raises warningCounter, so LETGOCAR here clears the arrow
						// and sends the player back unless the counter is already above zero.
						if(warningCounter<1)
						{
							
							GameObject.FindGameObjectWithTag("Player2").GetComponent<ChaseCarFinder>().DisableCarArrow();
							hud.ShowTutorial("Get back in your car.", 1);

						}
						
						break;
					case LevelState.PERFORMCHALLAN:
						hud.DisablePoliceOptions();
						player.DoChallan();
						hud.ShowTutorial("Challan done" + GameConstants.ChallanText() + " Let him go.", 1.5f);
						hud.EnableGoCarButton(true, 2f);
						// The bus challan at step 0 moves levelRepeater to 1, the red-car arrest
						// stage.
						if (levelRepeater == 0 || levelRepeater == 2)
						{
							levelRepeater++;
							challanCounter++;
						}
						break;
				}
                break;

        }
    }
}
