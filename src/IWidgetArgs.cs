/*
 * Contracts for the arguments handed to UI widgets. Each argument interface extends IParameter, so
 * it can be passed wherever that type is expected. Each exposes read-only state for the widget to
 * show and methods the widget calls back into. Examples are stepping an AI command's probability
 * with Increase and Decrease between Min and Max, or driving a skill through Open, UseSkill, Fail
 * and Next while FillAmount reports progress.
 */
using System;
using com.VelteRel.Games.TribalFight;
using CharacterType = com.VelteRel.Games.TribalFight.CharacterType;
using CommandType = com.VelteRel.Games.TribalFight.CommandType;
using AiProbabilitySettings = com.VelteRel.Games.TribalFight.AI.Settings.AiProbabilitySettings;
using CharacterBonuses = com.VelteRel.Games.TribalFight.Bonuses.Bonuses;

public interface ISettingProbabilityActionWidgetArg : IParameter {
	string UserName { get; }
	void Increase();
	void Decrease();
	int Min { get; }
	int Max { get; }
	int Curr { get; }
	CommandType Command { get; }
	void Select();
	void Unselect();
	bool IsSelected { get; }
	void Lock();
	void Unlock();
	/// <summary>
	/// This is the only member in this interface with a setter, so a caller can replace the whole
	/// settings object after the argument exists.
	/// </summary>
	AiProbabilitySettings ProbabilitySettings { get; set; }
}

public interface ISkillControllerArg : IParameter {
	float FillAmount { get; }
	void Open();
	void Disable();
	void Enable();
	void Fail();
	void UseSkill();
	void Next();
	bool IsAvailable { get; }
	bool IsNeedRepeatIfMissed { get; }
	float Speed { get; }
	bool IsHasOwenSpeed { get; }
}

/// <summary>
/// ISubscribe is the only interface in this file that does not extend IParameter;
/// IUnlockedCharacterUIManagerArg declares the same Subscribe and Unsubscribe pair without
/// inheriting from it.
/// </summary>
public interface ISubscribe {
	void Subscribe();
	void Unsubscribe();
}

public interface IUnlockedCharacterUIManagerArg : IParameter {
	/// <summary>
	/// Three parameterless events, one per purchase or progress path, matching BuyAvatar, BuyAura
	/// and AddExperience below.
	/// </summary>
	event Action OnAvatar;
	event Action OnAura;
	event Action OnLevel;
	string Name { get; }
	CharacterType CharacterType { get; }
	void BuyAvatar();
	void BuyAura();
	void AddExperience(int experience);
	IRequirementsWidgetArg AuraRequirements { get; }
	IRequirementsWidgetArg AvatarRequirements { get; }
	CharacterBonuses AuraBonuses { get; }
	CharacterBonuses AvatarBonuses { get; }
	CharacterModelWidgetArg ModelArg { get; }
	void Subscribe();
	void Unsubscribe();
}

public interface IZBMapArg : IParameter {
	UnityEngine.Vector2 Size { get; }
	void Generate();
}
