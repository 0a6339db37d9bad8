/*
 * Defines the call that fetches duel bet settings. The request names method "getDuelsSettings" on
 * the "/api/v1/duel" path and binds it to the response type, whose "result" object carries the
 * bets array and an integer period as a data source.
 */
using com.VelteRel.Configuration.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Web.GetBetForDuelsConfiguration
{
	class GetBetForDuelsConfigurationRequest: RequestBase
	{
		public GetBetForDuelsConfigurationRequest(): base("/api/v1/duel", typeof(GetBetForDuelsConfigurationResponse))
		{
			Method = "getDuelsSettings";
		}
	}

	class GetBetForDuelsConfigurationResponse: ResponseBase
	{
		[JsonName(Name = "result")]
		public GetBetForDuelsConfigurationResult Result;
	}

	class GetBetForDuelsConfigurationResult: IDataSource
	{
		[JsonName(Name = "bets")]
		public BetForDuels[] BetsForDuels;
		[JsonName(Name = "period")]
		public int Period;
	}
}
