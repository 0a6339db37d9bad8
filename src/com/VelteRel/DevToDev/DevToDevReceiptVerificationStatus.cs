/*
 * Receipt check outcomes; Valid is the default zero value.
 */
namespace com.VelteRel.DevToDev
{    
    public enum DevToDevReceiptVerificationStatus
    {
        Valid,
        Invalid,
        InternalError,
        Sanbox,
        ServerError
    }
}
