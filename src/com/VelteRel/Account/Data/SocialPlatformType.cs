namespace com.VelteRel.Account.Data
{
    /// <summary>
    /// How the account logged in; the name is sent as the oauth login's "social_platform".
    /// </summary>
    public enum SocialPlatformType
    {
        email,
        fb
    }
}
