/*
 * Lets the player leave a fight in single mode. The exit button is shown only in that mode. Exit
 * kills running tweens, clears the round count and spends one ladder retry. It then resets the
 * single-mode manager and loads the Main scene.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.Single;
using UnityEngine;

namespace Assets.Scripts.Tukashi
{
    public class ExitFromBattleWidget : MonoBehaviour
    {
        public UIButton Button;

        private void Awake()
        {
            // Unity's object-to-bool check skips this when no button is assigned in the inspector.
            if (Button)
                Button.gameObject.SetActive(GameController.Mode == GameMode.Single);
        }

        private void Start()
        {
    
        }

        private void Update()
        {
        }

        public void Exit()
        {
            if (GameController.Mode == GameMode.Single)
            {
                Holoville.HOTween.HOTween.Kill();

                Round.TotalRounds = 0;
                LadderProgressManager.I.ProgressOfCurrentlyCharacter.ReduceRetryCount();

                MainScreen.Mode = MainScreen.MainScreenMode.None;
                SingleManager.I.Reset();
                Application.LoadLevel("Main");
            }
        }
    }
}
