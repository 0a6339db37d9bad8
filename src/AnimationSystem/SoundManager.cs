/*
 * Loads, once, a table from an integer action code to its sounds, along with the SFX prefab.
 * Sounds play by spawning one prefab instance per sound and passing the sound to its SoundObject.
 * Init must run before GetSounds or either play method, because both read the table unchecked.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AnimationSystem
{
    public class SoundManager
    {
        private static bool _IsInit;
        public static bool IsInit { get { return _IsInit; } }
        
		private static Dictionary<int, List<mdl_SoundFX>> _gameSFXData = null;
		
		private static GameObject _soundObject;
		
        public static void Init()
        {
            if (!_IsInit)
            {
				_gameSFXData = new Dictionary<int, List<mdl_SoundFX>>();
				_soundObject = (GameObject) Resources.Load("Prefabs/SoundObject/SFX");
				_gameSFXData = SoundsParser.Parse(GetXMLConfig());
				
				_IsInit = true;
            }
        }

        private static string GetXMLConfig()
        {
            try
            {
                TextAsset XmlTextAsset = (TextAsset)Resources.Load("Configs/SFXXMLConfig", typeof(TextAsset));
                return XmlTextAsset.text;
            }
            catch
            {
                // The empty string then reaches LoadXml, which throws, so Init fails and _IsInit
                // stays false.
                Debug.Log("ERROR LOAD FX XML FILE");
                return string.Empty;
            }
        }
		
		/// <summary>
		/// Returns null for an unknown code, whereas PlayeAllSFX simply does nothing.
		/// </summary>
		public static List<mdl_SoundFX> GetSounds(int at){
			if(_gameSFXData.ContainsKey(at)){
				return _gameSFXData[at];
			}
			return null;
		}
		
		public static void PlayeSFX(mdl_SoundFX sound){
			GameObject so = (GameObject) GameObject.Instantiate(_soundObject);
			so.GetComponent<SoundObject>().Play(sound);
		}
		
		public static void PlayeAllSFX(int at){
			if(_gameSFXData.ContainsKey(at)){
				foreach(var sound in _gameSFXData[at]){
					GameObject so = (GameObject) GameObject.Instantiate(_soundObject);
					so.GetComponent<SoundObject>().Play(sound);
				}
			}
		}
    }
}
