using UnityEngine;

/// <summary>
/// On the patrol car: puts the officer into the car and takes him out.
/// </summary>
public class EnterExitHandler : MonoBehaviour
{
    public void EnterCar()
    {
        FindObjectOfType<playerManager>().EnablePoliceVehicle();
    }

    public void ExitCar()
    {
        FindObjectOfType<playerManager>().EnablePoliceMan();
    }
}
