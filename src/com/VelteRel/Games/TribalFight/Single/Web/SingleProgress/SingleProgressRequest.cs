/*
 * Init request to /api/v1/single/init, with method "init", answered by SingleProgressResponse.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleProgress
{
    class SingleProgressRequest : RequestBase
    {
        public SingleProgressRequest() : base("/api/v1/single/init", typeof (SingleProgressResponse))
        {
            Method = "init";
        }
    }
}
