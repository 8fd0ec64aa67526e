public static class GameConstants
{
    /// <summary>
    /// Ends the sentence of a warning or challan tutorial text.
    /// </summary>
    public static string ChallanText()
    {
        return ".";
    }
}
