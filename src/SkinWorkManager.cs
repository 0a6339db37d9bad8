/*
 * Loads a fixed list of skins per character type from Resources into a static dictionary and
 * applies one of them to a target object. Init must run before SetSkin, since the dictionary is
 * null until then. A second Init builds a fresh dictionary rather than adding duplicate keys.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public static class SkinWorkManager {
	#region Skin managing
	static Dictionary<CharacterType,List<SkinModel>> gameSkins;

	public static void Init() {
		gameSkins = new Dictionary<CharacterType, List<SkinModel>>();
		Load();
	}

	private static void Load() {

		// One scratch list is reused for every character. Each dictionary entry gets its own copy
		// before Clear; otherwise all entries would share this one list and be changed by every
		// later Clear and Add.
		List<SkinModel> list = new List<SkinModel>();

		// Index 0 is the base skin and index 1 the equipped one, matching SetSkin's choice; a
		// missing prefab leaves a null entry.
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Tiger_SkinObject_0",typeof(SkinModel)));
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Tiger_SkinObject_1",typeof(SkinModel)));
		gameSkins.Add(CharacterType.TigerBlue, new List<SkinModel>(list));
		list.Clear();

		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Pantera_SkinObject_0",typeof(SkinModel)));
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Pantera_SkinObject_1",typeof(SkinModel)));
		gameSkins.Add(CharacterType.Pantera, new List<SkinModel>(list));
		list.Clear();
		
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Panda_SkinObject_0",typeof(SkinModel)));
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Panda_SkinObject_1",typeof(SkinModel)));
		gameSkins.Add(CharacterType.Panda, new List<SkinModel>(list));
		list.Clear();

		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Bull_SkinObject_0",typeof(SkinModel)));
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Bull_SkinObject_1",typeof(SkinModel)));
		gameSkins.Add(CharacterType.Bull, new List<SkinModel>(list));
		list.Clear();

		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Bat_SkinObject_0",typeof(SkinModel)));
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Bat_SkinObject_1",typeof(SkinModel)));
		gameSkins.Add(CharacterType.Bat, new List<SkinModel>(list));
		list.Clear();

		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Dragon_SkinObject_0",typeof(SkinModel)));
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Dragon_SkinObject_1",typeof(SkinModel)));
		gameSkins.Add(CharacterType.Dragon, new List<SkinModel>(list));
		list.Clear();

		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Kangoo_SkinObject_0",typeof(SkinModel)));
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Kangoo_SkinObject_1",typeof(SkinModel)));
		gameSkins.Add(CharacterType.Kangaroo, new List<SkinModel>(list));
		list.Clear();

		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Monkey_SkinObject_0",typeof(SkinModel)));
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Monkey_SkinObject_1",typeof(SkinModel)));
		gameSkins.Add(CharacterType.Monkey, new List<SkinModel>(list));
		list.Clear();

		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Wolf_SkinObject_0",typeof(SkinModel)));
		list.Add((SkinModel)Resources.Load("Prefabs/Skins/Wolf_SkinObject_1",typeof(SkinModel)));
		gameSkins.Add(CharacterType.Wolf, new List<SkinModel>(list));
		list.Clear();	

		// Bear gets an empty list, so SetSkin for Bear throws ArgumentOutOfRangeException for
		// either index.
		gameSkins.Add(CharacterType.Bear, new List<SkinModel>(list));
		list.Clear();
	}

	/// <summary>
	/// Set skin to given GameObject
	/// </summary>
	/// <param name="target">可以装备皮肤的目标</param>
	/// <param name="characterType">英雄类型</param>
	/// <param name="isShow">true为装备的皮肤 false为基础皮肤</param>
	public static void SetSkin(GameObject target, CharacterType characterType, bool isShow) {
		// isShow true selects index 1 and false selects index 0; a type missing from the
		// dictionary throws KeyNotFoundException.
		SkinModel s = gameSkins[characterType][isShow ? 1 : 0];
		
		SkinCombineManager.SkinCombined(target, s);
	}
	#endregion
}
