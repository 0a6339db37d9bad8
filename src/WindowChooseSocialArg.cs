/*
 * Handles the social choices. The VK option only writes a log line. The Facebook option posts
 * empty text to the wall when logged in, starts a login when the network is initialised but not
 * logged in, and otherwise does nothing.
 */
using UnityEngine;

public class WindowChooseSocialArg : IWindowChooseSocialArg, IParameter
{
    #region Methods

    public void VK()
    {
        Debug.Log("calles vk");
    }

    public void FB()
    {
        if (SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).isLogged)
        {
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).PostTextToWall(string.Empty);
        }
        else if (SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).isInit)
        {
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).Login();
        }
    }

    #endregion Methods
}
