/*
 * Reads OauthLoginResults into AccountData in the same way AuthorizationDsr reads password logins.
 * It sets the static identity, the nickname requirement, the server time and the Uid. LoggedInWith
 * is always set to fb here, whatever platform type was sent with the login.
 */
using com.VelteRel.Account.Web.Oauth.OauthLogin;
using com.VelteRel.Account.Data;
using Privanor;

namespace com.VelteRel.Account.DataSourceReaders
{
    public class OauthLoginDsr : DataSourceReaderWrapper
    {
        public OauthLoginDsr(IDataSourceReader childReader)
            : base(childReader, typeof(OauthLoginResults))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
        {
            AccountData accountData = data as AccountData;
            OauthLoginResults results = source as OauthLoginResults;
            if (results != null && accountData != null)
            {
                DAOBase.IDENTITY = results.Identity;

               
                accountData.IsRequiredNickname = results.IsRequiredNickname;
                accountData.CurrentTime = results.CurrentTime;

                accountData.LoggedInWith = SocialPlatformType.fb;
                accountData.Uid = results.Uid;
            }
        }
    }
}
