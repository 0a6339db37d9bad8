/*
 * Parses an XML text of weights into one entry per key id, each entry gathering the State, Case
 * and Level weights found for that id across every Coefficients section. Read passes each section,
 * by its type attribute, to the matching reader, and all three readers share the same
 * find-or-create step on the entry list. Entries keep the order in which ids first appear. Callers
 * read them by index, by foreach over GetEnumerator, or by stepping MoveNext and Current, which
 * share the _index cursor. Each nested Coefficients entry answers lookups by state, case or level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Коллекция весов вероятности наступления события.
/// </summary>
public class CoefficientsCollection : IEnumerator, IEnumerable {
    #region Variables

    /// <summary>
    /// Holds one entry per distinct key id; the readers search it with a linear Find.
    /// </summary>
    private List<Coefficients> _coefficientses;

    #endregion

    #region Variables

    /// <summary>
    /// Is set before parsing starts, so a Read that throws partway still blocks later Reads and
    /// keeps whatever entries were already added.
    /// </summary>
    private bool _isRead;
    /// <summary>
    /// Cursor used only by MoveNext and Current; -1 means before the first entry.
    /// </summary>
    private int _index = -1;

    #endregion

    #region Constructor

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="CoefficientsCollection"/>.
    /// </summary>
    public CoefficientsCollection() {
        _coefficientses = new List<Coefficients>();
    }

    #endregion

    #region Accessor

    /// <summary>
    /// As with List, an index outside 0 to Count-1 throws ArgumentOutOfRangeException.
    /// </summary>
    public Coefficients this[int index] {
        get {
            return _coefficientses[index];
        }
    }

    public int Count {
        get {
            return _coefficientses.Count;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Parses once; later calls are ignored even with other XML.
    /// </summary>
    public void Read( string strXml ) {
        if ( _isRead )
        {
            return;
        }

        _isRead = true;
        XmlDocument xml = new XmlDocument();
        // With a null resolver, LoadXml does not fetch external DTDs or entities.
        xml.XmlResolver = null;
        // Malformed text makes LoadXml throw XmlException, and no entries are added.
        xml.LoadXml( strXml );
        // Matches Coefficients elements at any depth, in document order.
        XmlNodeList xml_coefficientsList = xml.GetElementsByTagName( "Coefficients" );

        for ( int i = 0; i < xml_coefficientsList.Count; i++ )
        {
            // Each Coefficients element's type attribute selects which section reader handles its
            // children.
            Coefficient.CoefficientType type = (Coefficient.CoefficientType)System.Enum.Parse( typeof( Coefficient.CoefficientType ), xml_coefficientsList[i].Attributes["type"].Value );
            if ( type == Coefficient.CoefficientType.State )
            {
                ReadState( xml_coefficientsList[i] );
            }

            if ( type == Coefficient.CoefficientType.Case )
            {
                ReadCase( xml_coefficientsList[i] );
            }

            if ( type == Coefficient.CoefficientType.Level )
            {
                ReadLevel( xml_coefficientsList[i] );
            }
        }
    }

    private void ReadState( XmlNode node ) {
        // Every child must carry a type attribute; a missing one makes the indexer return null,
        // and .Value then throws NullReferenceException.
        XmlNodeList stateNodes = node.ChildNodes;
        for ( int i = 0; i < stateNodes.Count; i++ )
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not in AiStateType.
            AiState.AiStateType type = (AiState.AiStateType)System.Enum.Parse( typeof( AiState.AiStateType ), stateNodes[i].Attributes["type"].Value );
            // The same id listed twice under one state adds two weights, and Get then returns
            // both.
            XmlNodeList nodeList = stateNodes[i].ChildNodes;
            for ( int j = 0; j < nodeList.Count; j++ )
            {
                // Ids are compared with ordinary string equality, so ids that differ only in case
                // become separate entries.
                string keyId = nodeList[j].Attributes["id"].Value;
                // Weights for one key id from all sections merge into one entry, created on first
                // sight.
                Coefficients coefficients = _coefficientses.Find( ( c ) => {
                    return c.KeyId == keyId;
                } );
                if ( coefficients == null )
                {
                    coefficients = new Coefficients( keyId );
                    _coefficientses.Add( coefficients );
                }

                // float.Parse uses the invariant culture, so a comma decimal locale does not change
                // how values read.
                coefficients.Add( new StateCoefficient( type, float.Parse( nodeList[j].Attributes["value"].Value, CultureInfo.InvariantCulture ) ) );
            }
        }
    }

    /// <summary>
    /// Mirrors ReadState but builds CaseCoefficient values keyed by CaseType.
    /// </summary>
    private void ReadCase( XmlNode node ) {
        XmlNodeList caseNodes = node.ChildNodes;
        for ( int i = 0; i < caseNodes.Count; i++ )
        {
            CaseType type = (CaseType)System.Enum.Parse( typeof( CaseType ), caseNodes[i].Attributes["type"].Value );

            XmlNodeList nodeList = caseNodes[i].ChildNodes;
            for ( int j = 0; j < nodeList.Count; j++ )
            {
                string keyId = nodeList[j].Attributes["id"].Value;
                Coefficients coefficients = _coefficientses.Find( ( c ) => {
                    return c.KeyId == keyId;
                } );
                if ( coefficients == null )
                {
                    coefficients = new Coefficients( keyId );
                    _coefficientses.Add( coefficients );
                }

                coefficients.Add( new CaseCoefficient( type, float.Parse( nodeList[j].Attributes["value"].Value, CultureInfo.InvariantCulture ) ) );
            }
        }
    }

    /// <summary>
    /// Mirrors ReadState but builds LevelCoefficient values; Get(AiLevel) later returns the first
    /// match only.
    /// </summary>
    private void ReadLevel( XmlNode node ) {
        XmlNodeList levelNodes = node.ChildNodes;
        for ( int i = 0; i < levelNodes.Count; i++ )
        {
            AiLevel type = (AiLevel)System.Enum.Parse( typeof( AiLevel ), levelNodes[i].Attributes["type"].Value );
            XmlNodeList nodeList = levelNodes[i].ChildNodes;
            for ( int j = 0; j < nodeList.Count; j++ )
            {
                string keyId = nodeList[j].Attributes["id"].Value;
                Coefficients coefficients = _coefficientses.Find( ( c ) => {
                    return c.KeyId == keyId;
                } );
                if ( coefficients == null )
                {
                    coefficients = new Coefficients( keyId );
                    _coefficientses.Add( coefficients );
                }

                coefficients.Add( new LevelCoefficient( type, float.Parse( nodeList[j].Attributes["value"].Value, CultureInfo.InvariantCulture ) ) );
            }
        }
    }

    #endregion

    #region IEnumerator

    /// <summary>
    /// Returns the list's own enumerator, so foreach leaves _index alone; changing the list during
    /// such a loop throws InvalidOperationException.
    /// </summary>
    public IEnumerator GetEnumerator() {
        return _coefficientses.GetEnumerator();
    }

    /// <summary>
    /// Resets itself at the end so the next foreach starts again from the first entry.
    /// </summary>
    public bool MoveNext() {
        // Example: with 3 entries, successive calls move _index to 0, 1 and 2 and return true; the
        // fourth call sees 2 == 2, resets to -1 and returns false. For an empty list -1 equals
        // Count-1, so it returns false at once.
        if ( _index == _coefficientses.Count - 1 )
        {
            Reset();
            return false;
        }

        _index++;
        return true;
    }

    public void Reset() {
        _index = -1;
    }

    public object Current {
        get {
            // Reading this before the first MoveNext uses index -1 and throws.
            return _coefficientses[_index];
        }
    }

    #endregion

    #region Types

    /// <summary>
    /// Type records which subclass holds the value, and the Get methods rely on it before casting.
    /// </summary>
    public abstract class Coefficient {
        public readonly CoefficientType Type;
        public readonly float Value;

        public Coefficient( CoefficientType type, float value ) {
            this.Type = type;
            this.Value = value;
        }

        public enum CoefficientType {
            State,
            Case,
            Level
        }
    }

    public class StateCoefficient : Coefficient {
        public readonly AiState.AiStateType State;

        public StateCoefficient( AiState.AiStateType state, float value ) : base( CoefficientType.State, value ) {
            this.State = state;
        }
    }

    public class CaseCoefficient : Coefficient {
        public readonly CaseType Case;

        public CaseCoefficient( CaseType caseType, float value ) : base( CoefficientType.Case, value ) {
            this.Case = caseType;
        }
    }

    public class LevelCoefficient : Coefficient {
        public readonly AiLevel Level;

        public LevelCoefficient( AiLevel level, float value ) : base( CoefficientType.Level, value ) {
            this.Level = level;
        }
    }

    /// <summary>
    /// All weights for one key id; Add only appends, with no check for duplicates, and nothing is
    /// ever removed.
    /// </summary>
    public class Coefficients {
        public readonly string KeyId;

        private List<Coefficient> _coefficients;

        public Coefficients( string keyId ) {
            this.KeyId = keyId;
            _coefficients = new List<Coefficient>();
        }

        /// <summary>
        /// Returns values in the order of the requested states; an unmatched state adds nothing.
        /// </summary>
        public float[] Get( params AiState.AiStateType[] states ) {
            // The cast below assumes that Type State always marks a StateCoefficient, which holds
            // for entries the readers build.
            Coefficient[] coefs = _coefficients.FindAll( ( c ) => { return c.Type == Coefficient.CoefficientType.State; } ).ToArray();

            List<float> list = new List<float>();
            // Example: a request for [A, B] with stored A=0.5, B=0.2, A=0.7 gives [0.5, 0.7, 0.2].
            // The outer loop follows the request order, and repeated stored states all appear.
            for ( int i = 0; i < states.Length; i++ )
            {
                foreach ( Coefficient item in coefs )
                {
                    if ( ( item as StateCoefficient ).State == states[i] )
                    {
                        list.Add( item.Value );
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Uses the same matching and ordering as the state overload, but over Case weights;
        /// unmatched cases add nothing.
        /// </summary>
        public float[] Get( params CaseType[] cases ) {
            Coefficient[] coefs = _coefficients.FindAll( ( c ) => { return c.Type == Coefficient.CoefficientType.Case; } ).ToArray();

            List<float> list = new List<float>();
            for ( int i = 0; i < cases.Length; i++ )
            {
                foreach ( Coefficient item in coefs )
                {
                    if ( ( item as CaseCoefficient ).Case == cases[i] )
                    {
                        list.Add( item.Value );
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Throws if the key has no weight for this level, since Find returns null.
        /// </summary>
        public float Get( AiLevel level ) {
            return _coefficients.Find( ( c ) => {
                // Type is tested first, so the cast runs only on level entries.
                return c.Type == Coefficient.CoefficientType.Level && ( c as LevelCoefficient ).Level == level;
            } ).Value;
        }

        public void Add( Coefficient coefficient ) {
            _coefficients.Add( coefficient );
        }
    }
    #endregion
}
