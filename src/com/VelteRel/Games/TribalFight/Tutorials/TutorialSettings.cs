/*
 * Holds a tutorial step's settings and finds one by type tag or by exact runtime class; the
 * parameterless constructor leaves the list empty, so Has returns false.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Tutorials
{
	public class TutorialSettings
	{
		private List<ITutorialStepSetting> _settings;

		public TutorialSettings()
		{
			this._settings = new List<ITutorialStepSetting>();
		}

		public TutorialSettings(params ITutorialStepSetting[] settings)
		{
			this._settings = new List<ITutorialStepSetting>();
			this._settings.AddRange(settings);
		}

		public bool Has(TutorialStepSettingType settingType)
		{
			return this._settings.Find(c => c.Type == settingType) != null;
		}

		public ITutorialStepSetting Get(TutorialStepSettingType settingType)
		{
			return this._settings.Find(c => c.Type == settingType);
		}

		public T Get<T>() where T : ITutorialStepSetting
		{
			// Exact type match: returns the first setting of that class, or null when there is
			// none.
			return (T)this._settings.Find(c => c.GetType() == typeof(T));
		}
	}
}
