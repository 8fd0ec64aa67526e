// Stand-in for the app store's billing service. It takes no payment: every purchase answers unpaid.
using System;

public static class AppStore
{
    /// <summary>Asks to buy the product; true only for a paid purchase, which this stand-in never answers.</summary>
    public static bool Purchase(string productId)
    {
        Console.WriteLine("app store: " + productId + " unpaid");
        return false;
    }
}
