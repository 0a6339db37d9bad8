/*
 * Result of finishing a tutorial: an array of global rating entries under the key rating.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight.Ratings.Web.Data;

namespace com.VelteRel.Games.TribalFight.Tutorials.Web.Finish
{
	internal class TutorialFinishResults : IDataSource
	{
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "rating")]
		public DSGlobalRating[] Ratings;
	}
}
