/*
 * Request to the internal API path for the battleTraining method, whose reply is parsed as
 * BattleTrainingResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.BattleTraining {

    public class BattleTrainingRequest : RequestBase {
        #region Constructors

        public BattleTrainingRequest() : base("/api/v1/internal", typeof(BattleTrainingResponse)) {            
            Method = "battleTraining";
        }

        #endregion
    }
}
