/*
 * Builds a Screenplay from two raw data sets and an event sender.
 */
using com.VelteRel.BattleServer.Model;

namespace com.VelteRel.Games.TribalFight.ScreenplayCore
{
	public interface IScreenplayBuilder
	{
		Screenplay Build(ScreenplayRawData raw1, ScreenplayRawData raw2, SendEvent sendEvent);
	}
}
