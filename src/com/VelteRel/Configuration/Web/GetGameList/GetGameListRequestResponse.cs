/*
 * Defines the game-list call. The request names method "getGamesList" on "/api/v1/games", and the
 * response's "result" object holds the "games" array as a data source.
 */
using com.VelteRel.Configuration.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Web.GetGameList
{
	class GetGameListRequest : RequestBase
	{
		public GetGameListRequest(): base("/api/v1/games", typeof(GetGameListResponse))
		{
			Method = "getGamesList";
		}
	}

	class GetGameListResponse: ResponseBase
	{
		[JsonName(Name = "result")]
		public GetGameListResult Result;
	}

	class GetGameListResult: IDataSource
	{
		[JsonName(Name = "games")]
		public GameDataConfiguration[] GameList;
	}

}
