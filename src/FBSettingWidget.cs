/*
 * Fills in the Facebook user's name and picture. On its first call, Set subscribes to the Facebook
 * entry's user-data event and requests the data. The handler unsubscribes, writes the name, and
 * starts a coroutine that downloads the picture URL and assigns the resulting texture. Destroying
 * the widget stops that download.
 */
using System.Collections;

using com.VelteRel;

using UnityEngine;

public class FBSettingWidget : MonoBehaviour
{
    /// <summary>
    /// Represent Facebook user name.
    /// </summary>
    public UILabel FB_userName;

    /// <summary>
    /// Represent Facebook user Icon.
    /// </summary>
    public UITexture FB_userIcon;

    /// <summary>
    /// Represents value indicates that done install.
    /// </summary>
    private bool _isSet;

    /// <summary>
    /// Sets Facebook user information.
    /// </summary>
    public void Set()
    {
        // _isSet is never reset, so later calls do nothing even if no data has arrived.
        if (!_isSet)
        {
            _isSet = true;
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnGetUserData += OnGetUserDataHandler;
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).GetUserData();
        }
    }

    private void OnGetUserDataHandler(SocialUser user)
    {
        // Unsubscribing first makes the handler respond to a single result.
        SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnGetUserData -= OnGetUserDataHandler;

        if (this.FB_userName)
        {
            this.FB_userName.text = user.Name;
        }

        try
        {
            this.StartCoroutine(LoadAwatar(user.UrlToPicture));
        }
        catch (System.Exception)
        {
        }
    }

    private void OnDestroy()
    {
        this.StopAllCoroutines();
    }

    private IEnumerator LoadAwatar(string url)
    {
        var www = new WWW(url);
        yield return www;

        if (this.FB_userIcon)
        {
            this.FB_userIcon.mainTexture = www.texture;
        }
    }
}
