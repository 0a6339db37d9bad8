/*
 * Implements the social interface over Unity's Social API, where only Login does any work. Every
 * other method has an empty body, so mIsInit, mIsLogged and mCurrentUser keep their defaults and
 * none of the events is raised.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Google {
	public class SocialGoogle : ISocialFactory {
		
		/// <summary>
		/// Tags the instance with SocialIndex.Google, the value GetSocialByIndex matches on.
		/// </summary>
		public SocialGoogle() : base(SocialIndex.Google) {}
		
		#region ISocialFactory implementation
		public override event Action<bool> OnInit;
		public override event Action<string,string> OnLogin;
		public override event Action<string> OnLoginError;
		public override event Action<SocialUser> OnGetUserData;
		public override event Action<List<SocialUser>> OnGetFriends;
		public override event Action<bool> OnPostTextToWall;
		public override event Action<bool> OnPostPictureNamedToWall;
		public override event Action<bool> OnPostMessageToWall;
		public override event Action<bool> OnInviteFriend;
		public override event Action<bool> OnPostPictureURLToWall;
		public override event Action<bool> OnInviteFriends;
		public override event Action<bool> OnInviteAllFriends;
		
		public override void Init() {
		}
		
		public override void Login() {
			// Authentication goes straight to Social.localUser without requiring Init. The
			// callback only logs the local user's id and name and ignores success, so callers get
			// no OnLogin.
			Social.localUser.Authenticate((bool success) => {
				Debug.Log("Social.localUser.Authenticate PK --------- " + Social.localUser.id + " --- " + Social.localUser.userName);
			});
		}
		
		public override void Logout() {
		}
		
		public override void GetUserData() {
		}
		
		public override void GetFriends() {
		}
		
		public override void PostTextToWall(string txt) {}
		
		public override void PostPictureNamedToWall(string pathToFile) {}
		
		public override void PostPictureURLToWall (string urlToFile) {}
		
		public override void PostMessageToWall(string text,string pathToFile) {}
		
		public override void InviteFriend(string ID) {}
		
		public override void InviteFriends(List<string> listID) {}
		
		public override void InviteAllFriends() {}
		
		#endregion
	}
}
