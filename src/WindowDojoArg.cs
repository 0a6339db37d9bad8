/*
 * Dojo argument for normal play. Tutorial mode is fixed at construction: it is on only when
 * tutorials are available and tutorial "7" is not done. An optional select-character window is
 * hidden while the dojo is open and shown again on GoBackToMainMenu; without one, the return goes
 * to the home screen. BuyExperience confirms the price in gold before buying. It attaches one-shot
 * handlers to Customisation's bought and failed events, and each handler detaches both.
 */
using System;
using com.VelteRel;
using com.VelteRel.Dialogs;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Money;

public class WindowDojoArg : IWindowDojoArg {

	#region FIELDS
	private readonly WindowSelectCharacter _selectCharacterWindow;
	
	private Action _onSelected;
	private int _sectionAutoShop;
	#endregion FIELDS
	
	#region CONSTRUCTORS
	/// <summary>
	/// A null window is allowed here; GoBackToMainMenu then falls back to GoBackToHome.
	/// </summary>
	public WindowDojoArg(WindowSelectCharacter selectCharacterWindow, int sectionAutoShop = 0) {
		IsTutorialMode = TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("7").IsDone;
		_selectCharacterWindow = selectCharacterWindow;
		_sectionAutoShop = sectionAutoShop;
		
		if (_selectCharacterWindow) {
			_selectCharacterWindow.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Leaves no select window and SectionAutoShop at 0, so the dojo opens on the character panel
	/// and returning goes home.
	/// </summary>
	public WindowDojoArg() {
		IsTutorialMode = false;
	}
	#endregion CONSTRUCTORS
	
	
	#region PROPERTIES
	public event Action OnSelected {
		add {
			_onSelected += value;
		}
		remove {
			_onSelected -= value;
		}
	}
	public CharacterType CharacterType { get; private set; }
	#endregion PROPERTIES
	

	#region METHODS
	public void GoBackToMainMenu() {
		if (_selectCharacterWindow) {
			_selectCharacterWindow.gameObject.SetActive(true);
		} else {
			GoBackToHome();
		}
	}
	
	public void GoBackToHome() {
		MainScreen.I.gameObject.SetActive(true);
		MainScreen.I.ShowMenu(true);
	}
	
	public bool IsTutorialMode { get; private set; }
	public int SectionAutoShop {
		get { return _sectionAutoShop; }
	}

	#endregion METHODS
	
	
	#region BUY_EXPERIENCE
	public void BuyExperience(int exp) {

		// The price is one gold per 5 experience, using integer division: 31 exp costs 6 gold.
		// Gold must be strictly greater than the price, otherwise a dialog offers the gold shop.
		if (MoneyManager.I.Get(CurrencyType.Gold) > exp/5)
		{
			DialogManager.ShowDialog(new WindowDialogArg(string.Format(LocalizationManager.Text("window.experienceconfirmation.label.buy"), exp, exp/5), null)
			{
				ActionYes = () =>
				{
					// Handlers are attached only after the player confirms; whichever outcome
					// arrives removes both.
					Customisation.I.OnBoughtLevel += OnBuyExperienceHandler;
					Customisation.I.OnBoughtLevelFaild += OnBuyExperienceFaildHandler;
					Customisation.I.BuyLevel();
				}
			});

		}	else
		{
			DialogManager.ShowDialog(new WindowDialogArg(string.Format(LocalizationManager.Text("error.enoughmoneydeposit")), null) {
				ActionYes = () => {
					WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(MainScreen.I, CurrencyType.Gold));
				}
			});
		}
	}
	
	void OnBuyExperienceHandler() {
		Customisation.I.OnBoughtLevel -= OnBuyExperienceHandler;
		Customisation.I.OnBoughtLevelFaild -= OnBuyExperienceFaildHandler;
		
		// Logs the gold spent as the previous gold balance minus the current one.
		MoneyLog log = new MoneyLog(0, MoneyManager.I.GetPrev(CurrencyType.Gold) - MoneyManager.I.Get(CurrencyType.Gold), 0, 0, 0, CharacterType.None, "Buy Exp", true);
		DevToDevManager.MoneyEvent(log);
	}
	
	void OnBuyExperienceFaildHandler(WebError webError) {
		Customisation.I.OnBoughtLevel -= OnBuyExperienceHandler;
		Customisation.I.OnBoughtLevelFaild -= OnBuyExperienceFaildHandler;
	}
	#endregion BUY_EXPERIENCE
}
