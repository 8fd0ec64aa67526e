/// <summary>
/// The level and episode being played, both 1-based.
/// </summary>
public static class UserPrefs
{
    public static int currentLevel = 1;
    public static int currentEpisode = 1;
}
