/*
 * Holds the last ping time; only code in the same assembly can set it.
 */
using com.VelteRel;

namespace com.VelteRel.Games.TribalFight.WebTools.Data
{
	public class WebToolsData : IData
	{
		public int PingTime
		{
			get;
			internal set;
		}
	}
}
