/*
 * Wraps a fighter with a freeze flag. Freez sets IsFreezed and starts a timer as long as the
 * configured Freez duration for this character type, and the flag clears when that timer fires.
 */
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Utils;
namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    public class FighterFreezer : FighterWrapper
    {
        public bool IsFreezed { get; private set; }
        public FighterFreezer(IFighter childHandler) : base(childHandler) { }
        public void Freez()
        {
            IsFreezed = true;   
            TimerManager.Run(this.Data.CharacterType.ToString() + ID + "_Freezing", ActionDurationConfig.I.GetDuration(ActionType.Freez, this.Data.CharacterType), () =>
            {
                IsFreezed = false;
            });
        }
    }
}
