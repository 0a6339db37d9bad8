using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;

namespace com.VelteRel.Games.TribalFight.Actions
{
    /// <summary>
    /// One handler per action, applied to the given fighter with that action's data.
    /// </summary>
    public interface IActionHandler
    {
        /// <summary>
        /// Handles the specified fighter.
        /// </summary>
        /// <param name="fighter">The fighter.</param>
        /// <param name="actionData">The action data.</param>
        void Handle(IFighter fighter, ActionData actionData);
    }
}
