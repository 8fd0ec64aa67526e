/*
 * Watches for a collider named detectorName, whose parent carries parentTag, entering and leaving
 * this object's trigger, and drives the level state and the HUD stop-car button from it. On entry
 * any such car counts, unless LevelHandler requires a specific car, or the police man is active,
 * in which case only level 2 reacts. A counting car is passed to the HUD stop button, and the
 * first one also sets the level to CARSPOTTED. On exit the button is hidden.
 */
using UnityEngine;

public class TrafficCarStopper : MonoBehaviour
{
    /// <summary>
    /// Ensures CARSPOTTED is set at most once per instance, while the button can be re-enabled on
    /// every entry.
    /// </summary>
    bool onTriggerEnterObjectiveShown=false;
    public string detectorName = "BackDetector";
    public string parentTag = "TrafficCar";
    void Start()
    {

    }
    void Update()
    {

    }
    void OnTriggerEnter(Collider collisionInfo)
    {

        if (collisionInfo.name.Equals(detectorName) && collisionInfo.transform.parent.CompareTag(parentTag))
        {
            if (!playerManager.isPoliceManActive)
            {
                    

                if (LevelHandler.isToChaseSpecificCar)
                {
                    // The chased car's name comes from the ChaseCarFinder on this object's parent
                    // and must match the detector's parent car name; a null name means no car
                    // counts.
                    if (gameObject.transform.parent.GetComponent<ChaseCarFinder>().getChasedCarName() != null && gameObject.transform.parent.GetComponent<ChaseCarFinder>().getChasedCarName().Equals(collisionInfo.transform.parent.name))
                    {
                        gameObject.transform.parent.GetComponent<ChaseCarFinder>().ChaseCar();

                            if (!onTriggerEnterObjectiveShown) {
                                onTriggerEnterObjectiveShown = true;
								SingeltonBase<LevelHandler>.Instance.SetCurrentLevelState(LevelHandler.LevelState.CARSPOTTED);
							}
                        FindObjectOfType<HUDMenuEventListner>().EnableStopCarButton(true, collisionInfo.transform.parent.GetComponent<TSSimpleCar>());
                    }
                }
				else
				{  if (!onTriggerEnterObjectiveShown) {
					onTriggerEnterObjectiveShown = true;
					SingeltonBase<LevelHandler>.Instance.SetCurrentLevelState(LevelHandler.LevelState.CARSPOTTED);
				}
                    FindObjectOfType<HUDMenuEventListner>().EnableStopCarButton(true, collisionInfo.transform.parent.GetComponent<TSSimpleCar>());
                }
            }
            else if (UserPrefs.currentLevel == 2 && playerManager.isPoliceManActive)
            {
                if (!onTriggerEnterObjectiveShown) {
					onTriggerEnterObjectiveShown = true;
					SingeltonBase<LevelHandler>.Instance.SetCurrentLevelState(LevelHandler.LevelState.CARSPOTTED);
				}
                FindObjectOfType<HUDMenuEventListner>().EnableStopCarButton(true, collisionInfo.transform.parent.GetComponent<TSSimpleCar>());
            }
          
        }
    }
    void OnTriggerStay(Collider collisionInfo)
    {
        if (collisionInfo.name.Equals(detectorName) && collisionInfo.transform.root.CompareTag(parentTag))
        {

        }
    }

    void OnTriggerExit(Collider collisionInfo)
    {
        if (collisionInfo.name.Equals(detectorName) && collisionInfo.transform.parent.CompareTag(parentTag))
        {
            // Hides the button whichever branch enabled it, passing null instead of a car.
            FindObjectOfType<HUDMenuEventListner>().EnableStopCarButton(false, null);
        }

    }
}
