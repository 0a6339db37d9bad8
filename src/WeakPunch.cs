/*
 * Fighter action whose Do performs a weak punch, using the animation the config maps to weakPunch
 * with no dependence filter.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using UnityEngine;

public class WeakPunch: FighterAction
{
	public WeakPunch(IFighter childHandler)
        :base(childHandler)
    { }
	
    public override void Do()
    {
		DoAction(new ActionData(ActionType.weakPunch, new AttributeAnimation(ActionAnimationRelationsConfig.I.GetAnimation(ActionType.weakPunch, null))));
    }
} 
