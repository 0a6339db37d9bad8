using com.VelteRel.Configuration.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Web.GetBetConfiguration
{
    /// <summary>
    /// Asks for the bets offered for matching; they arrive under result.bets in the duel bet shape.
    /// </summary>
    class GetBetConfigurationRequest: RequestBase
    {
        public GetBetConfigurationRequest(): base("/api/v1/games", typeof(GetBetConfigurationResponse))
        {
            Method = "getBetConfiguration";
        }
    }

    class GetBetConfigurationResponse: ResponseBase
    {
        [JsonName(Name = "result")]
        public GetBetConfigurationResult Result;
    }

    class GetBetConfigurationResult: IDataSource
    {
        [JsonName(Name = "bets")]
        public BetForDuels[] Bets;
    }
}
