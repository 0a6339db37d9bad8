/*
 * On a registration result, stores the returned identity in DAOBase.IDENTITY and the new uid in
 * GameSessionData.
 */
using com.VelteRel.Games.TribalFight.GameSession.Data;
using com.VelteRel.Games.TribalFight.GameSession.Web.Registration;

namespace com.VelteRel.Games.TribalFight.GameSession.DataSourceReaders
{
	public class RegistrationDsr : DataSourceReaderCore
    {
    	public RegistrationDsr() : base(typeof(RegistrationResult))
    	{
    	}
        
    	protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
    	{
    		var d = data as GameSessionData;
    		var s = source as RegistrationResult;
            
    		if (s != null && d != null)
    		{
    			DAOBase.IDENTITY = s.Identity;
    			// The Uid setter saves the id and reloads the data, so IsRegistered becomes true
    			// unless the uid is "1".
    			d.Uid = s.Uid;
    		}
    	}
    }
}
