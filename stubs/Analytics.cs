// Stand-in for the analytics service: it prints each hit and sends nothing.
public static class Analytics
{
    public static void LogScreen(string screen) => System.Console.WriteLine("Analytics screen: " + screen);
    public static void LogEvent(string category, string action, long value) => System.Console.WriteLine("Analytics event: " + category + " " + action + " " + value);
}
