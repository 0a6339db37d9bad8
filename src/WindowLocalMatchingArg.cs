/*
 * Matching argument for local play. It hides the menu and sets the game mode to Local. Entering
 * matching loads the "map2" scene directly, with no server step, and its status always reads
 * Canceled.
 */
using System;
using com.VelteRel;
using com.VelteRel.Matching;
using UnityEngine;

public class WindowLocalMatchingArg : IWindowMatchingArg
{
	private readonly MainScreen _mainScreen;
	
	public WindowLocalMatchingArg(MainScreen mainScreen)
	{
		this._mainScreen = mainScreen;
		this._mainScreen.ShowMenu(false);
		
		GameController.Mode = GameMode.Local;
	}
	
	public void EnterMatching()
	{
		Application.LoadLevel("map2");
	}
	
	public void Cancel()
	{
		
	}
	
	public MatchingStatus Status
	{
		get
		{
			return MatchingStatus.Canceled;
		}
	}
	
	public Action Hide
	{
		get;
		set;
	}
	
	public int Bet
	{
		get;
		set;
	}
}
