/*
 * Parses an XML key layout once into a list of key descriptions and serves them from one lazily
 * created shared instance. Read must run before GetKeys or GetAllKeys return anything. Each Key
 * element becomes a simple or a composite description, and a composite stores only the ids of its
 * child elements, which KeysManager.AddKey later matches against simple keys.
 */
using System.Collections.Generic;
using System.Xml;

public class KeysConfig {
    #region Static

    private static KeysConfig _instance;

    #endregion

    #region Variables

    private List<KeyData> _keys;
    private bool _isRead;

    #endregion

    #region Constructor

    private KeysConfig() {
        _keys = new List<KeyData>();
    }

    #endregion

    #region Accessor

    /// <summary>
    /// Creates the instance on first access, and every later access returns that same object, so
    /// keys read once are visible to all callers.
    /// </summary>
    public static KeysConfig I {
        get {
            if ( _instance == null )
            {
                _instance = new KeysConfig();
            }
            return _instance;
        }
    }

    #endregion

    #region Methods

    public KeyData[] GetKeys( KeyData.KeyType type ) {
        return _keys.FindAll( ( c ) => {
            return c.Type == type;
        } ).ToArray();
    }

    public KeyData[] GetAllKeys() {
        return _keys.ToArray();
    }

    public void Read( string strXml ) {
        // Only the first call parses; _isRead is set before loading, so a call that throws still
        // makes later calls return at once.
        if ( _isRead )
        {
            return;
        }

        _isRead = true;
        XmlDocument xml = new XmlDocument();
        // With no resolver the document cannot pull in external DTDs or entities.
        xml.XmlResolver = null;
        xml.LoadXml( strXml );

        // Matches Key elements at any depth; a type name that is not an enum member makes
        // Enum.Parse throw, and types other than Simple or Composite add nothing.
        XmlNodeList nodeList = xml.GetElementsByTagName( "Key" );

        for ( int i = 0; i < nodeList.Count; i++ )
        {
            KeyData.KeyType type = (KeyData.KeyType)System.Enum.Parse( typeof( KeyData.KeyType ), nodeList[i].Attributes["type"].Value );
            string command = nodeList[i].Attributes["command"].Value;
            
            if ( type == KeyData.KeyType.Simple )
            {
                ReadSimpleKey( nodeList[i], command );
            }

            if ( type == KeyData.KeyType.Composite )
            {
                ReadCompositeKey( nodeList[i], command );
            }
        }
    }

    private void ReadSimpleKey( XmlNode keyNode, string command ) {
        _keys.Add( new KeySimple( keyNode.Attributes["id"].Value, keyNode.Attributes["key"].Value, command ) );
    }

    private void ReadCompositeKey( XmlNode keyNode, string command ) {
        List<string> keysId = new List<string>();
        // Child nodes are read in document order and each must carry an id attribute.
        XmlNodeList nodeList = keyNode.ChildNodes;
        for ( int i = 0; i < nodeList.Count; i++ )
        {
            keysId.Add( nodeList[i].Attributes["id"].Value );
        }

        _keys.Add( new KeyComposite( keyNode.Attributes["id"].Value, keysId.ToArray(), command ) );
    }

    #endregion

    #region Types

    public class Params {}

    #endregion
}
