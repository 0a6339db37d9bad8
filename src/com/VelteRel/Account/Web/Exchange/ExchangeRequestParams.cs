/*
 * Exchange parameters: the inherited identity plus an integer silver amount under "silver".
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Exchange {

    internal class ExchangeRequestParams : AccountRequestParams
    {
        [JsonName(Name = "silver")]
        public int Silver;
    }
}
