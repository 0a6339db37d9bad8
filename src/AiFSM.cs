/*
 * Finite state machine for AI behaviour: states are built on first use through the factory, cached
 * in a list and reused on later switches. ChangeState makes a state active, pushes the level into
 * it and, for any state other than Idle, starts a five-second timer named AiFSM that calls Reset
 * to fall back to Idle. Each switch stops that timer first, so only the newest timeout is pending.
 * Input forwards to the active state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.VelteRel.Utils;
using com.VelteRel.Games.TribalFight;
using Talnorio;

public class AiFSM
{
#region API
    public delegate void ChangeStateDelegate(AiState.AiStateType state);

    // --
    public AiFSM(AiLevel level, IAiStateFactory stateFactory, params VirtualKey[] keys)
    {
        _stateFactory   = stateFactory;
        _states         = new List<AiState>();
        _keys           = keys;
        _level          = level;

        // Runs last because ChangeState uses the factory, keys, list and level set above.
        ChangeState(AiState.AiStateType.Idle);


    }

    public AiState.AiStateType State { get; private set;}

    // --
    public void Input()
    {
        _state.Input();
    }
        
    public void ChangeState(AiState.AiStateType state)
    {
        TimerManager.Stop("AiFSM");

        _state = _states.Find(delegate(AiState c) { return c.Type == state; });
        if (_state == null)
        {
            _state = _stateFactory.CreateState(state);
            // States get ChangeState as a callback, so a state can switch the machine itself.
            _state.Init(ChangeState, _keys);
            _states.Add(_state);
        }

        _state.SetLevel(_level);

        State = _state.Type;

        if (State!=AiState.AiStateType.Idle)
        {
            TimerManager.Run("AiFSM", 5.0f, Reset);
        }
    }
    
    public void Reset()
    {
        ChangeState(AiState.AiStateType.Idle);
    }
#endregion

    // --
    private AiState _state;
    private List<AiState> _states;
    private IAiStateFactory _stateFactory;
    private VirtualKey[] _keys;
    private AiLevel _level;


}
