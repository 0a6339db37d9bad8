/*
 * Queries held, pressed and released state by key name, and offers any-key flags plus a reset of
 * all key statuses.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;

namespace com.VelteRel.Games.TribalFight
{  
    public interface IKeyController
    {        
        bool IsAnyKey { get; }
        bool IsAnyKeyDown { get; }
        bool IsKey(string keyName);
        bool IsKeyDown(string keyName);
        bool IsKeyUp(string keyName);        
        void ResetStatusKeys();
    }     
}
