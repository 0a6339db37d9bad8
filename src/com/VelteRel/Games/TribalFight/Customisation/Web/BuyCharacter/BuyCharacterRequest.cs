/*
 * Request and response shapes for the character purchase endpoint. The request names the
 * character, and the result carries only the new balance, which BuyCharacterDsr applies.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Web;

using JsonFx = Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Customisation.Web.BuyCharacter
{
    internal class BuyCharacterRequest : RequestBase
    {
        /// <summary>
        /// Sets the endpoint path, the response type and the method name for the call.
        /// </summary>
        public BuyCharacterRequest() : base("/api/v1/shop/buy_character", typeof(BuyCharacterResponse))
        {
            Method = "buy_character";
        }
    }

    internal class BuyCharacterRequestParams : IdentityParamsBase
    {
        [JsonFx.JsonName(Name = "character")]
        public string Character;
    }

    internal class BuyCharacterResponse : ResponseBase
    {
        [JsonFx.JsonName(Name = "result")]
        public BuyCharacterResults Result;
    }

    /// <summary>
    /// Only the balance is returned, so which character was bought comes from
    /// CustomisationData.BuyCharacter, not from the response.
    /// </summary>
    internal class BuyCharacterResults : IDataSource
    {
        [JsonFx.JsonName(Name = "money")]
        public Games.TribalFight.Items.Web.Buy.DSBalanceResult Money;
    }
}
