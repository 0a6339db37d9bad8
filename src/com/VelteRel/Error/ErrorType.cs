/*
 * The kind of an error; Desable is the only value besides None.
 */
namespace com.VelteRel.Error
{
    public enum ErrorType
    {
        None,
        Desable
    }
}
