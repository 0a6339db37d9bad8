/*
 * Terminal link of the action handler chain: Handle takes the fighter and the action data and does
 * nothing with them.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Actions;

public class ActionHandlerCore: IActionHandler
{
    public ActionHandlerCore()
    { }
	
    // --
    public void Handle(IFighter fighter, ActionData actionData)
    { }
}
