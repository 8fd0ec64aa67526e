/*
 * Switches the player between driving the police car and walking as the policeman, and passes
 * on-foot actions to the policeman's PoliceAnimationController. EnablePoliceMan activates the
 * policeman, pauses the car's rigidbody, leaves the traffic spawner where the car stopped, and
 * points the VehicleCamera and map at the policeman. EnablePoliceVehicle reverses this and
 * reparents the spawner to the main camera. policeCar is read from the camera target when walking
 * starts and restored as the target when driving resumes, so the two calls are meant to alternate.
 */
using UnityEngine;
using UnityEngine.UI;
using Map;

public class playerManager : MonoBehaviour {
	public GameObject mainCamera;
	public GameObject hud;
	public GameObject policeMan;
	public GameObject joystick;
	public Transform policeCar;
    public GameObject[] hudOptionals;
    public Transform trafficSpawner;
    public Transform policeManEmptyBody;
    /// <summary>
    /// Static, so it is shared by every instance; both EnablePoliceMan overloads set it true and
    /// EnablePoliceVehicle sets it false.
    /// </summary>
    public static bool isPoliceManActive = false;

	public delegate void AssignPlayerOnMap(Transform newTarget);
	/// <summary>
	/// Invoked with the transform the map should follow, either the policeman or the car; Start
	/// calls it without a null check, so a subscriber must be assigned before Start runs.
	/// </summary>
	public AssignPlayerOnMap DelegateMapPlayer;

	void Start()
    {
        // Takes the position from the scene object named PoliceManPosition, but copies its
        // rotation only on level 1.
        policeMan.transform.position = GameObject.Find("PoliceManPosition").transform.position;
        if(UserPrefs.currentLevel == 1)
        {
            policeMan.transform.rotation = GameObject.Find("PoliceManPosition").transform.rotation;
        }
        DelegateMapPlayer(policeMan.transform);
	}
	
	void Update()
    {
	}

    public void EnableJoystick(bool enable)
    {

    }

	public void EnableCarLights(bool status)
    {
		try
        {
			// Any exception is swallowed, so a null policeCar or a car without PoliceLights makes
			// this call do nothing.
			policeCar.GetComponent <PoliceLights>().activeLight = status;
		}
        catch(System.Exception)
        {
		}
	}  

    public void EnablePoliceManCarStopper()
    {
        // Relies on the car stopper being the fourth child of policeMan; reordering the hierarchy
        // toggles a different object.
        policeMan.transform.GetChild(3).gameObject.SetActive(true);
    }

    public void DisablePoliceManCarStopper()
    {
        policeMan.transform.GetChild(3).gameObject.SetActive(false);
    }

    public void EnablePoliceManDialogueCamera()
    {
        // Same index dependency: the dialogue camera must be the fifth child.
        policeMan.transform.GetChild(4).gameObject.SetActive(true);
    }

    public void DisablePoliceManDialogueCamera()
    {
        policeMan.transform.GetChild(4).gameObject.SetActive(false);
    }

    public void EnablePoliceMan()
    {
        //for respawn and changing walk/run buttons
        FindObjectOfType<HUDMenuEventListner>().EnableRespawnBtn(false);
		FindObjectOfType<HUDMenuEventListner>().UpdateWalkRunToggleButton();

        policeMan.SetActive(true);
		isPoliceManActive = true;
		joystick.SetActive(true);

        //hide HUD for respawn and next level
        foreach (GameObject go in hudOptionals)
        {
            go.SetActive(false);
        }

		VehicleCamera vehicleCamera = Camera.main.GetComponent<VehicleCamera>();
		// The camera still targets the car here; capturing it before the target changes at the end
		// lets EnablePoliceVehicle restore it later.
		policeCar = vehicleCamera.target;
        //Got target object as Police car. Set rigidbody of Police car
        policeCar.transform.root.GetComponent<WheelControllerGenericNew>().RigidBodyPause(true);

		// On every level the policeman first faces the car's heading. On level 2 this is then
		// turned a further -80 degrees about Y. Levels 1 and below keep the position set in Start.
		policeMan.transform.rotation = policeCar.rotation;

        if (MapBusIndicator.instance)
        {
            MapBusIndicator.instance.AssignTarget(policeMan.transform);
        }

        if (UserPrefs.currentLevel > 2)
        {
		    //activate player positon to move police according to it's position
		    policeMan.transform.position = policeCar.Find("PlayerPosition").position;
		}
        else if (UserPrefs.currentLevel == 2)
        {
            policeMan.transform.rotation = policeMan.transform.rotation * Quaternion.Euler(new Vector3 (0.0f, -80f, 0.0f));
		}

		// Detached so the spawner stays where the car stopped instead of moving with the camera.
		trafficSpawner.parent = null;
		trafficSpawner.position = policeCar.position;
		trafficSpawner.rotation = policeCar.rotation;

		DelegateMapPlayer (policeMan.transform);
		vehicleCamera.EnablePoliceMan ();
		// The camera now follows policeManEmptyBody rather than the car, which stays frozen.
		vehicleCamera.target = policeManEmptyBody;
	}

    /// <summary>
    /// Same switch as the other overload, but the position and rotation come from loc and no
    /// level-based placement is applied.
    /// </summary>
    public void EnablePoliceMan(Transform loc)
    {
        //for respawn and changing walk/run buttons
        FindObjectOfType<HUDMenuEventListner>().EnableRespawnBtn(false);
        FindObjectOfType<HUDMenuEventListner>().UpdateWalkRunToggleButton();

        policeMan.SetActive(true);
        isPoliceManActive = true;
        joystick.SetActive(true);

        //hide HUD for respawn and next level
        foreach (GameObject go in hudOptionals)
        {
            go.SetActive(false);
        }

        VehicleCamera vehicleCamera = Camera.main.GetComponent<VehicleCamera>();
        policeCar = vehicleCamera.target;

        //Got target object as Police car. Set rigidbody of Police car
        policeCar.transform.root.GetComponent<WheelControllerGenericNew>().RigidBodyPause(true);

        policeMan.transform.position = loc.position;
        policeMan.transform.rotation = loc.rotation;

        if (MapBusIndicator.instance)
        {
            MapBusIndicator.instance.AssignTarget(policeMan.transform);
        }

        trafficSpawner.parent = null;
        trafficSpawner.position = policeCar.position;
        trafficSpawner.rotation = policeCar.rotation;

        DelegateMapPlayer(policeMan.transform);
        vehicleCamera.EnablePoliceMan();
        vehicleCamera.target = policeManEmptyBody;
    }

    public void EnablePoliceVehicle() {
        //for respawn and changing walk/run buttons
        FindObjectOfType<HUDMenuEventListner>().EnableRespawnBtn(true);
		FindObjectOfType<HUDMenuEventListner>().DisableWalkRunButtons();

        policeMan.gameObject.SetActive(false);
		isPoliceManActive = false;
		joystick.SetActive(false);

		//unhide HUD for respawn and next level
        foreach (GameObject go in hudOptionals) { 
			go.SetActive (true);
		}

		//make traffic follow main Camera object
		trafficSpawner.parent = mainCamera.transform;
		trafficSpawner.localPosition = Vector3.zero;
		trafficSpawner.localEulerAngles = Vector3.zero;

		VehicleCamera vehicleCamera = Camera.main.GetComponent<VehicleCamera>();
        // When no car was stored, the current camera target is taken as the car and the camera
        // mode is left unchanged; otherwise the stored car becomes the target again.
        if (policeCar == null)
        {
            policeCar = vehicleCamera.target;
		}
        else
        {
		    vehicleCamera.EnablePoliceCar ();
		    vehicleCamera.target = policeCar;
		}

        //Got target object as Police car. Set rigidbody of Police car
        policeCar.transform.root.GetComponent<WheelControllerGenericNew>().RigidBodyPause(false);
		DelegateMapPlayer (policeCar.transform);

        if (MapBusIndicator.instance)
        {
            MapBusIndicator.instance.AssignTarget(policeCar);
        }
    }

    public void LetGoDriver()
    {
        policeMan.GetComponent<PoliceAnimationController>().LetGoDriver();
    }

    public void Action()
    {
        policeMan.GetComponent<PoliceAnimationController>().Action();
    }

    public void DoChallan()
    {
        // Passes true to DoChallan.
        policeMan.GetComponent<PoliceAnimationController>().DoChallan(true);
    }

    public void StopCarOnFoot()
    {
        policeMan.GetComponent<PoliceAnimationController>().StopCarOnFoot();
    }

    public void IssueWarning()
    {
        // Makes the same call as doTalking.
        policeMan.GetComponent<PoliceAnimationController>().DoDailogue(true);
    }

    public void doTalking()
    {
		policeMan.GetComponent<PoliceAnimationController>().DoDailogue(true);
	}

	public void ResetRotation()
	{
		policeMan.GetComponent<PoliceAnimationController>().ResetRotation();	
	}

	public void FirePosition()
	{
		policeMan.GetComponent<PoliceAnimationController>().FirePosition();
    }

    public void IdlePoliceMan()
    {
        policeMan.GetComponent<PoliceAnimationController>().IdlePoliceMan();
    }

    public void HidePoliceman()
    {
        // Only deactivates the object; isPoliceManActive, the joystick and the camera are
        // unchanged.
        policeMan.SetActive(false);
    }

    public void SetPlayerControls(bool value)
    {
        joystick.SetActive(value);

        // Turning controls off also hides the walk/run buttons; turning them on refreshes their
        // toggle state.
        if (value == false)
        {
            FindObjectOfType<HUDMenuEventListner>().DisableWalkRunButtons();
        }
        else
        {
            FindObjectOfType<HUDMenuEventListner>().UpdateWalkRunToggleButton();
        }
        
    }
    public void SetCarControls(bool value)
    {
        // Toggles only the optional HUD objects, without touching the car or the camera.
        foreach (GameObject go in hudOptionals)
        {
            go.SetActive(value);
        }
    }
}
