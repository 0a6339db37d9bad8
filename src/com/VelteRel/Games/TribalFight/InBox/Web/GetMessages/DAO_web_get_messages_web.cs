/*
 * Wire types for fetching notifications: the request targets the notifications endpoint, and the
 * result holds revenge entries and an award, read from the JSON keys "revenge" and "award" under
 * "result".
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Games.TribalFight.Profile.Web.GetData;
using com.VelteRel.Games.TribalFight.InBox.Web.Data;

namespace com.VelteRel.Games.TribalFight.InBox.Web.GetMessages
{
	class GetMessagesRequest : RequestBase
	{
		public GetMessagesRequest()
			: base( "/api/v1/notifications/get", typeof( GetMessagesResponse ) )
		{
			Method = "get";
		}
	}

	class GetMessagesResponse : ResponseBase
	{
        [JsonName(Name="result")]
		public GetMessagesResults Result;
	}
	
	class GetMessagesResults  : IRevengeDataSource, IDataSource
	{
        [JsonName(Name="revenge")]
		public DSRevenge[] Revenge { get; set; }

        [JsonName(Name="award")]
        public DSAward Award;
    }
}
