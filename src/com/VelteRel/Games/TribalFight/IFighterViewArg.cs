/*
 * Fighter view parameter: id, ring corner, phase, current action, health against HealthMax,
 * current and previous CP, AI flag, avatar id and Aura. It also has calls to execute a command and
 * to unlock the command source.
 */
using com.VelteRel.Games.TribalFight.Data.Aura;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using System;

namespace com.VelteRel.Games.TribalFight
{
    public interface IFighterViewArg : IParameter
    {
        string Id { get; }
        DirectionType CornerOfRing { get; }

        PhaseType PhaseType { get; }

        void ExecuteCommand();
		
		ActionType Action { get; }
		
        float CurrCP { get; }
		float PrevCP { get; }
		
		float HealthMax { get; }
		float Health { get; }
		
		bool Ai { get; }
		void UnlockCommandSource();
		
		int AvatarId { get; }
		Aura Aura { get; }
	}
}
