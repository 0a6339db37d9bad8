/*
 * Level-up argument for tutorial mode: IsTutorialMode is true, so the window's Start advances or
 * starts the tutorial. Customise works as in normal play.
 */
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight.Data.Characters;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Tutorials;

public class WindowTutorialLevelUpCharacterArg : IWindowLevelUpCharacterArg {

	private Character _instance;

	public WindowTutorialLevelUpCharacterArg(Character instance) {
		IsTutorialMode = true;
		_instance = instance;
	}
		
	public Character Character
	{
		get { return _instance; }
	}
	
	/// <summary>
	/// OK completes the current step and moves the tutorial on.
	/// </summary>
	public void OnClick() {
		TutorialsManager.I.CurrentlyTutorialStepDone();
		TutorialsManager.I.CurrentlyTutorial.Next();
	}
	
	public void Customise() {
		MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
		Application.LoadLevel("Main");
	}

	public bool IsTutorialMode { get; private set; }
}
