/*
 * Level-up argument for normal play: never in tutorial mode and OK does nothing. Customise sets
 * the main screen to its opened-customisation mode before loading the "Main" scene.
 */
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight.Data.Characters;
using UnityEngine;

public class WindowLevelUpCharacterArg : IWindowLevelUpCharacterArg {

	private Character _instance;

	public WindowLevelUpCharacterArg(Character instance) {
		IsTutorialMode = false;
		_instance = instance;
	}
		
	public Character Character
	{
		get { return _instance; }
	}
	
	public void OnClick() {
		
	}
	
	public void Customise() {
		MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
		Application.LoadLevel("Main");
	}

	public bool IsTutorialMode { get; private set; }
}
