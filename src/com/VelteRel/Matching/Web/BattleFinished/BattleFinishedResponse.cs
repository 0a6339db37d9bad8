/*
 * Reply type for battleFinished, adding no fields to ResponseBase.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.BattleFinished
{
    public class BattleFinishedResponse : ResponseBase
    {
    } // !class

} // !namespace
