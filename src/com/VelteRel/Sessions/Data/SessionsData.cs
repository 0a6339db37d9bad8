/*
 * Empty data container that the sessions DAO holds as its data.
 */
using com.VelteRel.Sessions.DataSourceReaders;

namespace com.VelteRel.Sessions.Data
{
	public class SessionsData : IData
	{
		public SessionsData ()
		{
		}
	}
}
