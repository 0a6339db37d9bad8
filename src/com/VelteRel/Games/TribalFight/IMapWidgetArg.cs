/*
 * Map entry parameter: id, index, active flag and a Load action.
 */
using System;

namespace com.VelteRel.Games.TribalFight
{
    public interface IMapWidgetArg : IParameter
    {
        string Id { get; }
        int Index { get; }
        bool Active { get; }
        void Load();
    }
}
