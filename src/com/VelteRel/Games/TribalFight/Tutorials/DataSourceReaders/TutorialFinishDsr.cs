using com.VelteRel.Games.TribalFight.Rankings.Web.Global;
using com.VelteRel.Games.TribalFight.Tutorials.Web.Finish;

namespace com.VelteRel.Games.TribalFight.Tutorials.DataSourceReaders
{
	/// <summary>
	/// The base is given the tutorial finish results type, which ReadCore casts the source to.
	/// </summary>
	public class TutorialFinishDsr : DataSourceReaderCore
	{
		public TutorialFinishDsr() : base( typeof ( TutorialFinishResults ) )
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var tutorial = data as Tutorial;
			var response = source as TutorialFinishResults;
			if ( tutorial != null )
			{
			}
		}
	}
}
