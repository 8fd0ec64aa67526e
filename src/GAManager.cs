public class GAManager : SingeltonBase<GAManager>
{
    public void LogDesignEvent(string eventId)
    {
        AnalyticsService.RecordDesignEvent(eventId);
    }
}
