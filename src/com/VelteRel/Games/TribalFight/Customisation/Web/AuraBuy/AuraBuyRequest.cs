/*
 * Request and response shapes for the aura purchase endpoint. The JsonName attributes map each
 * field to its JSON key, and AuraBuyResults is the source that AuraBuyDsr reads.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Web;

using JsonFx = Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Customisation.Web.AuraBuy
{
	internal class AuraBuyRequest : RequestBase
	{
        /// <summary>
        /// Sets the endpoint path, the response type to deserialize into and the method name sent
        /// with the call.
        /// </summary>
        public AuraBuyRequest() : base("/api/v1/shop/buy_aura", typeof(AuraBuyResponse))
        {
            Method = "buy_aura";
        }
	}

    /// <summary>
    /// Identifies the character whose aura is being bought, sent under the "character" key.
    /// </summary>
    internal class AuraBuyRequestParams : IdentityParamsBase
    {
        [JsonFx.JsonName(Name = "character")]
        public string Character;
    }

    internal class AuraBuyResponse : ResponseBase
    {
        [JsonFx.JsonName(Name = "result")]
        public AuraBuyResults Result;
    }

    /// <summary>
    /// The payload under "result": the new aura level and the account balance after the purchase.
    /// </summary>
    internal class AuraBuyResults : IDataSource
    {
        [JsonFx.JsonName(Name = "aura")]
        public AuraDS Aura;

        [JsonFx.JsonName(Name = "money")]
        public Games.TribalFight.Items.Web.Buy.DSBalanceResult Money;
    }

    internal class AuraDS : IDataSource
    {
        [JsonFx.JsonName(Name = "level")]
        public int Level;
    }
}
