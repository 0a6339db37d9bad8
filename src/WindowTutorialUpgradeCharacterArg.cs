/*
 * Upgrade-window argument for tutorial mode: cancelling marks the current tutorial step done and
 * advances the tutorial, while upgrading and closing do nothing.
 */
using com.VelteRel.Games.TribalFight.Tutorials;

public class WindowTutorialUpgradeCharacterArg : IWindowUpgradeCharacterArg, IParameter
{
	public WindowTutorialUpgradeCharacterArg()
	{
		IsTutorialMode = true;
	}
	
	public bool IsTutorialMode { get; private set; }
	
	public void CancelUpgrade()
	{
		TutorialsManager.I.CurrentlyTutorialStepDone();
		TutorialsManager.I.CurrentlyTutorial.Next();
	}
	
	public void UpgradeAvatarHandler()
	{
		
	}
	
	public void Close()
	{
		
	}
}
