/*
 * Argument for the connection-check window. It hides the main menu, reads the current ping from
 * the network helper at once and marks the ping complete. It then either opens matching with the
 * current bet or restores the menu on close.
 */
using com.VelteRel.Configuration;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Profile;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Profile.Data;
using static Game;

public class WindowInternetCheckArg : IWindowInternetCheckArg
{
	private readonly MainScreen _mainScreen;
	
	public WindowInternetCheckArg(MainScreen mainScreen )
	{
		this._mainScreen = mainScreen;
		this._mainScreen.ShowMenu(false);
		
		// The ping is read synchronously, so IsPingComplite is already true by the window's first
		// Update.
		PingCallbeck(Game.NetworkHelper.CurentPing);
	}

	private void PingCallbeck(float ptime)
	{
		PingTime =  ptime;
		IsPingComplite = true;
		Debug.Log(PingTime);
	}

	public float PingTime{get;private set;}
	public bool IsPingComplite{get;private set;}

	public void Play()
	{
		WindowsManager.ShowWindow<WindowMatching>(new WindowMatchingArg(this._mainScreen, LevelsManager.Bet));

	}
	
	public void Close()
	{
		this._mainScreen.gameObject.SetActive(true);
		_mainScreen.ShowMenu(true);
	}
}
