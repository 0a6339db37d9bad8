/*
 * Game event describing one round: its integer index, a timeout value and an ordered array of
 * phases. Each phase pairs a fighter id with a phase type. All fields are public and are set by
 * the constructors.
 */
using System;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Events
{
    public class RoundEvent : IGameEvent, IParserData
    {
        public class FighterPhase
        {
            public string FightertId;
            public PhaseType Type;

            public FighterPhase(string fightertId, PhaseType type)
            {
                FightertId = fightertId;
                Type = type;
            }
        }

        public int Index;
        public FighterPhase[] Phases;
        public int TimeOut;

        public RoundEvent(int index, FighterPhase[] phases, int timeOut)
        {
            Index = index;
            Phases = phases;
            TimeOut = timeOut;
        }
    }
}
