/*
 * Builds a weighted random choice of key ids from per-key coefficients. Build scores every
 * coefficient entry with a caller-supplied function, keeps the heaviest keys allowed for the level
 * and stores them as running sums. GetKey maps a number up to GetMax onto those sums, and
 * GetKeyExcept rebuilds the table without given keys and draws from it. The table lives in the
 * single shared instance and is replaced by each Build or GetKeyExcept.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Pairs a key id with a number that is a raw weight before RecalclulateProbabilities and a running
/// sum after it; Clone keeps the id with a new number.
/// </summary>
public class KeyProbability {
    #region Contructor

    public KeyProbability( string keyId, float probability ) {
        this.KeyId = keyId;
        this.Probability = probability;
    }

    #endregion

    #region Variables

    public readonly string KeyId;
    public readonly float Probability;

    #endregion

    #region Methods

    public KeyProbability Clone( float probability ) {
        return new KeyProbability( KeyId, probability );
    }

    public override string ToString () {
        return "Probability: " + Probability;
    }

    #endregion
}

public class KeysProbabilityManager {
    #region Static

    private static KeysProbabilityManager _instance;

    #endregion

    #region Variables

    public readonly CoefficientsCollection Coefficients;

    private List<KeyProbability> _probabilities;

    #endregion

    #region Constructor

    private KeysProbabilityManager() {
        Coefficients = new CoefficientsCollection();
        _probabilities = new List<KeyProbability>();
    }

    #endregion

    #region Accessor

    public static KeysProbabilityManager I {
        get {
            if ( _instance == null )
            {
                _instance = new KeysProbabilityManager();
            }

            return _instance;
        }
    }

    #endregion

    #region Methods

    public void Build( FunctionProbabilityDelegate functionProbability, AiLevel level, AiState.AiStateType state,  CaseType[] cases, params string[] exceptKeysName ) {
        // Any earlier table is discarded, so keys excluded by a previous call are scored again.
        _probabilities.Clear();
        _probabilities.AddRange( RecalclulateProbabilities( level, CalclulateProbabilities( functionProbability, level, state, cases ), exceptKeysName ) );
    }

    /// <summary>
    /// The last running sum is the total weight; an empty table gives 0.
    /// </summary>
    public float GetMax() {
        return _probabilities.Count != 0 ? _probabilities[_probabilities.Count - 1].Probability : 0;
    }

    /// <summary>
    /// Returns the first entry whose running sum is at least probability; with sums 5 and 9, 3
    /// picks the first key and 6 the second, an empty table gives an empty string and a value above
    /// 9 gives the string "empty".
    /// </summary>
    public string GetKey( float probability ) {
        if ( _probabilities.Count == 0 )
        {
            return string.Empty;
        }

        for ( int i = 0; i < _probabilities.Count; i++ )
        {
            if ( probability <= _probabilities[i].Probability )
            {
                return _probabilities[i].KeyId;
            }
        }

        return "empty";
    }

    /// <summary>
    /// Rebuilds the table from the weights recovered from the cumulative values, so they match
    /// the raw ones from Build.
    /// </summary>
    public string GetKeyExcept ( AiLevel level, params string[] exceptKeysName ) {
        if ( _probabilities.Count == 0 )
        {
            return string.Empty;
        }
        // Subtracting each running sum from the next recovers the current weights, so sums 5 and 9
        // become 5 and 4, which are then filtered again for the level and the new exceptions.
        List<KeyProbability> list = new List<KeyProbability>();
        float prevCumulative = 0;
        for ( int i = 0; i < _probabilities.Count; i++ )
        {
            list.Add( _probabilities[i].Clone( _probabilities[i].Probability - prevCumulative ) );
            prevCumulative = _probabilities[i].Probability;
        }
        _probabilities.Clear();
        _probabilities.AddRange (RecalclulateProbabilities (level, list.ToArray (), exceptKeysName));

        Random random = new Random ();

        // The draw is uniform in [0, GetMax()), so each remaining key is picked in proportion to
        // its weight; an empty rebuilt table gives 0 and GetKey returns an empty string.
        float probability = (float)( random.NextDouble () * GetMax() );
        return GetKey (probability);
    }

    private KeyProbability[] CalclulateProbabilities( FunctionProbabilityDelegate functionProbability, AiLevel level, AiState.AiStateType state, params CaseType[] cases ) {
        List<KeyProbability> list = new List<KeyProbability>();
        foreach ( CoefficientsCollection.Coefficients coefficiensts in Coefficients )
        {
            // The scoring function receives the first state coefficient, the level coefficient and
            // the coefficients for the given cases, in that order.
            list.Add( new KeyProbability( coefficiensts.KeyId, functionProbability( coefficiensts.Get( state )[0], coefficiensts.Get( level ), coefficiensts.Get( cases ) ) ) );
        }

        return list.ToArray();
    }

    private KeyProbability[] RecalclulateProbabilities( AiLevel level, KeyProbability[] probabilities, params string[] exceptKeysName ) {
        if ( probabilities == null )
        {
            return new KeyProbability[0];
        }

        List<KeyProbability> listSrcProbability = new List<KeyProbability>();
        listSrcProbability.AddRange( probabilities );

        // Sorts ascending; List.Sort is not stable, so keys of equal weight may end up in any
        // order and either one may be kept when N cuts between them.
        listSrcProbability.Sort( ( KeyProbability c1, KeyProbability c2 ) => {
            if ( c1.Probability > c2.Probability )
            {
                return 1;
            }

            if ( c1.Probability < c2.Probability )
            {
                return -1;
            }

            return 0;
        } );

        // N is how many of the heaviest keys a level may use; a level not listed keeps 0 and so
        // yields an empty table.
        int N = 0;
        switch ( level )
        {
            case AiLevel.Level1:
                N = 8;
                break;

            case AiLevel.Level2:
                N = 6;
                break;

            case AiLevel.Level3:
                N = 3;
                break;

            case AiLevel.Level4:
                N = 2;
                break;
        }

        List<KeyProbability> listTempProbability = new List<KeyProbability>();

        List<string> listExcept = new List<string>();
        listExcept.AddRange( exceptKeysName );

        N = N > listSrcProbability.Count ? listSrcProbability.Count : N;

        // Walks from the heaviest down, so kept keys are in descending weight order; zero weights
        // and excluded ids are dropped after N is counted, which can leave fewer than N.
        for ( int i = 1; i <= N; i++ )
        {
            KeyProbability kp = listSrcProbability[listSrcProbability.Count - i];

            if ( kp.Probability != 0 && string.IsNullOrEmpty( listExcept.Find( ( string c ) => { return c == kp.KeyId; } ) ) )
            {
                listTempProbability.Add( kp );
            }
        }


        List<KeyProbability> listResult = new List<KeyProbability>();
        float prevProbability = 0;
        // Turns weights into running sums; weights 5 and 4 become 5 and 9, the order GetKey and
        // GetMax rely on.
        for ( int i = 0; i < listTempProbability.Count; i++ )
        {
            int k = listTempProbability[i].Probability == 0 ? 0 : 1;

            listResult.Add( listTempProbability[i].Clone( k * ( listTempProbability[i].Probability + prevProbability ) ) );
            prevProbability = listTempProbability[i].Probability + prevProbability;
        }

        return listResult.ToArray();
    }

    #endregion

    #region Types

    public delegate float FunctionProbabilityDelegate( float kLevel, float kState, params float[] kCase );

    #endregion
}
