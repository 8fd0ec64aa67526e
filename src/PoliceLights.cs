using UnityEngine;

public class PoliceLights : MonoBehaviour
{
    public GameObject[] lights;
    bool lightsOn = false;

    /// <summary>
    /// Turns the car's light objects on or off.
    /// </summary>
    public bool activeLight
    {
        get { return lightsOn; }
        set
        {
            lightsOn = value;
            foreach (GameObject light in lights)
            {
                light.SetActive(value);
            }
        }
    }
}
