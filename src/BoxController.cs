/*
 * Base for the trigger boxes attached to a fighter; Init links a FighterView, and each property
 * reads from it or falls back to false, 0 or "-1" when no view is linked.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class BoxController : MonoBehaviour
{  
    protected FighterView fighterView;

    public bool AI
    {
        get { return fighterView != null ? fighterView.Parameter.Ai : false; }
    }

    public CharacterType characterType
    {
        get { return fighterView != null ? fighterView.CharacterType : 0; }
    }

    public bool isKickNow
    {
        get { return fighterView != null ? fighterView.IsKickNow() : false; }
    }   

    public string ID
    {
        // "-1" is the ID of a box with no fighter view.
        get { return fighterView != null ? fighterView.Parameter.Id : "-1"; }
    } 

    public virtual void Init(FighterView fv)
    {
        fighterView = fv;
    }   
}
