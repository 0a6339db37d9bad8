/*
 * Empty data source carried as the result of a version check response.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Sessions.Web.CheckVersion
{
    internal class CheckVersionResult : IDataSource
    {
    }
}
