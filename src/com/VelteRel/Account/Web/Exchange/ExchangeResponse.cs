/*
 * Exchange reply: the "result" object deserializes into ExchangeResult, which carries integer gold
 * and silver amounts read from the keys "gold" and "silver".
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.Exchange { 

    internal class ExchangeResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public ExchangeResult Result;
    }

    internal class ExchangeResult : IDataSource
    {
        [JsonName(Name = "gold")]
        public int Gold;

        [JsonName(Name = "silver")]
        public int Silver;
    }
}
