/*
 * Two CommandOld subclasses that both build a RageKick command; neither adds any behaviour of its
 * own.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Commands;

public class RageSimpleKickCommand : CommandOld
{
    public RageSimpleKickCommand() : base(CommandType.RageKick)
    {

        
    }
}

public class RageSuperKickCommand : CommandOld
{
    public RageSuperKickCommand() : base(CommandType.RageKick)
    {

        

    }
}
