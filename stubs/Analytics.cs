// Stand-in for the analytics service: each event is written as a line.
public static class Analytics
{
    public static void SendEvent (string eventName)
    {
        System.Console.WriteLine("Analytics: " + eventName);
    }
}
