/*
 * Publishes the last awakened instance as I. In tournament or automatic NPC mode only, Win forces
 * a battle victory: it hides the button, calls ForcedVictory, kills every running tween and resets
 * the round total to zero.
 */
using HOTween = Holoville.HOTween.HOTween;

using UnityEngine;

public class WinBattleWidget : MonoBehaviour
{
    #region Public Properties 
    public UIButton Button;
    public static WinBattleWidget I { get; private set; }

    #endregion
    #region Unity 

    void Awake() { I = this; if (Button) Button.gameObject.SetActive(false); }

    public void Show() {}
	
	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
    #endregion

    #region Public Methods 

    public void Win ()
    {
        if ((GameController.Mode == com.VelteRel.GameMode.Tournaments) || (GameController.Mode == com.VelteRel.GameMode.NpcAuto))
        {
            if (Button) Button.gameObject.SetActive(false);
            GameController.I.ForcedVictory();
            HOTween.Kill();
            com.VelteRel.Games.TribalFight.Round.TotalRounds = 0;
        }
    }

    #endregion
}
