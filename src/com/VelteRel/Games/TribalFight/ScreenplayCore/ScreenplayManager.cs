/*
 * Drives a two-fighter fight turn by turn. BuildScreenplay waits until both fighters have a queued
 * command, builds a screenplay from the two commands and queues it. Play then starts the next
 * screenplay once the current one has reached its last step and the first step's fighters are
 * free. Each step goes out as one ActionsEvent, and each actor in the step subscribes to OnFreed.
 * The handler advances to the next step, or at the end tries the next queued screenplay. Init must
 * run first, and _actors is indexed as 0 and 1.
 */
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using JetBrains.Annotations;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Debug;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.ScreenplayCore
{
    public class ScreenplayManager
    {       
        #region Singleton
        static ScreenplayManager _i;

        public static ScreenplayManager I
        {
            get
            {
                if (_i == null)
                {
                    _i = new ScreenplayManager();
                }
                return _i;
            }
        }

        ScreenplayManager()
        {
            _preprocessor = new ScreenplayPreprocessor();
        }
        #endregion

        bool _isInited;

        IScreenplayBuilder _screenplayBuilder;
        IFighter[] _actors;
        SendEvent _sendEvent;
        NCCommandQueueData _commands;
        ScreenplayPreprocessor _preprocessor;

        /// <summary>
        /// Index of the step now playing in _screenplay; a null at _indexStep + 1 means it is on
        /// the last step.
        /// </summary>
        int _indexStep;
        Screenplay _screenplay;
        /// <summary>
        /// Screenplays built but not yet started, in build order.
        /// </summary>
        Queue<Screenplay> _screenplays;

        public void Init([NotNull]SendEvent sendEvent, [NotNull]IScreenplayBuilder screenplayBuilder, [NotNull]IFighter[] actors, [NotNull]NCCommandQueueData commands)
        {
            _isInited = true;
            _sendEvent = sendEvent;
            _screenplayBuilder = screenplayBuilder;
            _actors = actors;
            _commands = commands;
            _screenplays = new Queue<Screenplay>();
        }

        public void BuildScreenplay()
        {
            if (!_isInited)
            {
                return;
            }
            if(FreezersManager.IsExecutionFrozen(ExecutionFrozenType.BuildScreenplay.ToString()))
            {
                return;
            }


            // Preprocessing runs on every call, even when a command is still missing.
            _preprocessor.Preprocessing(_actors, _commands);

            if (CheckCommands())
            {
                Screenplay screenplay;
                // Dequeues one command per fighter, fighter 0 first. An empty screenplay is
                // dropped, but Play still runs so an earlier queued screenplay can start.
                screenplay = _screenplayBuilder.Build(new ScreenplayRawData(_actors[0], _commands.DequeueCommand(_actors[0].ID)), new ScreenplayRawData(_actors[1], _commands.DequeueCommand(_actors[1].ID)), _sendEvent);
                if (screenplay != null && screenplay.Count != 0)
                {
                    _screenplays.Enqueue(screenplay);
                }
                Play();
            }
        }

        void Play()
        {
            if (_screenplays.Count == 0)
            {
                return;
            }
            // A screenplay that still has a next step is in progress, so new ones wait. One on its
            // last step counts as finished here.
            if (_screenplay != null && _screenplay[_indexStep + 1] != null)
            {
                return;
            }
            // The queued screenplay starts only when its first step's actors are free; otherwise a
            // later OnFreed or BuildScreenplay call retries.
            if (IsCanPlayScreenplay(_screenplays.Peek()[0]))
            {
                _screenplay = _screenplays.Dequeue();
                DebugManager.Log(_screenplay.ToString());                 
                _indexStep = 0;
                PlayStep(_screenplay[_indexStep]);                
            }
        }

        void PlayStep(ScreenplayStep step)
        {           
            if (step == null)
            {
                return;
            }

            List<ActionEvent> actions = new List<ActionEvent>();
            for (int i = 0; i < step.Count; i++)
            {   
                ScreenplayAction action = step[i];
                if (action != null)
                {
                    Dictionary<AttributesType, object> additionalInfo = new Dictionary<AttributesType, object>()
                    { 
                        {AttributesType.Health, action.Actor.Data.Health},
                        {AttributesType.CheckPoint, action.Actor.GetComponent<FighterCheckPoint>().CheckPoint}
                    };

                    actions.Add(new ActionEvent(action.Actor.ID, action.Action, action.Command, action.Animation, additionalInfo));
                    action.Actor.Action = action.Action;
                    // Each actor in the step subscribes once, and the handler removes itself, so
                    // each step's subscriptions fire at most once per actor.
                    action.Actor.OnFreed += OnFreedHandler;
                }
            }

            ActionsEvent actionEvent = new ActionsEvent("Screenplay step " + _indexStep, actions.ToArray());
            _sendEvent(actionEvent);
        }

        /// <summary>
        /// With two actors in a step, the first one freed usually finds the other still busy for a
        /// two-action next step, so nothing happens. The second one freed then advances. On the
        /// last step, freeing hands over to Play.
        /// </summary>
        void OnFreedHandler(IFighter actor)
        {
            actor.OnFreed -= OnFreedHandler;
            if (_screenplay[_indexStep + 1] == null)
            {
                Play();
                return;
            }

            if (IsCanPlayScreenplay(_screenplay[_indexStep + 1]))
            {
                _indexStep++;
                PlayStep(_screenplay[_indexStep]);
            }
        }

        bool IsCanPlayScreenplay(ScreenplayStep screenplayStep)
        {
            if(screenplayStep == null)
            {
                return false;
            }

            // A two-action step needs both fighters free. A one-action step needs only its own
            // actor free. Any other count, such as 0, is allowed.
            if (screenplayStep.Count == 2)
            {
                return !_actors[0].IsBusy && !_actors[1].IsBusy;
            }

            if(screenplayStep.Count == 1)
            {
                if(screenplayStep[0].Actor.ID == _actors[0].ID && _actors[0].IsBusy
                    || screenplayStep[0].Actor.ID == _actors[1].ID && _actors[1].IsBusy)
                {
                    return false;
                }
            }

            return true;
        }

        bool IsCanPlayScreenplayForActor(IFighter actor, ScreenplayStep screenplayStep)
        {
            ScreenplayAction action = screenplayStep.GetActionFor(actor);
            if (action != null)
            {
                FighterMove move = actor.Root.GetComponent<FighterMove>();
                if (move != null && !action.Action.ToString().Contains("Move"))
                {
                    return !move.IsMoving;
                }
            }
            return true;
        }

        bool CheckCommands()
        {   
            // A screenplay needs one queued command from each of the two fighters.
            return _commands.HasCommand(_actors[0].ID) && _commands.HasCommand(_actors[1].ID);
        }
    }
}
