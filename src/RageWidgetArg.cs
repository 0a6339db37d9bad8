/*
 * Battle rage argument for RageWidget: reads rage and phase from the fighter's FighterRage and its
 * sibling FighterPhase, converts them into button states, and turns kick button presses into
 * commands handed to CommandSourceManager. Event subscriptions pass straight through to those
 * components, so a handler stays attached to the fighter until it is removed with the same
 * delegate. Every getter reads live values.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;

public class RageWidgetArg : IRageWidgetArg
{
        private readonly FighterRage _fighterRage;
        private readonly FighterPhase _fighterPhase;

        public RageWidgetArg (FighterRage fighterRage)
        {
                _fighterRage = fighterRage;
                // GetComponent returns null when FighterPhase is not on the same GameObject, and
                // the state getters and OnPhase then throw.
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

        public void SuperKick()
        {
                // The command is placed in ExternalCommand for CommandSourceManager to pick up;
                // this class does not run it.
                CommandSourceManager.I.ExternalCommand =
                        new RageSuperKickCommand();
        }

        public void SimpleKick ()
        {
                CommandSourceManager.I.ExternalCommand = new RageSimpleKickCommand();
        }

        public RageHitState SuperHitState {
                get
                {
                        // Outside Battle, all three states are Disable whatever the rage.
                        if (_fighterPhase.PhaseType != PhaseType.Battle) {
                                return RageHitState.Disable;
                        }

                        // Super uses an exact comparison, so it is Active only when rage equals 1;
                        // for example, 0.99 stays Passive.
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

                        // With rage 0.6 in battle, kick and punch are Active and super is Passive.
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
                        // True when the fighter's ID matches the game profile's Id.
                        return Game.Profile.Data.Id == _fighterRage.ID;
                }
        }


}
