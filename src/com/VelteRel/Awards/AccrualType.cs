/*
 * Two ways an award is credited: Earned (default) or Purchased.
 */
namespace com.VelteRel.Awards
{
    public enum AccrualType
    {
        Earned,
        Purchased
    }
}
