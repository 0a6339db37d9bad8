/*
 * Supplies a rage widget with a fighter's rage level and phase, mapping them to states for the
 * super, kick and punch buttons, while its kick actions do nothing. The OnRage and OnPhase events
 * pass subscriptions straight to the fighter's FighterRage and FighterPhase components. Every
 * state getter reads those components afresh on each call, so the widget sees live values without
 * any caching here.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;

public class EmptyRageWidgetArg : IRageWidgetArg
{
        private readonly FighterRage _fighterRage;
        private readonly FighterPhase _fighterPhase;

        public EmptyRageWidgetArg (FighterRage fighterRage)
        {
                _fighterRage = fighterRage;
                // FighterPhase is looked up on the FighterRage's GameObject, so both must sit on
                // the same object; otherwise the phase getters and OnPhase throw.
                _fighterPhase = _fighterRage.GetComponent<FighterPhase>();
        }

        #region interface IRageWidgetArg implementation
        public event System.Action OnRage {
                add {
                        _fighterRage.OnRage += value;
                }
                remove {
                        _fighterRage.OnRage -= value;
                }
        }
        public event System.Action OnPhase {
                add {
                        _fighterPhase.OnPhase += value;
                }
                remove {
                        _fighterPhase.OnPhase -= value;
                }
        }
        #endregion

        public float Rage {
                get {return _fighterRage.Rage;}
        }

        /// <summary>
        /// Both kick actions are left empty here, unlike RageWidgetArg, so pressing the buttons
        /// through this argument issues no command.
        /// </summary>
        public void SuperKick()
        {
        }

        public void SimpleKick ()
        {
        }

        public RageHitState SuperHitState {
                get
                {
                        // Outside the Battle phase all three buttons are disabled regardless of
                        // rage.
                        if (_fighterPhase.PhaseType != PhaseType.Battle) {
                                return RageHitState.Disable;
                        }

                        if (Rage == 1f) {
                                return RageHitState.Active;
                        } else {
                                return RageHitState.Passive;
                        }
                }
        }

        public RageHitState KickHitState {
                get
                {
                        if (_fighterPhase.PhaseType != PhaseType.Battle)
                        {
                                return RageHitState.Disable;
                        }

                        // Thresholds rise with button power: with Rage 0.4 in battle, punch (0.25)
                        // is Active while kick (0.5) and super (exactly 1) are Passive.
                        if (Rage >= 0.5f)
                        {
                                return RageHitState.Active;
                        }
                        else
                        {
                                return RageHitState.Passive;
                        }
                }
        }

        public RageHitState PunchHitState {
                get
                {
                        if (_fighterPhase.PhaseType != PhaseType.Battle) {
                                return RageHitState.Disable;
                        }

                        if (Rage >= 0.25f) {
                                return RageHitState.Active;
                        } else {
                                return RageHitState.Passive;
                        }
                }
        }

        public bool IsMy
        {
                get
                {
                        return Game.Profile.Data.Id == _fighterRage.ID;
                }
        }


}
