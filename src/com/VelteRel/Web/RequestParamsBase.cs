/*
 * Empty base type for every request's params object.
 */
namespace com.VelteRel.Web {
    public class RequestParamsBase
    {
    }
}
