public class PoliceDetector
{
    /// <summary>
    /// Raised once a driver runs from the officer.
    /// </summary>
    public static bool isPoliceBehind = false;
}
