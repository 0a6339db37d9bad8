/*
 * Online matching argument. Construction hides the menu and sets Game mode, and EnterMatching
 * subscribes to start and not-found events before asking Game.Matching to enter with the stored
 * bet. Each exit path first detaches those basic events. Start sets up the battle connection and
 * loads a scene, not-found restores the menu and hides, and Cancel switches to a one-shot canceled
 * handler before leaving. The window supplies Hide through the Hide property.
 */
using System;
using com.VelteRel;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Games.TribalFight.Profile;
using static Game;			
using com.VelteRel.Games.TribalFight;
using com.VelteRel.BattleServer;
using com.VelteRel.Matching;
using Privanor;
using Bet = com.VelteRel.Configuration.Data.BetForDuels;

public class WindowMatchingArg : IWindowMatchingArg
{
    private readonly MainScreen _mainScreen;
    private readonly Bet _bet;
    public WindowMatchingArg(MainScreen mainScreen, Bet bet)
    {
        this._mainScreen = mainScreen;
        this._mainScreen.ShowMenu(false);
		
        this._bet = bet;

        GameController.Mode = GameMode.Game;
    }

    public void EnterMatching()
    {
       Game.Matching.OnStarted += this.OnStartedHandler;
	   
       Game.Matching.OnOpponentNotFound += this.OnOpponentNotFoundHandler;

       Game.Matching.EnterMatching("2", this._bet);
    }

    public void Cancel()
    {
        UnsubscribeFromBasicEvents();

        // Subscribing before LeaveMatching ensures the cancel confirmation is caught; the handler
        // removes itself.
        Game.Matching.OnCanceled += this.OnCanceledHandler;
        Game.Matching.LeaveMatching();
    }

    private void OnStartedHandler()
    {
        UnsubscribeFromBasicEvents();

        // The battle connection is set up from the match's id, host and port before the scene
        // load.
        BCManager.Init(Game.Matching.Data.ConnectionInfo.BattleId, Game.Matching.Data.ConnectionInfo.Host, Game.Matching.Data.ConnectionInfo.Port);
		
        UnityEngine.Application.LoadLevel(ParseMapParameter(Game.Matching.Data.ConnectionInfo.Map));
    }

    private string ParseMapParameter(string map)
    {  
        // Returns "map8" whatever map value is passed.
        return "map8";
    }

    private void OnOpponentNotFoundHandler()
    {
        UnsubscribeFromBasicEvents();
        this._mainScreen.gameObject.SetActive(true);
        _mainScreen.ShowMenu(true);
        
        // Hide stays null until the window assigns it in ReadParameter.
        if (this.Hide != null)
		{
            Hide();
		}
    }

    private void OnCanceledHandler()
    {
        Game.Matching.OnCanceled -= this.OnCanceledHandler;

        if (this.Hide != null)
        {
            Hide();
        }
    }

    #region IWindowMatchingArg

    public MatchingStatus Status
    {
        get
        {
            return Game.Matching.Data.Status;
        }
    }

    public Action Hide
    {
        get;
        set;
    }

    public int Bet
    {
        get
        {
            // The displayed bet is the constant 20, separate from the _bet passed to
            // EnterMatching.
            return 20;
        }
    }

    #endregion

    /// <summary>
    /// Detaches the start and not-found handlers; each exit path calls this first so a request
    /// triggers at most one of them.
    /// </summary>
    private void UnsubscribeFromBasicEvents()
    {
        Game.Matching.OnStarted -= this.OnStartedHandler;
        Game.Matching.OnOpponentNotFound -= this.OnOpponentNotFoundHandler;
    }
}
