/*
 * Reply to battleTraining; it adds no members to ResponseBase.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.BattleTraining {

    public class BattleTrainingResponse : ResponseBase {
    }
}
