/*
 * Chain link for server info layers: GetInfo<T> returns this object when it is a T and otherwise
 * delegates to the wrapped child, walking inward until some layer matches.
 */
using com.VelteRel.BattleServer.CommandLineArguments;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.BattleServer.Data.ServerInfo
{
    public class BSServerInfoWrapper : IBSServerInfoData
    {
        private readonly IBSServerInfoData _child;

        public BSServerInfoWrapper(IBSServerInfoData child)
        {
            _child = child;
        }

        public IBSServerInfoData GetInfo<T>() where T : IBSServerInfoData
        {
            return (this is T ? this : _child.GetInfo<T>());
        }
    }
}
