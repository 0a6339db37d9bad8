/*
 * Describes one game by id and name, mapped to the JSON fields "gameId" and "gameName"; outside
 * the assembly they can only be set through the constructor.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Data
{
	public class GameDataConfiguration : IData
	{
		[JsonName (Name = "gameId")]
		public string GameId { get; internal set; }

		[JsonName (Name = "gameName")]
		public string GameName { get; internal set; }

		public GameDataConfiguration() {}

		public GameDataConfiguration(string gameId, string gameName)
		{
			GameId = gameId;
			GameName = gameName;
		}
	}		
}
