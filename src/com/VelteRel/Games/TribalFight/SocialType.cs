/*
 * Social login kinds: None or Facebook.
 */
namespace com.VelteRel.Games.TribalFight
{
  public enum SocialType
  {
    None,
    Facebook
  }
}
