/*
 * Implements the social interface over the Facebook SDK's FB calls. Init must finish before Login
 * does anything, because Login is gated on mIsInit and only the FB.Init callback sets it. Results
 * arrive asynchronously in SDK callbacks, which set the shared base state (mIsInit, mIsLogged,
 * mCurrentUser) and then raise the matching event when it has subscribers.
 */
using System;
using Facebook;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook {
	public class SocialFacebook : ISocialFactory {
		
		public SocialFacebook() : base(SocialIndex.S_Facebook) { }
		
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
			// Repeat calls after a completed init are ignored. Calls made while the first FB.Init
			// is still pending pass the guard again, because the flag is only set in the callback.
			if(!mIsInit) {
				FB.Init(delegate {
					mIsInit = true;
					if(OnInit != null) OnInit(true);
				});
			}
		}
		
		public override void Login() {
			// Before init completes this returns without calling FB.Login and raises no event.
			if(mIsInit) {
				FB.Login("public_profile,user_friends,publish_actions,email", (result) => {
					// result is not read here: whenever the callback runs, the user is marked
					// logged in and OnLogin receives FB.UserId and FB.AccessToken.
					mIsLogged = true;
					if(OnLogin != null) OnLogin(FB.UserId, FB.AccessToken);
				});
			}
		}
		
		public override void Logout() {
			FB.Logout();
		}
		
		public override void GetUserData() {
			FB.API ("me?fields=id,name,picture.width(172).height(172)", HttpMethod.GET, (result) => {
				Debug.Log("------- GetUserData " + result.Text);
				
				// The response is walked as nested dictionaries. For example,
				// {"id":"7","name":"Ann","picture":{"data":{"url":"u"}}} gives ID 7, Name Ann and
				// UrlToPicture u. A missing key throws before mCurrentUser or the event is
				// touched.
				var dict = (Dictionary<string, object>)Json.Deserialize(result.Text);
				var pictureData = (Dictionary<string, object>)dict["picture"];
				var pictureDataObject = (Dictionary<string, object>)pictureData["data"];
				
				// Email is not requested in the fields above and stays null.
				var user = new SocialUser {
					ID = dict["id"].ToString(),
					Name = dict["name"].ToString(),
					UrlToPicture = pictureDataObject["url"].ToString()
				};
				
				mCurrentUser = user;
				
				if (OnGetUserData != null) OnGetUserData(user);
			});
		}
		
		public override void GetFriends() {
			FB.API ("me?fields=friends.limit(10){id,name,picture}", HttpMethod.GET, (result) => {
			});
		}

		public override void PostTextToWall(string txt) {
			var name = "Zombie Park";
			var text = "Присоединяйся к нам, игра уже доступна на Android.";
			var caption = "Я зарабатываю в Зомби парке!";
			var urlPicture = "http://i67.fastpic.ru/big/2014/1224/1d/bfd3fb3ba7a64bf6e444b11fd7f8d91d.jpg";
			var link = "http://zp.example";
			var urlGame = link;
			
			FB.Feed(string.Empty, urlGame, name, text, caption, urlPicture,
			        string.Empty, string.Empty, string.Empty, string.Empty, null,
			        (result) => {
				
			});
		}
		
		public override void PostPictureNamedToWall(string pathToFile) {
		}
		
		public override void PostPictureURLToWall (string urlToFile) {
		}
		
		public override void PostMessageToWall(string text,string pathToFile) {
		}
		
		public override void InviteFriend(string ID) {
			InviteFriends(new List<string> { ID } );
		}
		
		public override void InviteFriends(List<string> listID) {
			string title = string.Empty;
			string message = string.Empty;
			
			string recipients = string.Empty;
			
			string data = "{}";
			int? excludeType = null;
			
			// recipients is always empty here, so recipientsArray is always null; a value like
			// "a,b" would split into two entries.
			string[] recipientsArray = (recipients == string.Empty) ? null : recipients.Split(new Char[] { ',' });
			
			List<object> filters = null;
			
			// InviteAllFriends reaches this with listID null, which is passed to FB.AppRequest as
			// a null array.
			FB.AppRequest(message, listID != null ? listID.ToArray() : null, filters, recipientsArray, excludeType, data, title, (result) => {});
		}
		
		public override void InviteAllFriends() {
			InviteFriends(null);
		}
		
		#endregion
		
		enum FacebookRequestFriendsType {
			app_users,
			app_non_users,
			app_null
		}
	}
}
