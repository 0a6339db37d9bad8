/*
 * Ladder opponent icon parameter: texture name, position Index, Active and Deactive calls, and an
 * IsActive flag.
 */
using System;

namespace com.VelteRel.Games.TribalFight
{
    public interface ILadderOpponentWidgetArg : IParameter
    {
        string IconTextureName { get; }
        void Active();
        void Deactive();
        bool IsActive { get; }
        int Index { get; }
    }
}
