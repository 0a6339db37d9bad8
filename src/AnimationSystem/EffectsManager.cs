/*
 * Loads effect definitions and a few prefabs once, then spawns them for fight events. These are
 * blood over the UI camera or on the ground, hit markers placed by projecting a fighter's position
 * to the screen, and stars on a fighter's head bone. Init must run first, because every play
 * method reads what it loads. Star instances are kept per direction so that a later call can
 * remove them.
 */
using System.Collections.Generic;
using UnityEngine;

using com.VelteRel.Games.TribalFight;

namespace AnimationSystem
{
    internal static class EffectsManager
    {
        private static bool _IsInit = false;
        public static bool IsInit { get { return _IsInit; } }

		public static Dictionary<EffectType, mdl_EffectData> gameFXData;
		
		private static Camera UIGameCamera;
		private static List<GameObject> BloodEffect;
		private static GameObject StarFx;
		private static GameObject HitFx;
		private static GameObject BloodFxFx;
		
		/// <summary>
		/// There is one slot per DirectionType value, indexed by its integer cast, so (int)dir must
		/// be 0 or 1.
		/// </summary>
		private static List<GameObject> starshower = new List<GameObject>() { null, null };


        public static void Init()
        {
            if (!_IsInit)
            {
				gameFXData = EffectsParser.Parse(GetXMLConfig());
				BloodEffect = new List<GameObject>();
				BloodEffect.Add((GameObject)Resources.Load("Prefabs/Effects/Camera_Blood_3", typeof(GameObject)));
				BloodEffect.Add((GameObject)Resources.Load("Prefabs/Effects/Camera_Blood_3", typeof(GameObject)));
				BloodEffect.Add((GameObject)Resources.Load("Prefabs/Effects/Camera_Blood_3", typeof(GameObject)));
				StarFx = (GameObject) Resources.Load("Prefabs/Effects/Star", typeof(GameObject));
				HitFx = (GameObject) Resources.Load("Prefabs/Effects/HitPoint", typeof(GameObject));
				BloodFxFx = (GameObject) Resources.Load("Prefabs/Effects/Blood_HitGround", typeof(GameObject));
				_IsInit = true;
            }
        }

        /// <summary>
        /// An exception while loading is logged and turns into an empty string. LoadXml then throws
        /// on that empty text, so Init fails, _IsInit stays false, and a later Init retries.
        /// </summary>
        private static string GetXMLConfig()
        {
            try
            {
                TextAsset XmlTextAsset = (TextAsset)Resources.Load("Configs/EffextXMLConfig", typeof(TextAsset));
                return XmlTextAsset.text;
            }
            catch
            {
                Debug.Log("ERROR LOAD FX XML FILE");
                return string.Empty;
            }
        }
	
		#region BLOOD EFFECT
		
		/// <summary>
		/// Uses the enemy fighter when its type equals opponent, and the player's own fighter
		/// otherwise. Nothing spawns if no camera renders layer 5, Unity's built-in UI layer.
		/// </summary>
		public static void PlayerBloodOnCamera(CharacterType opponent){
			FighterView f;
			if(GameController.I.GetEnemyFighter.CharacterType == opponent){
				f = GameController.I.GetEnemyFighter;
			} else {
				f = GameController.I.GetMyFighter;
			}
            UIGameCamera = NGUITools.FindCameraForLayer(5);
			if (UIGameCamera != null) {
				GameObject blood_fx = (GameObject) GameObject.Instantiate(BloodEffect[Random.Range(0, BloodEffect.Count)]);
				blood_fx.transform.parent = UIGameCamera.transform;
				blood_fx.transform.position = new Vector3(f.gameObject.transform.localPosition.x, 0f, -4f);
				blood_fx.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		
		/// <summary>
		/// Keeps the bone's x and z but pins y to -6, so the splash sits at one height whatever the
		/// pose. The instance is removed 3 seconds later.
		/// </summary>
		public static void PlayBloodOnGround(Transform mainBone) {
			GameObject go = null;
			Vector3 pos = mainBone.position;
			pos.y = -6f;
			go = (GameObject) GameObject.Instantiate(BloodFxFx, pos, Quaternion.identity);
			GameObject.Destroy(go, 3f);
		}
		
		#endregion
		
		#region HIT EFFECT
		
		public static void PlayerHitOnCamera(CharacterType character, string point) {
			// Scale against a 1024-pixel-wide reference. At 2048 pixels ratio is 2, which lifts
			// the anchor 8 units above the fighter instead of 4.
			float ratio = (float) (Screen.width / 1024f);
			FighterView f;
			float offset = -3f;
			if(GameController.I.GetEnemyFighter.CharacterType == character){
				f = GameController.I.GetEnemyFighter;
				offset = 3f;
			} else {
				f = GameController.I.GetMyFighter;
			}
            UIGameCamera = NGUITools.FindCameraForLayer(5);
			if (UIGameCamera != null) {
				GameObject hit_fx = (GameObject) GameObject.Instantiate(HitFx);
				hit_fx.transform.parent = UIGameCamera.transform.parent;
				
				// The world point is projected by the main camera and then measured from the
				// screen centre. On a 1024x768 screen, a projection at (700, 500) gives ds (188,
				// 116), so the local position is (188, 112).
				var screenPos = Camera.main.WorldToScreenPoint(new Vector3(f.gameObject.transform.position.x + offset, f.gameObject.transform.position.y + (4 * ratio), f.gameObject.transform.position.z));
				var centerPos = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
				var ds = screenPos - centerPos;
				hit_fx.transform.localPosition = new Vector3(ds.x, ds.y - 4);
				
				hit_fx.transform.localScale = new Vector3(1f, 1f, 1f);
				hit_fx.GetComponent<HitPointController>().Init(point, new Vector3(((f.Direction == DirectionType.Left) ? -1 : 1), 0f, 0f));
			}
		}
		
		#endregion
		
		#region START EFFECT

		/// <summary>
		/// With on true, a star is attached to the first "Bip001 Head" transform under mainBone and
		/// stored in dir's slot. With on false, that slot's instance is destroyed after one second
		/// and the slot is cleared.
		/// </summary>
		internal static void PlayStartEfx(bool on, Transform mainBone, DirectionType dir) {
			if (on) {
				Transform effect_point = null;
				Vector3 position = Vector3.zero;
				GameObject star_effect = null;
				if (FindeInChild("Bip001 Head", mainBone, ref effect_point)) {
					star_effect = (GameObject) GameObject.Instantiate(StarFx, effect_point.position, Quaternion.identity);
					star_effect.transform.parent = effect_point;
					star_effect.transform.localPosition = new Vector3(0f, 0f, 0f);
				}

				if (star_effect != null) {
					starshower[(int) dir] = star_effect;
				}
			} else {
				if (starshower[(int) dir] != null) {
					GameObject.Destroy(starshower[(int) dir], 1);
					starshower[(int) dir] = null;
				}
			}
		}

		/// <summary>
		/// GetComponentsInChildren without arguments returns mainBone itself and its active
		/// descendants. The first name match wins, and to_point is left untouched when false is
		/// returned.
		/// </summary>
		private static bool FindeInChild(string child_name, Transform mainBone, ref Transform to_point) {
			Transform[] childs = mainBone.GetComponentsInChildren<Transform>();
			foreach (Transform child in childs) {
				if (child.gameObject.name == child_name) {
					to_point = child;
					return true;
				}
			}
			return false;
		}
	
		#endregion
		
    }
}
