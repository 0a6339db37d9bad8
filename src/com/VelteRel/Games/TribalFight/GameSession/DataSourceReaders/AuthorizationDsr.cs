/*
 * Reads authorization results and copies the returned identity into the static DAOBase.IDENTITY;
 * the data object and callback are not used, and any other source type is ignored.
 */
using com.VelteRel.Games.TribalFight.GameSession.Data;
using com.VelteRel.Games.TribalFight.GameSession.Web.Authorization;

namespace com.VelteRel.Games.TribalFight.GameSession.DataSourceReaders
{
	public class AuthorizationDsr : DataSourceReaderWrapper
    {
        public AuthorizationDsr(IDataSourceReader childReader) : base(childReader, typeof(AuthorizationResults))
    	{
    	}
        
    	protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
    	{
    		var s = source as AuthorizationResults;
            
    		if (s != null)
    		{
    			DAOBase.IDENTITY = s.Identity;
    		}
    	}
    }
}
