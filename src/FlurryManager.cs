/*
 * Static front for Flurry analytics, reached through the MonoSingleton<Flurry> instance. Init sets
 * full logging and starts a session with the iOS and Android keys; every other method forwards its
 * arguments to the same service unchanged, with no null check.
 */
using System.Collections.Generic;

using Analytics;

public static class FlurryManager  {

    private const string _iosApiKey = "YOUR_FLURRY_API_KEY";
    private const string _androidApiKey = "YOUR_FLURRY_API_KEY";

    private static IAnalytics service
    {
        get
        {
            // Fetched on each access rather than cached.
            return MonoSingleton<Flurry>.Instance;
        }
    }

    public static void Init()
    {
        if (service != null)
        {
            // Both keys must be non-empty or no session is started; the logging methods below call
            // the service either way.
            if (!string.IsNullOrEmpty(_iosApiKey) && !string.IsNullOrEmpty(_androidApiKey))
            {
                service.SetLogLevel(LogLevel.All);
                service.StartSession(_iosApiKey, _androidApiKey);
            }
        }
    }

    public static void LogUserID(string userID)
    {
        service.LogUserID(userID);
    }

    public static void LogUserAge(int age)
    {
        service.LogUserAge(age);
    }

    public static void LogUserGender(UserGender gender)
    {
        service.LogUserGender(gender);
    }

    //Тело события
    public static void LogEvent(string eventName)
    {
        service.LogEvent(eventName);
    }

    //Тело события
    public static void LogEvent(string eventName, Dictionary<string, string> ev_params)
    {
        service.LogEvent(eventName, ev_params);
    }

    //Событие имеющее длительность
    public static void BeginLogEvent(string eventName)
    {
        service.BeginLogEvent(eventName);
    }

    //Событие имеющее длительность
    public static void EndLogEvent(string eventName)
    {
        service.EndLogEvent(eventName);
    }

    //Логирование ошибки
    public static void LogError(string errorID, string msg, string target)
    {
        service.LogError(errorID, msg, target);
    }
}
