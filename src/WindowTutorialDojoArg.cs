/*
 * Dojo argument for tutorial mode: it always reports IsTutorialMode true and SectionAutoShop 0.
 * Most actions only mark the current tutorial step done instead of changing game state.
 * Construction copies CharactersFactory.SelectedType into CharacterType. Returning to the main
 * menu completes the step and opens character select with the tutorial-final argument.
 * BuyExperience spends nothing.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;


public class WindowTutorialDojoArg : IWindowDojoArg {

	#region FIELDS	
	private readonly WindowSelectCharacter _selectCharacterWindow;

	private Action _onSelected;
	#endregion FIELDS

	
	#region CONSTRUCTORS
	/// <summary>
	/// The window is dereferenced without a check, so it must be non-null.
	/// </summary>
	public WindowTutorialDojoArg(WindowSelectCharacter selectCharacterWindow) {
		IsTutorialMode = true;
		_selectCharacterWindow = selectCharacterWindow;
		_selectCharacterWindow.gameObject.SetActive(false);
		Select(CharactersFactory.SelectedType);
	}

	
	public WindowTutorialDojoArg() {
		IsTutorialMode = true;
		Select(CharactersFactory.SelectedType);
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
	
	
	#region  METHODS
	/// <summary>
	/// Does nothing when the type is unchanged; otherwise it writes the type back to the factory
	/// and raises OnSelected. During construction no listener is attached yet.
	/// </summary>
	public void Select(CharacterType characterType) {
		if (CharacterType != characterType) {
			CharacterType = characterType;
			CharactersFactory.SelectedType = CharacterType;
			if (_onSelected != null) {
				_onSelected();
			}
		}
	}
	

	public void GoBackToMainMenu() {
		TutorialsManager.I.CurrentlyTutorialStepDone();
		WindowsManager.ShowWindow<WindowSelectCharacter>(new WindowSelectCharacterTutorialFinalArg(MainScreen.I));
	}

	public void GoBackToHome() {
		MainScreen.I.gameObject.SetActive(true);
		MainScreen.I.ShowMenu(true);
	}

	
	public void NewAvatar() {
		TutorialsManager.I.CurrentlyTutorialStepDone();
	}
	
	public void UpgradeAvatar() {
		// Opens the upgrade window, then completes the current step and advances the tutorial.
		WindowsManager.ShowWindow<WindowUpgradeCharacter>(new WindowTutorialUpgradeCharacterArg());
		TutorialsManager.I.CurrentlyTutorialStepDone();
		TutorialsManager.I.CurrentlyTutorial.Next();
	}
	

	public void CharacterLevelPressed(bool show) {
	}
	

	public void CoinsClick() {
	}
	
	public void GoldClick() {
	}


	public bool IsTutorialMode { get; private set; }
	public int SectionAutoShop {
		get { return 0; }
	}
	#endregion METHODS
	

	#region BUY_EXPERIENCE
	public void BuyExperience(int exp) {
		TutorialsManager.I.CurrentlyTutorialStepDone();
	}
	#endregion BUY_EXPERIENCE
}
