/*
 * Core fighter contract: component lookup, current and last action, events for damage, actions and
 * being freed, a per-tick Update, and a settable root fighter.
 */
using System;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
  public partial interface IFighter : IPlayer, IParserData
  {
    /// <summary>
    /// The constraint limits components to types that implement IFighter themselves, so every
    /// component is also a fighter.
    /// </summary>
    T GetComponent<T>() where T : IFighter;

    bool HasComponent<T>() where T : IFighter;

    event Action<IFighter> OnDamaged;

    event Action<IFighter> OnAction;

    event Action<IFighter, ActionData> OnActionEvent;

    event Action<IFighter> OnFreed;

    ActionType Action{ get; set; }

    ActionType LastAction{ get; }

    void Update(float value);

    void Destroy();

    FighterData Data { get; }

    IFighter Root{ get; set; }

    bool IsBusy { get; set; }

    void DoAction(ActionData action);
  }
}
