/*
 * Keeps a lazily created, shared list of social back ends, looked up by index and posted to as a
 * group.
 */
using System.Collections.Generic;
using Facebook;

public class SocialManager {
	static SocialManager gsSharedInstance;
	List<ISocialFactory> mSocialList = new List<ISocialFactory>();

	public static SocialManager sharedInstance {
		get{
			if(gsSharedInstance == null)
				gsSharedInstance = new SocialManager();
			return gsSharedInstance;
		}
	}

	public bool InitSocialByIndex(SocialIndex socialIndex) {
		ISocialFactory socialToAdd = null;
		switch (socialIndex) {
			case SocialIndex.S_Facebook:
				socialToAdd = new SocialFacebook();
				// Only Facebook is stored. Google is built but not added, so it returns true yet
				// GetSocialByIndex cannot find it, and VKontakte returns false. A second Facebook
				// call adds another entry, and Find returns the first.
				mSocialList.Add(socialToAdd);
				break;
			case SocialIndex.VKontakte:
				break;
			case SocialIndex.Google:
				socialToAdd = new Google.SocialGoogle();
				break;
		}
		return socialToAdd != null;
	}

	public ISocialFactory GetSocialByIndex(SocialIndex socialIndex) {
		return mSocialList.Find(c => c.SocialIndex == socialIndex);
	}

	public void postAllToWall(string text) {
		foreach( ISocialFactory c in mSocialList ){

			c.PostTextToWall(text);
		}
	}
}
