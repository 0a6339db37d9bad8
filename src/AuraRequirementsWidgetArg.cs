//--------------------------------------------------------------------------------
// AuraRequirementsWidgetArg.cs
//--------------------------------------------------------------------------------

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;

//--------------------------------------------------------------------------------
public class AuraRequirementsWidgetArg : RequirementsWidgetArg
{
    //-------------------------------------------------------------------------
    public AuraRequirementsWidgetArg(Character character, 
                                     Character hasRequirements, 
                                     System.Action buy) : 
        base(character, 
             hasRequirements, 
             buy) 
    {

    }

    //-------------------------------------------------------------------------
    public override void Init()
    {
        // If the current aura slot is empty, Requirements is left unset and base.Init is skipped.
        if (HasRequirements.Auraes[HasRequirements.AuraIndex] != null)
        {
            // Requirements come from the aura in the current slot of HasRequirements. The base
            // constructor already calls Init, so this runs once during construction, when
            // HasRequirements is already set, and again on each later Init call.
            Requirements = HasRequirements.Auraes[HasRequirements.AuraIndex].Requirements;
            // This must follow the assignment, because base.Init checks availability and builds
            // the message from Requirements. The checks measure the first character passed in, not
            // HasRequirements.
            base.Init();
        }
    }
}
