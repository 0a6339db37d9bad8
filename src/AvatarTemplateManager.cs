/*
 * Keeps one persistent manager that maps each character type to an inspector-filled list of avatar
 * materials and applies a chosen material to a character model. Awake sets the static instance I,
 * Start fills the type-to-list map, and the public setters then look up a material by character
 * type and avatar index and put it on a SkinnedMeshRenderer. Avatar data comes from Team.I and
 * display names from a fixed table. A lookup made before Start has run finds an empty map and
 * changes nothing.
 */
#region Using Directives
using System;
using System.Collections.Generic;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Avatars;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;

using UnityEngine;

using Privanor;
using Privanor.Publishers;
using Privanor.Serialization.AsPlainText;
using Privanor.Serialization.AsJSON;
#endregion

public class AvatarTemplateManager : MonoBehaviour
{
    public static string AVATAR_MODEL_TAG = "avatar_model";
    public static string _sufix = "C_63";

    /// <summary>
    /// Set by the first instance to wake; any later instance removes its own component in Awake.
    /// </summary>
    public static AvatarTemplateManager I;
    
    [SerializeField]
    private List<Material> _tigerAvatarMaterials = new List<Material>();
    [SerializeField]
    private List<Material> _panteraAvatarMaterials = new List<Material>();
    [SerializeField]
    private List<Material> _pandaAvatarMaterials = new List<Material>();
    [SerializeField]
    private List<Material> _bullAvatarMaterials = new List<Material>();
    [SerializeField]
    private List<Material> _monkeyAvatarMaterials = new List<Material>();
    [SerializeField]
    private List<Material> _kangarooAvatarMaterials = new List<Material>();
    [SerializeField]
    private List<Material> _wolfAvatarMaterials = new List<Material>();
    [SerializeField]
    private List<Material> _dragonAvatarMaterials = new List<Material>();
    [SerializeField]
    private List<Material> _batAvatarMaterials = new List<Material>();

    private Dictionary<CharacterType, List<Material>> _avatarMaterialMap = new Dictionary<CharacterType, List<Material>>(); 
    /// <summary>
    /// Indexed by the integer value of CharacterType; entries 1 and 2 are both Tiger.
    /// </summary>
    private string[] _characterNameList = { "None", "Tiger", "Tiger", "Pantera", "Panda", "Bull", "Monkey", "Kangaroo", "Wolf", "Dragon", "Bat" };

    void Awake()
    {
        if (I != null)
        {
            // Destroy(this) removes only this component, leaving its game object in place.
            Destroy(this);
        }
        else
        {
            I = this;
            string t = Game.Profile != null && Game.Profile.Data != null ? Game.Profile.Data.Nickname : "local";
            DontDestroyOnLoad(this);    
        }
    }

    void Start()
    {
        // Each type gets one entry; Pig is given the same list as Bat, so both share materials.
        _avatarMaterialMap.Add(CharacterType.TigerBlue, _tigerAvatarMaterials);
        _avatarMaterialMap.Add(CharacterType.Pantera, _panteraAvatarMaterials);
        _avatarMaterialMap.Add(CharacterType.Panda, _pandaAvatarMaterials);
        _avatarMaterialMap.Add(CharacterType.Bull, _bullAvatarMaterials);
        _avatarMaterialMap.Add(CharacterType.Monkey, _monkeyAvatarMaterials);
        _avatarMaterialMap.Add(CharacterType.Kangaroo, _kangarooAvatarMaterials);
        _avatarMaterialMap.Add(CharacterType.Wolf, _wolfAvatarMaterials);
        _avatarMaterialMap.Add(CharacterType.Dragon, _dragonAvatarMaterials);
        _avatarMaterialMap.Add(CharacterType.Bat, _batAvatarMaterials);
        _avatarMaterialMap.Add(CharacterType.Pig, _batAvatarMaterials);
    }

    public Avatar GetCharacterAvatar(CharacterType type, int avatarId)
    {
        // If Team.I gives no character, the overload below returns null.
        return GetCharacterAvatar(Team.I.GetCrewman(type), avatarId);
    }

    public Avatar GetCharacterAvatar(Character character, int avatarId)
    {
        // avatarId is used directly as an index into Avatars, with no range check here.
        return character != null ? character.Avatars[avatarId] : null;
    }

    public string GetCharacterName(CharacterType type)
    {
        // Only the upper bound is checked: a value of 11 or more gives an empty string, while
        // (int)type 3 gives Pantera.
        return (int)type >= _characterNameList.Length ? string.Empty : _characterNameList[(int)type];
    }

    private Material getAvatarMaterial(CharacterType type, int avatarId)
    {
        // The type must be mapped, its list non-null and avatarId below Count.
        if (_avatarMaterialMap.ContainsKey(type) && _avatarMaterialMap[type] != null && avatarId < _avatarMaterialMap[type].Count)
        {
            try
            {
                Material material = _avatarMaterialMap[type][avatarId];
                // An empty slot falls back to the slot before it, so a null at index 2 returns the
                // material at index 1, which may itself be null.
                if (material == null)
                {
                    material = _avatarMaterialMap[type][avatarId - 1];
                }
                
                return material;
            }
            catch
            {
                // Reached when slot 0 is null (fallback index -1) or avatarId is negative; the
                // callers then leave the model unchanged.
                return null;
            }
        }

        return null;
    }
    
    public void SetAvatarTexture(GameObject model, CharacterType type, int avatarId)
    {
        SkinnedMeshRenderer skinRender = getSkinRender(model);
        if (skinRender != null)
        {
            Material material = getAvatarMaterial(type, avatarId);
            if (material != null)
            {
                // Replaces the whole material on the tagged child's renderer.
                skinRender.material = material;
            }
        }
    }

    public void SetAvatarTextureNoFind(GameObject model, CharacterType type, int avatarId)
    {
        // Unlike SetAvatarTexture, uses the renderer on the model itself rather than one under a
        // tagged child.
        SkinnedMeshRenderer skinRender = model.GetComponent<SkinnedMeshRenderer>();
        if (skinRender != null)
        {
            Material material = getAvatarMaterial(type, avatarId);
            if (material != null)
            {
                // Copies only the main texture; reading .material gives the renderer its own
                // material instance, so other renderers sharing the original keep theirs.
                skinRender.material.mainTexture = material.mainTexture;
            }
        }
    }

    private SkinnedMeshRenderer getSkinRender(GameObject model)
    {
        // Scans direct children only and returns the renderer under the first child tagged
        // avatar_model; null when no child has that tag.
        foreach (Transform child in model.transform)
        {
            if (child.tag.Equals(AVATAR_MODEL_TAG))
            {
                return child.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            }
        }
        return null;
    }
}
