/*
 * Immutable argument that carries the character type for the new-enemy window.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WindowNewEnemyArg : IWindowNewEnemyArg
{
	public WindowNewEnemyArg(CharacterType characterType)
	{
		CharacterType = characterType;
	}
	
	public CharacterType CharacterType
	{
		get;
		private set;
	}
}
