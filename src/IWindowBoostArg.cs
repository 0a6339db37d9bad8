/*
 * Contract for the boost window: SetProbabilitySettings chooses settings by
 * ProbabilitySettingsType and reports success, ProbabilitySettings is read-only, and FreePoints
 * can be both read and written.
 */
using Action = System.Action;
using ProbabilitySettingsType = com.VelteRel.Games.TribalFight.ProbabilitySettingsType;
using AiProbabilitySettings = com.VelteRel.Games.TribalFight.AI.Settings.AiProbabilitySettings;

public interface IWindowBoostArg: IParameter{

	bool SetProbabilitySettings(ProbabilitySettingsType probabilitySettingsType);
	AiProbabilitySettings ProbabilitySettings { get; }
	int FreePoints { get; set; }
	void SelectCharacter();
	void GotoBattle();
}
