/*
 * Turns IParserData objects into UTF-8 bytes and back through a two-layer JSON envelope: the
 * payload is serialized, wrapped in a ParserData with its runtime type name, and the wrapper is
 * serialized again. Decoding reverses this and picks the payload type by matching that name
 * against the registered list. Every type that may arrive must therefore be added through the
 * constructor or AddType first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.VelteRel.Debug;
using com.VelteRel.Serializer;

namespace com.VelteRel.Net.Parse {
    
    public abstract class Parser {
        private readonly ISerializer            _serializer;
        private List<Type>      _types;
        
        
        protected Parser(ISerializer serializer, Type[] types = null) {
            _types = new List<Type>();
            AddTypes(types);
            _serializer = serializer;
        }
        
        /// <summary>
        /// Null and duplicate types are skipped, so the list holds each type once.
        /// </summary>
        public void AddType(Type type) {
            if (type != null && !_types.Contains(type)) {
                _types.Add(type);
            }
        }
        
        public void AddTypes(Type[] types) {
            if (types != null) {
                for (int i = 0; i < types.Length; i++ ) {
                    AddType(types[i]);
                }
            }
        }
        
        public byte[] EncodingData(IParserData data) {
            if (data != null) {
                DebugManager.Log ("Out Json Data: " + _serializer.Serialize(data));                
                // The type name comes from Type.ToString, the same form GetType compares against
                // on the receiving side.
                ParserData parserData = new ParserData(data.GetType().ToString(), _serializer.Serialize(data));
                return Encoding.UTF8.GetBytes(_serializer.Serialize(parserData));
            }
            // A null input produces a one-byte array instead of null.
            return new byte[1];
        }
        public IParserData DecodingData(byte[] data) {
            if (data != null) {
                DebugManager.Log ("In Json Data: " + Encoding.UTF8.GetString (data));                
                ParserData parserData = (ParserData)_serializer.Deserialize(Encoding.UTF8.GetString(data), typeof(ParserData));
                if (parserData != null) {
                    IParserData result = _serializer.Deserialize(parserData.Data, GetType(parserData.Type)) as IParserData;
                    return  result;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Linear search by full type name; an unregistered name yields null.
        /// </summary>
        private Type GetType(string type) {
            for (int i = 0; i < _types.Count; i++ ) {
                if (_types[i] != null && type == _types[i].ToString()) {
                    return _types[i];
                }
            }
            return null;
        }
    }
}
