// Stand-in for the traffic system's car. The game only hands it on; nothing of it is called.
using UnityEngine;

public class TSSimpleCar : MonoBehaviour
{
}
