/*
 * Runs a fixed chain of loads (game list, then exchange rate, then friendship list, then product
 * catalog), where each step is started by the completion handler of the step before it. After the
 * last load it sends notifications and opens the Main scene. The chain begins at OnGotBetsHandler.
 */
using UnityEngine;

public class WindowEnterNameArg : IWindowEnterNameArg, IParameter
{

    public void SendName(string nick)
    {

    }

    #region HandelersOnReceiveServerMessage
    private void HandleOnUpdateAccount(bool allowed)
    {

    }
    #endregion

    #region HandlersServerEvent
    private void OnGotDataHandler(bool isOk)
    {

    }
    #endregion

    #region HandlersUtills

    private void OnGotBetsHandler()
    {
        // Each handler detaches itself before it attaches the next handler and issues its request.
        // A repeated event therefore cannot rerun a step, and the next handler is already in place
        // even if the request completes during the call.
        Game.Configurations.OnGotBets -= OnGotBetsHandler;
        Game.Configurations.OnGotGameList += OnGotGameListHandler;
        Game.Configurations.GetGameList();
    }

    private void OnGotGameListHandler()
    {
       Game.Configurations.OnGotGameList -= OnGotGameListHandler;
       Game.Configurations.OnGotExchangeRate += OnGotExchangeRateHandler;
       Game.Configurations.GetExchangeRate();
    } 

    private void OnGotExchangeRateHandler()
    {
        Game.Configurations.OnGotExchangeRate -= OnGotExchangeRateHandler;
        Game.Friends.OnGotFriendshipList += OnOnGotFriendshipListHandler;
        Game.Friends.GetFriendshipList();
    }

    private void OnOnGotFriendshipListHandler()
    {
        Game.Friends.OnGotFriendshipList -= OnOnGotFriendshipListHandler;
        Game.Purchase.OnProductListReceived += OnProductListReceived;
        Game.Purchase.LoadCatalog();
    }

    private void OnProductListReceived()
    {
        Game.Purchase.OnProductListReceived -= OnProductListReceived;
        Game.Notifications.Send();
        // LoadLevel replaces the current scene, and it comes last so that all four loads have
        // finished first.
        Application.LoadLevel("Main");
    }
    #endregion
}
