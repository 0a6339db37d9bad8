/*
 * Unity component that survives scene loads and starts a Facebook login. It subscribes to the
 * login event before calling Login and unsubscribes when the event fires. Register, Start and
 * Update have empty bodies.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Games.TribalFight;

public class GameSessionManager : MonoBehaviour {

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public void Register(string nickname)
	{
	}

	public void AuthorizeFacebook()
	{
		SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnLogin += OnFBLogin;
		SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).Login();
	}

	void OnFBLogin(string UserId, string AccessToken)
	{
		SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnLogin -= OnFBLogin;
	}

	void Start () {
	
	}

	void Update () {
	
	}
}
