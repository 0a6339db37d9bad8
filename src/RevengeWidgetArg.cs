/*
 * Wraps a revenge inbox message for the widget and runs the revenge request through
 * AsynchPvPManager. Revenge subscribes to both the success and failure events before sending. Each
 * handler removes both subscriptions, so a finished request leaves no handler attached whichever
 * way it ends. On success the message leaves the inbox, the game mode becomes PvPRevenge and the
 * opponent character's scene loads.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;
using com.VelteRel.Games.TribalFight.InBox;
using UnityEngine;
using com.VelteRel.Web;

public class RevengeWidgetArg : IRevengeWidgetArg
{
    private InBoxMessageRevenge _revenge;

    public RevengeWidgetArg(InBoxMessageRevenge revenge)
    {
        this._revenge = revenge;
    }

    public string MessageId
    {
        get
        {
            return this._revenge.Id;
        }
    }

    public InBoxMessageRevenge.SCAttacker Attacker
    {
        get
        {
            return this._revenge.Attacker;
        }
    }

    public InBoxMessageRevenge.SCStolen Stolen
    {
        get
        {
            return this._revenge.Stolen;
        }
    }

    public void Revenge()
    {
        // Subscriptions come before the request so a reply raised during the Revenge call is still
        // caught.
        AsynchPvPManager.I.OnRevenge += this.OnRevengeHandler;
        AsynchPvPManager.I.OnRevengeFailed += this.OnRevengeHandlerFailed;
        AsynchPvPManager.I.Revenge(this._revenge.Id, CharactersFactory.SelectedType);
    }

    private void OnRevengeHandler()
    {
        AsynchPvPManager.I.OnRevenge -= this.OnRevengeHandler;
        AsynchPvPManager.I.OnRevengeFailed -= this.OnRevengeHandlerFailed;
        InBoxManager.I.Messages.Remove(this._revenge);
        GameController.Mode = GameMode.PvPRevenge;
        // The scene is chosen from the opponent's character as read after the successful reply.
        Application.LoadLevel(CharacterSceneConfig.I.GetSceneFor(AsynchPvPManager.I.Opponent.Character));
    }

    private void OnRevengeHandlerFailed(WebError error)
    {
        AsynchPvPManager.I.OnRevenge -= this.OnRevengeHandler;
        AsynchPvPManager.I.OnRevengeFailed -= this.OnRevengeHandlerFailed;
    }
}
