/*
 * Battle HUD for one fighter's rage. Each frame, Update copies the rage level to a slider and maps
 * the super, kick and punch hit states to Active, Disable or Passive sprites. ReadParameter loads
 * the super-kick word texture and subscribes to the argument's rage and phase events. SuperKick
 * and SimpleKick forward button presses to the argument, and ShowTip and HideTip pop that word
 * texture in and clear it after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using com.VelteRel.Games.TribalFight;

public class RageWidget : NGUIWindowWidget
{
        public com.VelteRel.Games.TribalFight.DirectionType Direction;
        public UISlider Slider;
        public UISprite SuperSprite;
        public UISprite KickSprite;
        public UISprite PunchSprite;

        public  UITexture Texture;

        Dictionary<string, Texture> _wordsTexture;

        public IRageWidgetArg Parameter {
                get {return (IRageWidgetArg) base.Parameter;}
                set {base.Parameter = value;}
        }

        /// <summary>
        /// Вызывается при событии ReadParameter
        /// </summary>
        protected override void ReadParameter ()
        {
                base.ReadParameter();

                // The dictionary is rebuilt on every ReadParameter; Resources.Load returns null if
                // the asset at that path is missing, and ShowTip would then show no texture.
                _wordsTexture = new Dictionary<string, Texture>();
                _wordsTexture.Add ("superKick", (Texture)Resources.Load("Textures/Words/superKick", typeof(Texture)));

                // Both handlers are empty, so these subscriptions change nothing on screen; each
                // ReadParameter call adds them again.
                Parameter.OnRage += OnRageHandler;
                Parameter.OnPhase += OnPhaseHandler;
        }

        private void OnRageHandler()
        {
        }

        private void OnPhaseHandler()
        {
        }

        void Update ()
        {
                // Polling every frame keeps the sprites current without the event handlers; a
                // missing parameter skips all updates.
                if(Parameter != null) {
                        if(Slider) {
                                // Rage is used directly as the slider value; the argument's
                                // thresholds treat 1 as full.
                                Slider.value = Parameter.Rage;
                        }

                        if(SuperSprite) {
                                // A state outside the three cases leaves the sprite name
                                // unchanged.
                                switch(Parameter.SuperHitState)
                                {
                                case RageHitState.Active: SuperSprite.spriteName = "Super_Active"; break;
                                case RageHitState.Disable: SuperSprite.spriteName = "Super_Disable"; break;
                                case RageHitState.Passive: SuperSprite.spriteName = "Super_Passive"; break;
                                }
                        }

                        if(KickSprite) {
                                switch(Parameter.KickHitState)
                                {
                                case RageHitState.Active: KickSprite.spriteName = "Kick_Active"; break;
                                case RageHitState.Disable: KickSprite.spriteName = "Kick_Disable"; break;
                                case RageHitState.Passive: KickSprite.spriteName = "Kick_Pasive"; break;
                                }
                        }

                        if(PunchSprite) {
                                switch(Parameter.PunchHitState)
                                {
                                case RageHitState.Active: PunchSprite.spriteName = "Punch_Active"; break;
                                case RageHitState.Disable: PunchSprite.spriteName = "Punch_Disable"; break;
                                case RageHitState.Passive: PunchSprite.spriteName = "Punch_Passive"; break;
                                }
                        }
                }
        }

        IEnumerator ShowTip(float time)
        {
                yield return new WaitForSeconds(time);

                if(Texture) {
                        Texture.mainTexture = _wordsTexture["superKick"];

                        Texture.transform.localScale = Vector3.zero;

                        // The word starts at zero scale and grows to full size over one second via
                        // HOTween.
                        HOTween.To(Texture.transform, 1f, new TweenParms().Prop("localScale", new Vector3(1.0f, 1.0f, 1.0f)));
                }

                // HideTip waits one more second after ShowTip's own delay, so with ShowTip(0.5)
                // the word appears at 0.5 s and clears at 1.5 s.
                StartCoroutine(HideTip(1));
        }

        IEnumerator HideTip(float time)
        {
                yield return new WaitForSeconds(time);

                if(Texture) {
                        Texture.mainTexture = null;
                }
        }

        public void SuperKick()
        {
                if(Parameter != null) {
                        Parameter.SuperKick();
                }
        }

        public void SimpleKick ()
        {
                if(Parameter != null) {
                        Parameter.SimpleKick();
                }
        }
}
