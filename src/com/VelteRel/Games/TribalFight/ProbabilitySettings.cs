/*
 * Holds a default AI probability setting for each of four types (blocking, shunning, hand and
 * attack), plus a current setting that can be assigned separately.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.AI.Settings;

namespace com.VelteRel.Games.TribalFight
{
	public class ProbabilitySettings
	{
		readonly Dictionary<ProbabilitySettingsType, AiProbabilitySettings> _settingses;
		
		public ProbabilitySettings()
		{
			_settingses = new Dictionary<ProbabilitySettingsType, AiProbabilitySettings>();
			_settingses.Add(ProbabilitySettingsType.Blocking, new AiDefenceBlockingSettingDefault());
			_settingses.Add(ProbabilitySettingsType.Shunning, new AiDefenceShunningSettingDefault());
			_settingses.Add(ProbabilitySettingsType.Hand, new AiDefenceHandSettingDefault());
			_settingses.Add(ProbabilitySettingsType.Attack, new AiAttackSettingDefault());
		}

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for any type other than the four
		/// added in the constructor.
		/// </summary>
		public AiProbabilitySettings GetProbabilitySettings(ProbabilitySettingsType probabilitySettingsType)
		{
			return _settingses[probabilitySettingsType];
		}

		/// <summary>
		/// Starts null and is not linked to the dictionary entries; callers assign it themselves.
		/// </summary>
		public AiProbabilitySettings CurrentlyProbabilitySettings {get; set;}
	}
}
