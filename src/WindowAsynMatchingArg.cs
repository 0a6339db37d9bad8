/*
 * Data and actions behind the matching window. The constructor reads your crewman and global
 * rating, decides whether the search is a tutorial one and starts the opponent search. Each
 * AsynchPvPManager handler (found, rerolled, started) removes itself on its first call, so each
 * request is answered once. Opponent values come from the manager's current opponent and default
 * to zero or empty until one exists. InitOpponent builds the opponent's character after a find or
 * a reroll.
 */
using System;
using UnityEngine;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Ratings;
using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Games.TribalFight.Tutorials;

public class WindowAsynMatchingArg : IWindowAsynMatchingArg, IParameter
{
    #region Private Field    
    private CharacterType                                     _opponentCharacterType;
    private GlobalRating                                      _youRank;
    private GlobalRating                                      _opponentRank;
    private float                                            _youCombo;
    private Character                                         _characterYou;
    private Character                                        _characterOpponent;
    /// <summary>
    /// True while tutorial 6 or tutorial 3 is still unfinished; it is passed to both the search and
    /// the reroll.
    /// </summary>
    private bool                                             _isTutorial;
    #endregion 

    #region Constructor 
    public WindowAsynMatchingArg (CharacterType opponentCharacterType)
    {
     _characterYou = Team.I.GetCrewman(CharactersFactory.SelectedType);
     _youRank = RatingsManager.I.Ratings.GetGlobalFor(Game.Profile.Data.Nickname, CharactersFactory.SelectedType);
     _opponentCharacterType = opponentCharacterType;
     _isTutorial = (TutorialsManager.I.GeTutorialById("6").IsDone == false) || (TutorialsManager.I.GeTutorialById("3").IsDone == false);
     // Subscribing before the search call keeps the handler attached even if the result arrives
     // during the call.
     AsynchPvPManager.I.OnFound += new Action(OnFoundHandler);
     AsynchPvPManager.I.SearchOpponent(_characterYou.Type, _opponentCharacterType, _isTutorial);
    }
    #endregion
    #region IWindowAsynMatchingArg 
    public CharacterType YouCharacter
    {
        get { return CharactersFactory.SelectedType; }
    }

    public CharacterType OpponentCharacter
    {
        get { return _opponentCharacterType; }
    }

    public String YouNickname
    {
        get { return Game.Profile.Data.Nickname; }
    }

    public String OpponentNickname
    {
        get { return AsynchPvPManager.I.Opponent != null ? AsynchPvPManager.I.Opponent.Nickname : string.Empty; }
    }

    public int YouRating
    {
        get { return _youRank != null ? _youRank.Place : 0; }
    }

    public int OpponentRating
    {
        get { return AsynchPvPManager.I.Opponent != null ? AsynchPvPManager.I.Opponent.Rating :0; }
    }

    public int YouHealth
    {
        get { return _characterYou.Health; }
    }

    public int OpponentHealth
    {
        // Zero until InitOpponent has built the opponent character.
        get { return _characterOpponent != null ? _characterOpponent.Health : 0; }
    }

    public float YouAttack
    {
        // Damage is scaled by 100 for display, so 0.35 becomes 35.
        get { return _characterYou.Damage * 100; }
    }

    public float OpponentAttack
    {
        get {return _characterOpponent != null ? _characterOpponent.Damage * 100 : 0;}
    }

    public float YouSpell
    {
        get { return _characterYou.SpellDamage * 100; }
    }

    public float OpponentSpell
    {
        get { return _characterOpponent != null ? _characterOpponent.SpellDamage * 100 : 0; }
    }

    public float YouCombo
    {
        get { return _youCombo; }
    }

    public float OpponentCombo
    {
        get; private set;
    }

    public int YouSilverAccount
    {
        get { return MoneyManager.I.Get(CurrencyType.Silver); }
    }

    public int OpponentSilveAccount
    {
        get { return AsynchPvPManager.I.Opponent != null ? AsynchPvPManager.I.Opponent.Silver : 0; }
    }

    public int Bet
    {
        get { return AsynchPvPManager.I.Opponent != null ? AsynchPvPManager.I.Opponent.Bet : 0; }
    }

    public void Reroll()
    {
        // The cost is deducted before the reroll result arrives, while the money log is sent only
        // in OnRerolledHandler.
        MoneyManager.I.Add(CurrencyType.Silver, -RerollCost);
        AsynchPvPManager.I.OnRerolled += new Action(OnRerolledHandler);
        AsynchPvPManager.I.Reroll(_opponentCharacterType, _isTutorial);
    }

    public void Fight()
    {
        AsynchPvPManager.I.OnStarted += new Action(OnStartedHandler);
        AsynchPvPManager.I.Start();
    }

    public int RerollCost
    {
        // Fixed silver price, shared by CheckCurrency, Reroll and the money log.
        get { return 50; }
    }

    public bool CheckCurrency()
    {
        return MoneyManager.I.Check(CurrencyType.Silver, RerollCost);
    }
    #endregion
    #region Private Methods
    private void OnRerolledHandler()
    {
        // The character type in the log record is None whichever character is in play.
        MoneyLog log = new MoneyLog(RerollCost, 0, 0, 0, 0, CharacterType.None, "Buy Reroll", true, string.Empty, string.Empty, string.Empty);
        DevToDevManager.MoneyEvent(log);
        AsynchPvPManager.I.OnRerolled -= new Action(OnRerolledHandler);
        InitOpponent();
    }

    private void OnFoundHandler () {
        AsynchPvPManager.I.OnFound -= new Action(OnFoundHandler);
        InitOpponent();
    }

    private void OnStartedHandler()
    {
        AsynchPvPManager.I.OnStarted -= new Action(OnStartedHandler);
        // The scene is chosen by the opponent's character type, not yours.
        Application.LoadLevel(CharacterSceneConfig.I.GetSceneFor(AsynchPvPManager.I.Opponent.Character));
    }

    private void InitOpponent()
    {
        // With no opponent, the previous opponent character and rank stay in place.
        if (AsynchPvPManager.I.Opponent != null)
        {
            // The opponent is a clone of your team's crewman of that type, at the level numbered
            // 0, given the opponent's avatar and aura.
            _characterOpponent = Team.I.GetCrewman(_opponentCharacterType).Clone(LevelsConfig.I.GetLevelsFor(_opponentCharacterType).GetLevelByNumber(0), AsynchPvPManager.I.Opponent.AvatarId, AsynchPvPManager.I.Opponent.AuraId);
            // The rank is looked up by the opponent's id together with your selected character
            // type.
            _opponentRank = RatingsManager.I.Ratings.GetGlobalFor(AsynchPvPManager.I.Opponent.Id, CharactersFactory.SelectedType);
        }
    }
    #endregion
}
