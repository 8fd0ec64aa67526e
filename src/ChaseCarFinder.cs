using UnityEngine;

/// <summary>
/// On the patrol car: marks the traffic car of the type that a level asks the player to stop.
/// </summary>
public class ChaseCarFinder : MonoBehaviour
{
    public GameObject carArrow;
    public MapHandler mapTarget;
    string chasedCarName;

    /// <summary>
    /// Picks the first active traffic car whose name holds the type's name. With none, the chased
    /// name is null and TrafficCarStopper lets no car through.
    /// </summary>
    public void SetTargetonMap(LevelHandler.VehicleType type)
    {
        chasedCarName = null;
        foreach (GameObject car in GameObject.FindGameObjectsWithTag("TrafficCar"))
        {
            if (car.name.Contains(type.ToString()))
            {
                chasedCarName = car.name;
                carArrow.transform.parent = car.transform;
                carArrow.transform.localPosition = new Vector3(0f, 3f, 0f);
                carArrow.SetActive(true);
                mapTarget.target = car.transform;
                return;
            }
        }
    }

    public string getChasedCarName()
    {
        return chasedCarName;
    }

    /// <summary>
    /// The player has reached the chased car: it leaves the map.
    /// </summary>
    public void ChaseCar()
    {
        mapTarget.DisableTarget();
    }

    public void DisableCarArrow()
    {
        carArrow.SetActive(false);
    }
}
