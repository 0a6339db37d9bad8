/*
 * Request and response shapes for the level purchase endpoint. The request sends the character and
 * the amount of experience to buy, and the result returns the level, total experience and balance
 * that ExperienceBuyDsr reads.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Web;

using JsonFx = Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Customisation.Web.ExperienceBuy
{
	internal class ExperienceBuyRequest : RequestBase
	{
        public ExperienceBuyRequest() : base("/api/v1/shop/buy_level", typeof(ExperienceBuyResponse))
        {
            Method = "buy_level";
        }
	}

    /// <summary>
    /// Experience is the amount to add, taken from Customisation.BuyLevel's computed gap.
    /// </summary>
    internal class ExperienceBuyRequestParams : IdentityParamsBase
    {
        [JsonFx.JsonName(Name = "character")]
        public string Character;

        [JsonFx.JsonName(Name = "exp")]
        public int Experience;
    }

    internal class ExperienceBuyResponse : ResponseBase
    {
        [JsonFx.JsonName(Name = "result")]
        public ExperienceBuyResults Result;
    }

    /// <summary>
    /// Experience here is the character's resulting total, not the amount added. The reader derives
    /// the amount by subtracting the local value.
    /// </summary>
    internal class ExperienceBuyResults : IDataSource
    {
        [JsonFx.JsonName(Name = "level")]
        public int Level;

        [JsonFx.JsonName(Name = "exp")]
        public int Experience;

        [JsonFx.JsonName(Name = "money")]
        public Games.TribalFight.Items.Web.Buy.DSBalanceResult Money;
    }
}
