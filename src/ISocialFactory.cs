/*
 * Defines the common base for social network back ends. Subclasses set the protected state flags,
 * current user and friends list from their asynchronous callbacks. Callers read that state through
 * read-only properties and listen on the abstract events for results.
 */
using System;
using System.Collections.Generic;

public abstract class ISocialFactory {
	
	protected bool mIsInit;
	protected bool mIsLogged;
	
	/// <summary>
	/// Fixed once in the constructor; index returns the same value.
	/// </summary>
	public readonly SocialIndex SocialIndex;
	
	/// <summary>
	/// Starts as an empty list, so friends is never null unless a subclass reassigns the field.
	/// </summary>
	protected List<SocialUser> mFriends = new List<SocialUser>();
	public bool isInit{get{return mIsInit;}}
	public bool isLogged{get{return mIsLogged;}}
	public List<SocialUser> friends{get{return mFriends;}}
	
	protected ISocialFactory(SocialIndex socialIndex){
		this.SocialIndex = socialIndex;
	}
	
	/// <summary>
	/// Null until a subclass assigns it, for example when SocialFacebook's GetUserData response
	/// arrives.
	/// </summary>
	protected SocialUser mCurrentUser;

	public SocialUser currentUser{get{return mCurrentUser;}}
	
	public abstract void Init();
	public abstract void GetUserData();
	public abstract void GetFriends();
	public abstract void Login();
	public abstract void Logout();
	public abstract void PostTextToWall(string text);
	public abstract void PostPictureNamedToWall(string pathToFile);
	public abstract void PostPictureURLToWall(string urlToFile);
	public abstract void PostMessageToWall(string text,string pathToFile);
	
	public abstract void InviteFriend(string ID);
	public abstract void InviteFriends(List<string> listID);
	public abstract void InviteAllFriends();

	/// <summary>
	/// Declared abstract so each subclass supplies its own event and can invoke it directly.
	/// </summary>
	public abstract event Action<bool> OnInit;
	public abstract event Action<string,string> OnLogin;
	public abstract event Action<string> OnLoginError;
	public abstract event Action<SocialUser> OnGetUserData;
	public abstract event Action<List<SocialUser>> OnGetFriends;
	public abstract event Action<bool> OnPostTextToWall;
	public abstract event Action<bool> OnPostPictureNamedToWall;
	public abstract event Action<bool> OnPostMessageToWall;
	public abstract event Action<bool> OnInviteFriend;
	public abstract event Action<bool> OnPostPictureURLToWall;
	public abstract event Action<bool> OnInviteFriends;
	public abstract event Action<bool> OnInviteAllFriends;
	
	public SocialIndex index{get { return SocialIndex;}}
}
