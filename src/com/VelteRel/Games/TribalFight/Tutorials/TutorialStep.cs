/*
 * One tutorial step with an id, settings and four notifications: shown, hidden, done and failed.
 * Done fires at most once and a Specifications setting can block it; Faild, Show and Hide fire on
 * every call. Each raiser checks for subscribers before it invokes.
 */
using System;
using com.VelteRel;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight;

namespace com.VelteRel.Games.TribalFight.Tutorials
{
	public class TutorialStep
	{
		private Action _onFaild;
		private Action _onDone;
		private Action _onHided;
		private Action _onShowed;
		public readonly string Id;
		public TutorialSettings Settings;

		public event Action OnFaild
		{
			add
			{
				this._onFaild += value;
			}
			remove
			{
				this._onFaild -= value;
			}
		}

		public event Action OnDone
		{
			add
			{
				this._onDone += value;
			}
			remove
			{
				this._onDone -= value;
			}
		}

		public event Action OnHided
		{
			add
			{
				this._onHided += value;
			}
			remove
			{
				this._onHided -= value;
			}
		}

		public event Action OnShowed
		{
			add
			{
				this._onShowed += value;
			}
			remove
			{
				this._onShowed -= value;
			}
		}

		public bool IsDone
		{
			get;
			private set;
		}

		public TutorialStep()
		{
			// Without an id the step takes the literal id Empty and gets an empty settings list.
			this.Id = "Empty";
			this.Settings = new TutorialSettings();
		}

		public TutorialStep(string id)
		{
			this.Id = id;
			this.Settings = new TutorialSettings();
		}

		public TutorialStep(string id, params ITutorialStepSetting[] settings)
		{
			this.Id = id;
			this.Settings = new TutorialSettings(settings);
		}

		public void Done()
		{
			// If a Specifications setting exists and reports that the step cannot be completed,
			// the call is dropped without marking the step done or notifying anyone.
			if (this.Settings.Has(TutorialStepSettingType.Specifications) && !this.Settings.Get<Specifications>().IsCanBeCompleted)
				return;
			// IsDone latches, so repeated Done calls raise OnDone only the first time; nothing in
			// this class clears it.
			if (!this.IsDone)
			{
				this.IsDone = true;
				if (this._onDone != null)
					this._onDone();
			}
		}

		public void Faild()
		{
			if (this._onFaild != null)
				this._onFaild();
		}

		public void Show()
		{
			if (this._onShowed != null)
				this._onShowed();
		}

		public void Hide()
		{
			if (this._onHided != null)
				this._onHided();
		}
	}
}
