/*
 * Window that announces a new enemy. On parameter read it passes the argument's character type to
 * its icon routine. The argument must be set, because it is read without a null check.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WindowNewEnemy : NGUIWindow
{
	public WindowNewEnemy ()
	{

	}
	
	public IWindowNewEnemyArg Parameter
	{
		get { return (IWindowNewEnemyArg)base.Parameter; }
		set { base.Parameter = value; }
	}

	protected override void ReadParameter()
	{
		base.ReadParameter();
		ShowCharacterIcon(Parameter.CharacterType);
	}

	private void ShowCharacterIcon(CharacterType chr)
	{

	}

}
