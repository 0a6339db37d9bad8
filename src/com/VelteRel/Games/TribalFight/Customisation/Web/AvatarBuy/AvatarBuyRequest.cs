/*
 * Request and response shapes for the avatar purchase endpoint. The fields are mapped to JSON
 * keys, and AvatarBuyResults is the source that AvatarBuyDsr reads.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Web;

using JsonFx = Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Customisation.Web.AvatarBuy
{
	internal class AvatarBuyRequest : RequestBase
	{
        /// <summary>
        /// Sets the endpoint path, the response type and the method name for the call.
        /// </summary>
        public AvatarBuyRequest() : base("/api/v1/shop/buy_avatar", typeof(AvatarBuyResponse))
        {
            Method = "buy_avatar";
        }
	}

    internal class AvatarBuyRequestParams : IdentityParamsBase
    {
        [JsonFx.JsonName(Name = "character")]
        public string Character;
    }

    internal class AvatarBuyResponse : ResponseBase
    {
        [JsonFx.JsonName(Name = "result")]
        public AvatarBuyResults Result;
    }

    /// <summary>
    /// The payload under "result": the new avatar level, which the reader turns into an index by
    /// subtracting one, and the balance after the purchase.
    /// </summary>
    internal class AvatarBuyResults : IDataSource
    {
        [JsonFx.JsonName(Name = "avatar")]
        public AvatarDS Avatar;

        [JsonFx.JsonName(Name = "money")]
        public Games.TribalFight.Items.Web.Buy.DSBalanceResult Money;
    }

    internal class AvatarDS : IDataSource
    {
        [JsonFx.JsonName(Name = "level")]
        public int Level;
    }
}
