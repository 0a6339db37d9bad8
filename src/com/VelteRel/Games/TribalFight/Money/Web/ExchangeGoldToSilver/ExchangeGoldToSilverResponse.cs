/*
 * JSON response envelope whose "result" field deserializes into the exchange results.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Money.Web.ExchangeGoldToSilver
{
	internal class ExchangeGoldToSilverResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public ExchangeGoldToSilverResults Result;

	}
}
