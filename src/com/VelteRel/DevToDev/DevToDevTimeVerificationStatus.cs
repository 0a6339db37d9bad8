/*
 * Time check results: Valid, Forward or Rewind; Valid is the default.
 */
namespace com.VelteRel.DevToDev
{    
    public enum DevToDevTimeVerificationStatus
    {
        Valid,
        Forward,
        Rewind
    }
}
