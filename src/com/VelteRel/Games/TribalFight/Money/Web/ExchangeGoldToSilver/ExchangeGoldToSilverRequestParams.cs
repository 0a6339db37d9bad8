using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Money.Web.ExchangeGoldToSilver
{
    /// <summary>
    /// Параметры запроса на обмен
    /// </summary>
	internal class ExchangeGoldToSilverRequestParams : IdentityParamsBase
	{
		/// <summary>
		/// Serialized as "value" in the request body.
		/// </summary>
		[JsonName(Name= "value")]
		public int Gold;
	}
}
