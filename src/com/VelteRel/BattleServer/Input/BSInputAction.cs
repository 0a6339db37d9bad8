/*
 * Base input action that records only the id of the player issuing it.
 */
namespace com.VelteRel.BattleServer.Input
{
    public class BSInputAction
    {
        public string PlayerId;

        public BSInputAction()
        {
        }

        public BSInputAction(string playerId)
        {
            PlayerId = playerId;
        }
    }
}
