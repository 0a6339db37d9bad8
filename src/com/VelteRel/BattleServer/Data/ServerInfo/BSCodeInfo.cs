/*
 * Server info layer exposing a code string, read from its argument object on each access and
 * chained over another info object through BSServerInfoWrapper.
 */
using com.VelteRel.BattleServer.CommandLineArguments;

namespace com.VelteRel.BattleServer.Data.ServerInfo
{
    public class BSCodeInfo : BSServerInfoWrapper
    {
        private BSStringArgument _code;

        public BSCodeInfo(BSStringArgument code, IBSServerInfoData child)
            : base(child)
        {
            _code = code;
        }

        public string Code
        {
            get { return _code.Value; }
        }
    }
}
