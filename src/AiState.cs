/*
 * Base for the AI states. Each state draws a weighted random key for the fighter opposing the
 * profile player's fighter. A chain of exception handlers may then replace keys that do not fit
 * the moment, and the result is pressed. Init must run before any input, since it supplies the key
 * list and the state-change delegate, and SetLevel supplies the level used for weights.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Utils;
using System;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using Talnorio;

public abstract class AiState
{
    public enum AiStateType
    {
        Idle, MoveToForward, MoveToBackward, Hit, Combo, Defence, DefenceDamage, Damage
    }

    public readonly AiStateType Type;

    private List<VirtualKey> _keys;
    private KeyExceptionHandler _exceptionHandler;

    /// <summary>
    /// Each handler wraps the previous one, so the defence handler ends up outermost and the core
    /// handler innermost.
    /// </summary>
    public AiState(AiStateType type)
    {
        Type = type;

        _exceptionHandler = new KeyExceptionHandlerCore();
        _exceptionHandler = new KeyLeftExceptionHandler(_exceptionHandler);
        _exceptionHandler = new KeyRightExceptionHandler(_exceptionHandler);
        _exceptionHandler = new KeyFireballExceptionHandler(_exceptionHandler);
        _exceptionHandler = new KeyBreakerExceptionHandler(_exceptionHandler);
        _exceptionHandler = new KeyComboExceptionHandler(_exceptionHandler);
        _exceptionHandler = new KeyThrowExceptionHandler(_exceptionHandler);
        _exceptionHandler = new KeyDefenceExceptionHandler(_exceptionHandler);
    }

    protected AiFSM.ChangeStateDelegate ChangeState { get; private set; }

    private AiLevel _level;

    public void SetLevel(AiLevel level)
    {
        _level = level;
    }

    protected VirtualKey GetKey(string idKey)
    {
        return _keys.Find(c => c.KeyData.Id == idKey);
    }

    protected void Handler()
    {
        var opponent = Fighters.I.GetOpponentFor(Fighters.I.Get(Game.Profile.Data.Id));
        var cases = EnvironmentManager.I.AnalyzeFor(opponent);
        // The table is rebuilt on every call from level, state type and the fighter's current
        // cases, combined with MultProbability. A value drawn uniformly in [0, max) picks the key;
        // for example, with max 10 a draw of 0.37 gives 3.7.
        KeysProbabilityManager.I.Build(MultProbability, _level, Type, cases);

        var random = new System.Random();
        float chance = (float)(random.NextDouble() * KeysProbabilityManager.I.GetMax());

        var keyName = KeysProbabilityManager.I.GetKey(chance);
        var except = new List<string>();

        // Exclusions start empty for each choice and grow as handlers reject keys.
        _exceptionHandler.Handle(opponent, _level, ref keyName, ref except);

        // While the fighter's action automaton is in ComboDamageState only a breaker may be
        // pressed; any other choice becomes "empty".
        var aa = opponent.GetComponent<ActionAutomat>();
        if (aa != null && aa.State != null && aa.State.GetType() == typeof(ComboDamageState) && keyName != "breaker")
        {
            keyName = "empty";
        }

        var key = GetKey(keyName);
        if (key != null)
        {
            if (key.KeyData.Type == KeyData.KeyType.Composite)
            {
                KeyComposite composite = (KeyComposite)key.KeyData;
                for (int i = 0; i < composite.Keys.Length; i++)
                    GetKey(composite.Keys[i]).Down();
            }
            else
            {
                key.Down();
            }
        }
    }

    /// <summary>
    /// Sums all factors. Example: level 0.2, state 0.3, cases 0.5 and 0.4 give 1.4.
    /// </summary>
    protected float AvrgProbability(float kLevel, float kState, params float[] kCase)
    {
        float result = kLevel + kState;
        for (int i = 0; i < kCase.Length; i++)
            result += kCase[i];
        return result;
    }

    /// <summary>
    /// Adds level and state to the product of the case factors; with no cases the product is 1.
    /// Example: 0.2 and 0.3 with cases 0.5 and 0.4 give 0.5 + 0.2 = 0.7.
    /// </summary>
    protected float MultProbability(float kLevel, float kState, params float[] kCase)
    {
        float result = kLevel + kState;
        float mult = 1;
        for (int i = 0; i < kCase.Length; i++)
            mult = mult * kCase[i];
        return result + mult;
    }

    /// <summary>
    /// Copies the keys into this state's own list; GetKey searches it by id and returns null for
    /// unknown ids.
    /// </summary>
    public void Init(AiFSM.ChangeStateDelegate changeState, params VirtualKey[] keys)
    {
        ChangeState = changeState;
        _keys = new List<VirtualKey>();
        _keys.AddRange(keys);
    }

    public abstract void Input();
}
