/*
 * Server info layer exposing a bet id and a bet value. It keeps the argument objects and reads
 * their Value on each access instead of copying them. It wraps another info object, so
 * BSServerInfoWrapper.GetInfo can either find this layer or pass the lookup inward.
 */
using com.VelteRel.BattleServer.CommandLineArguments;

namespace com.VelteRel.BattleServer.Data.ServerInfo
{
    public class BSBetInfo : BSServerInfoWrapper
    {
        private BSStringArgument _betId;
        private BSIntArgument _betValue;

        public BSBetInfo(BSStringArgument betId, BSIntArgument betValue, IBSServerInfoData child) 
            : base(child)
        {
            _betId = betId;
            _betValue = betValue;
        }

        public string BetId
        {
            get { return _betId.Value; }
        }    
        
        public int BetValue
        {
            get { return _betValue.Value; }
        }
    }
}
