/*
 * Fixed data for the level-up window: character, level, and whether the dojo option shows.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Matching;
using UnityEngine;

public class WindowLevelUpArg : IWindowLevelUpArg
{
	private readonly int _level;
	private readonly CharacterType _character;
	private readonly bool _dojo;
	
	public WindowLevelUpArg(CharacterType character , int level , bool dojo) 
	{
		this._level = level;
		this._character = character;
		 this._dojo = dojo;
	}
	
	
	public void Close()
	{
		WindowsManager.HideWindow<WindowLevelUp>();
		
	}
	 /// <summary>
	 /// The main screen mode is set first, so it is already in place when the "Main" scene load is
	 /// requested.
	 /// </summary>
	 public void Dojo()
	{
		MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
		Application.LoadLevel("Main");
	}
	
	public CharacterType Characters
	{
		get
		{
			return _character;
		}
	}
	
	public int level
	{
		get
		{
			return _level;
		}
	}
	public bool dojo
	{
		get
		{
			return _dojo;
		}
	}
}
