/*
 * Request to the tutorial-finish endpoint with method finish; its nested parameters add the
 * tutorial id, serialized as tutorialId, to the identity fields, and the reply is parsed as
 * TutorialFinishResponse.
 */
using com.VelteRel;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Tutorials.Web.Finish
{
	internal class TutorialFinishRequest : RequestBase
	{
		public TutorialFinishRequest()
			: base("/api/v1/tutorials/finish", typeof(TutorialFinishResponse))
		{
			this.Method = "finish";
		}

		internal class TutorialFinishRequestParams : IdentityParamsBase
		{
			[Pathfinding.Serialization.JsonFx.JsonName(Name = "tutorialId")]
			public string TutorialId;
		}
	}
}
