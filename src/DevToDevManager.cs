/*
 * Reports analytics to DevToDevSDK. Init opens a session and subscribes to tutorial steps, scroll
 * and tutorial events become MoneyLog records, and MoneyEvent turns each record into a purchase
 * event that lists only its non-zero resources. Every send is followed by SendBufferedEvents, so
 * nothing waits in the buffer. Init must run before the other calls, since it initializes the SDK.
 */
using UnityEngine;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Tutorials;

public static class DevToDevManager
{
    const string  APP_KEY = "YOUR_DEVTODEV_APP_KEY";
    const string  APP_SECRET = "YOUR_DEVTODEV_APP_SECRET";


    public static void Init()
    {
        DevToDevSDK.SetActiveLog(true);
        DevToDevSDK.Initialize(APP_KEY,APP_SECRET);
        DevToDevSDK.StartSession();
        DevToDevSDK.SendBufferedEvents();
        // Each call to Init adds another subscription, so a second Init would report every
        // tutorial step twice.
        TutorialsManager.I.OnTutorialStepDone += OnTutorialStepDone;
    }


    public static void InAppPurchase(string purchaseId, string purchaseType, int purchaseAmount, int purchasePrice, string purchaseCurrency)
    {
        DevToDevSDK.InAppPurchase(purchaseId,purchaseType,purchaseAmount,purchasePrice,purchaseCurrency);
        DevToDevSDK.SendBufferedEvents();
    }

    public static void OnScrollCollected()
    {
        MoneyLog moneyLog = new MoneyLog(0, 0, 1, 10, 0, CharacterType.None, "Buy Scroll",true,string.Empty,string.Empty,string.Empty);
        MoneyEvent(moneyLog);
    }

    public static void OnTutorialStepDone(string tutorialName, string tutorialStepId)
    {
        // An empty step id marks the end of the tutorial and is reported as "Done".
        if(tutorialStepId == string.Empty)
        {
            tutorialStepId = "Done";
        }

        MoneyLog moneyLog = new MoneyLog(0, 0, 0, 0, 1, CharacterType.None, "Tutorial", true, tutorialName, tutorialStepId, string.Empty);
        MoneyEvent(moneyLog);
    }

    public static void MoneyEvent(MoneyLog moneyLog)
    {
        // Level is reported as one higher than the level Number.
        DevToDevSDK.Level((int)Team.I.CurrentCharacter.Level.Number+1);
         // Only non-zero amounts go into the dictionary, so a scroll purchase sends just Scrolls=1
         // and Fragments=10.
         Dictionary<string, int> purchaseMaterialsList = new Dictionary<string, int>();
        if (moneyLog.Silver != 0)
        {
            purchaseMaterialsList.Add("Silver", moneyLog.Silver);
        }
        if (moneyLog.Gold != 0)
        {
            purchaseMaterialsList.Add("Gold", moneyLog.Gold);
        }
        if (moneyLog.Scrolls != 0)
        {
            purchaseMaterialsList.Add("Scrolls", moneyLog.Scrolls);
        }
        if (moneyLog.Fragments != 0)
        {
            purchaseMaterialsList.Add("Fragments", moneyLog.Fragments);
        }
        if (moneyLog.Experience != 0)
        {
            purchaseMaterialsList.Add("Experience", moneyLog.Experience);
        }

        // Non-empty parts are joined with spaces, e.g. tutorial "Intro" with an empty step id
        // becomes "Tutorial Intro Done".
        string playerPurchaseType = moneyLog.Type;
        if (moneyLog.Item != string.Empty)
        {
            playerPurchaseType += " " + moneyLog.Item;
        }

        if(moneyLog.TutorialName != string.Empty)
        {
            playerPurchaseType += " " + moneyLog.TutorialName;
        }

        if (moneyLog.TutorialStepId != string.Empty)
        {
            playerPurchaseType += " " + moneyLog.TutorialStepId;
        }
       
        // Sent as a single purchase made under the player's nickname.
        DevToDevSDK.InAppPurchase(moneyLog.Player, playerPurchaseType, 1, purchaseMaterialsList);
        DevToDevSDK.SendBufferedEvents();

    }

    public static void End()
    {
        DevToDevSDK.EndSession();
        DevToDevSDK.SendBufferedEvents();
    }




}
