/*
 * Response body whose result field is read into TutorialFinishResults.
 */
using com.VelteRel;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Tutorials.Web.Finish
{
	internal class TutorialFinishResponse : ResponseBase
	{
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "result")]
		public TutorialFinishResults Result;
	}
}
