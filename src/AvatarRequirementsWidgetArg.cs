//--------------------------------------------------------------------------------
// AvatarRequirementsWidgetArg.cs
//--------------------------------------------------------------------------------

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;

//--------------------------------------------------------------------------------
public class AvatarRequirementsWidgetArg : RequirementsWidgetArg
{
    //-------------------------------------------------------------------------
    public AvatarRequirementsWidgetArg(Character character, 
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
        // Takes the requirements of the avatar at HasRequirements.AvatarIndex. The base
        // constructor assigns HasRequirements before it calls this virtual Init, so the field is
        // already set even during construction.
        Requirements = HasRequirements.Avatars[HasRequirements.AvatarIndex].Requirements;
        // Must follow the assignment above, because the base Init runs CheckRequirements, which
        // reads Requirements.
        base.Init();
    }

}
