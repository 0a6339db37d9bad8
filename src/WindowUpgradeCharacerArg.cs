/*
 * Upgrade-window argument for normal play: IsTutorialMode is false, so the window hides its
 * tutorial group, and the cancel, upgrade and close calls do nothing.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Requirements;

public class WindowUpgradeCharacerArg : IWindowUpgradeCharacterArg, IParameter
{
	public WindowUpgradeCharacerArg()
	{
		IsTutorialMode = false;
	}
	
	public bool IsTutorialMode { get; private set; }
	
	public void CancelUpgrade()
	{
	}
	
	public void UpgradeAvatarHandler()
	{
	}
	
	public void Close()
	{
	}
}
