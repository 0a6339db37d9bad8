/*
 * Draws a test GUI with four buttons that drive a Facebook-backed ISocialFactory. Each callback's
 * output is appended to a shared static text drawn below the buttons. The factory is created in
 * Start, so it already exists when OnGUI handles presses.
 */
using UnityEngine;

public class FBDemo : MonoBehaviour {
	private ISocialFactory socialFactory;

	static public string sst_text = string.Empty;

	private void Start () {
		this.socialFactory = new Facebook.SocialFacebook();
	}
	
	private void OnGUI () {
		GUI.Label(new Rect (0f, 70, Screen.width, Screen.height), FBDemo.sst_text);

		// Each press subscribes one more handler before calling Init, so after three presses a
		// single init result appends three lines.
		if(GUI.Button(new Rect(0, 0, 100, 60), "INIT")) {
			socialFactory.OnInit += obj => {
				this.SetText("isInit " + obj);
			};
			socialFactory.Init();
		}
		
		if(GUI.Button(new Rect(100, 0, 100, 60), "Login")) {
			socialFactory.OnLogin += (obj, l) => {
				this.SetText(obj);
			};
			
			socialFactory.OnLoginError += (obj) => {
				this.SetText(obj);
			};
			
			socialFactory.Login();
		}
		
		if (GUI.Button(new Rect(200, 0, 100, 60), "Get User Data")) {
			socialFactory.OnGetUserData += (obj) => {
				this.SetText(obj.Name + " " + obj.Email + " " + obj.UrlToPicture);
			};
			socialFactory.GetUserData();
		}

		if(GUI.Button(new Rect(300, 0, 100, 60), "Get Friends")) {
			socialFactory.GetFriends();
		}
	}
	
	private void SetText(string s) {
		FBDemo.sst_text += s + "\n";
	}
}
