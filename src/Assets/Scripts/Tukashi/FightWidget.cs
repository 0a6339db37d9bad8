/*
 * Holds inspector references for the fight intro: labels for the fight word, both nicknames and
 * the versus mark, plus textures for the countdown. On start it shows and plays the hourglass
 * waiting widget when one is assigned.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data;

namespace Assets.Scripts.Tukashi
{
    public class FightWidget : MonoBehaviour
    {
        public UILabel FightLabel;

        public UILabel NicknameLeft;
        public UILabel NicknameRight;

        public UILabel VSLabel;

        public GameObject NicknameGroup;

        public UITexture Texture;

        public Texture FightWordTexture;
        public Texture Number1Texture;
        public Texture Number2Texture;
        public Texture Number3Texture;

        public HourglassWaitingWidget HourglassWaitingWidget;

        private void Start()
        {
            if (HourglassWaitingWidget)
            {
                HourglassWaitingWidget.gameObject.SetActive(true);
                HourglassWaitingWidget.Play();
            }
        }
    }
}
