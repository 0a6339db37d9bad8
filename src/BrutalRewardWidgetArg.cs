using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;
using UnityEngine;

/// <summary>
/// Binds one brutal top reward message to the async PvP challenge request and loads the fight scene
/// when that request succeeds.
/// </summary>
public class BrutalRewardWidgetArg : IBrutalRewardWidgetArg
{
    private InBoxMessageBrutalTopReward _reward;

    public BrutalRewardWidgetArg(InBoxMessageBrutalTopReward reward)
    {
        this._reward = reward;
    }

    public string MessageId
    {
        get
        {
            return this._reward.Id;
        }
    }

    public bool IsReady
    {
        get
        {
            return this._reward.Challange.IsReady;
        }
    }

    public int Timer
    {
        get
        {
            return this._reward.Challange.Time;
        }
    }

    public int Cost
    {
        get
        {
            return this._reward.Challange.Cost;
        }
    }

    public CharacterType Character
    {
        get
        {
            return this._reward.Character;
        }
    }

    public void Challenge()
    {
        // Subscribed before the request, so a reply raised during the call is still caught.
        AsynchPvPManager.I.OnChallenge += this.OnChallengeHandler;
        // Challenges with the globally selected character against the character this reward names.
        AsynchPvPManager.I.Challenge(CharactersFactory.SelectedType, this._reward.Character);
    }

    private void OnChallengeHandler()
    {
        AsynchPvPManager.I.OnChallenge -= this.OnChallengeHandler;
        InBoxManager.I.Messages.Remove(this._reward);
        // The mode is set before the load, so the fight scene starts in async PvP.
        GameController.Mode = GameMode.PvPAsynch;
        // The scene follows the opponent the manager holds, not the character read from this
        // reward.
        Application.LoadLevel(CharacterSceneConfig.I.GetSceneFor(AsynchPvPManager.I.Opponent.Character));
    }
}
