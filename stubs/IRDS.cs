// Stand-in for the iRDS race AI: it keeps what the level scripts tell it, so that a run can show it.
// There is no driving.
using UnityEngine;

public static class IRDSStatistics
{
    public static bool canRace;

    public static void SetCanRace(bool value)
    {
        canRace = value;
    }
}

public class IRDSCarControllerAI : MonoBehaviour
{
    /// <summary>The last restriction told, as "min-max, restricted, speed"; null before any.</summary>
    public string speedRestriction;

    public void EnableSpeedRestriction(int minimum, int maximum, bool restricted, float speed)
    {
        speedRestriction = minimum + "-" + maximum + ", " + restricted + ", " + speed;
    }
}
