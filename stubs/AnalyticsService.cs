// Stand-in for the analytics service behind GAManager: it records each design event and prints it.
// Nothing is sent anywhere.
using System;
using System.Collections.Generic;

public static class AnalyticsService
{
    public static readonly List<string> designEvents = new List<string>();

    public static void RecordDesignEvent(string eventId)
    {
        designEvents.Add(eventId);
        Console.WriteLine("analytics: " + eventId);
    }
}
