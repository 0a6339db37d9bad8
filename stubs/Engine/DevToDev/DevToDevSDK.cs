// Stand-in for the DevToDev analytics SDK: every call is accepted and nothing is sent.
using System.Collections.Generic;

public static class DevToDevSDK
{
    public static void SetActiveLog(bool isActive)
    {
    }

    /// <summary>
    /// Ignores the key and secret, which the real SDK needs before it can start a session.
    /// </summary>
    public static void Initialize(string appKey, string appSecret)
    {
    }

    public static void StartSession()
    {
    }

    public static void EndSession()
    {
    }

    public static void SendBufferedEvents()
    {
    }

    public static void Level(int level)
    {
    }

    public static void InAppPurchase(string purchaseId, string purchaseType, int purchaseAmount, int purchasePrice, string purchaseCurrency)
    {
    }

    public static void InAppPurchase(string purchaseId, string purchaseType, int purchaseAmount, Dictionary<string, int> resources)
    {
    }
}
