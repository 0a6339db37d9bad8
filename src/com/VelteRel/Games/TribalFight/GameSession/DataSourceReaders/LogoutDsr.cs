/*
 * On a logout result, clears the session's in-memory id and registration flag. It then locks and
 * closes every character in the team and sets the current character to TigerBlue.
 */
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.GameSession.Data;
using com.VelteRel.Games.TribalFight.GameSession.Web.Logout;

namespace com.VelteRel.Games.TribalFight.GameSession.DataSourceReaders
{
	public class LogoutDsr : DataSourceReaderWrapper
    {
        public LogoutDsr(IDataSourceReader childReader) : base(childReader, typeof(LogoutResult))
    	{
    	}
        
    	protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
    	{
    		var d = data as GameSessionData;
    		var s = source as LogoutResult;
            
    		// Nothing happens unless the source is a LogoutResult and the data is a
    		// GameSessionData.
    		if (s != null && d != null)
    		{
    		    d.Reset();
    		    foreach (Character character in Team.I)
    		    {
    		        character.Lock();
    		        character.Close();
    		        Team.I.SetCurrentCharacter(CharacterType.TigerBlue);
    		    }
            }
    	}
    }
}
